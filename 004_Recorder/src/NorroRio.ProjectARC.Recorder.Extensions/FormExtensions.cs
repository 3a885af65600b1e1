/*
 * Classifies a form by its runtime type: five view and configuration forms count as recording
 * forms, and those plus two entry forms count as recorder forms.
 */
using System.Windows.Forms;

namespace NorroRio.ProjectARC.Recorder.Extensions
{
	public static class FormExtensions
	{
		public static bool IsRecorderForm(this Form form)
		{
			return form is EntryDataRegisterForm ||
					form is EntryGroupEditDialog ||
					IsRecordingForm(form);
		}

		public static bool IsRecordingForm(this Form form)
		{
			return form is TrendViewForm ||
					form is DataViewForm ||
					form is DataMemoryConfigForm ||
					form is AlarmViewForm ||
					form is GroupStatusManagerForm;
		}
	}
}
