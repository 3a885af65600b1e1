/*
 * Builds a dialog that collects extraction settings for a MemoryFile and hands them out through
 * ExtractionParameter and the ExtractionClick event. The constructor fills four combo boxes from
 * enum values and attaches their change handlers. It then seeds the times, selections and
 * data-name grid from the file's records. Those handlers enable, disable or swap the condition
 * controls to match the chosen area, data kind and condition kind. The dialog opens collapsed, and
 * the expansion button toggles the detail controls and form height. Pressing extraction copies the
 * control values into ExtractionParameter and raises ExtractionClick without closing the form,
 * while reset rebuilds the parameter and display from the same file.
 */
using System;
using System.Windows.Forms;
using NorroRio.ProjectARC.Extentions;
using NorroRio.ProjectARC.Memory;
using System.Linq;
using System.Collections.Generic;

namespace NorroRio.ProjectARC.Analyzer
{
    public partial class ExtractionDialog : Form
    {
        /// <summary>
        /// Index of the only grid column read or written; each row holds one formatted data name.
        /// </summary>
        private const int DataNameColumn = 0;

        /// <summary>
        /// True while the detail area is shown; SwitchExpansion flips it on each call.
        /// </summary>
        private bool _isExpansion = false;

        /// <summary>
        /// Kept so the reset button can rebuild the display from the same file.
        /// </summary>
        private MemoryFile _memoryFile;

        /// <summary>
        /// Replaced with a new instance by every InitializeDisplay call, so a subscriber should
        /// read it when ExtractionClick fires rather than keep an earlier reference.
        /// </summary>
        public ExtractionParameter ExtractionParameter { get; private set; }

        public ExtractionDialog(MemoryFile memoryFile)
        {
            InitializeComponent();

            // Starting at true makes the SwitchExpansion call in InitializeLayout collapse the
            // form, so the dialog opens with the detail controls hidden.
            _isExpansion = true;
            _memoryFile = memoryFile;
            Initialize(_memoryFile);
        }

        private void Initialize(MemoryFile memoryFile)
        {
            // Layout runs first because it attaches the SelectedValueChanged handlers, so the
            // selections set in InitializeDisplay can drive them.
            InitializeLayout();
            InitializeDisplay(memoryFile);
        }

        private void InitializeLayout()
        {
            //変更画面拡縮処理
            SwitchExpansion(_isExpansion);

            //日付書式指定
            startTimeDateTimePicker.CustomFormat = Definition.DateTimeCustomFormatCondition;
            endTimeDateTimePicker.CustomFormat = Definition.DateTimeCustomFormatCondition;

            //指定コンボボックスの設定
            areaComboBox.SetDataSource(CreateDataSource<ExtractionAreaType>(item => item.GetDisplayName()));
            dataKindComboBox.SetDataSource(CreateDataSource<DataKind>(item => item.GetDisplayName()));
            conditionKindComboBox.SetDataSource(CreateDataSource<NumberDataKind>(item => item.GetDisplayName()));
            // Until SetDesignateItems handles a condition kind, the condition entries are
            // formatted with the Average display name.
            designateConditonComboBox.SetDataSource(CreateDataSource<MethodType>(item => string.Format(item.GetDisplayFormat(), NumberDataKind.Average.GetDisplayName())));

            // Handlers are attached after the lists are filled, so filling them here does not run
            // the handlers.
            areaComboBox.SelectedValueChanged += new EventHandler(AreaComboBox_SelectedValueChanged);
            dataKindComboBox.SelectedValueChanged += new EventHandler(DataKindComboBox_SelectedValueChanged);
            conditionKindComboBox.SelectedValueChanged += new EventHandler(ConditionKindComboBox_SelectedValueChanged);
        }

        /// <summary>
        /// Pairs each enum value with its display text, in the order Enum.GetValues returns them;
        /// the handlers cast SelectedValue back to that enum type.
        /// </summary>
        private IEnumerable<Tuple<T, string>> CreateDataSource<T>(Func<T, string> converter)
        {
            var result = new List<Tuple<T, string>>();
            foreach (T item in Enum.GetValues(typeof(T)))
            {
                result.Add(Tuple.Create(item, converter(item)));
            }

            return result;
        }

        /// <summary>
        /// 詳細表示状態の切替
        /// </summary>
        /// <param name="isExpansion">拡張可能フラグ</param>
        private void SwitchExpansion(bool isExpansion)
        {
            // Passing true collapses the form to 487x131, hides the detail and clears the flag.
            // Passing false expands it to 487x336, shows the detail and sets the flag.
            // DetailButton_Click passes the current flag, so each click flips the view.
            if (isExpansion)
            {
                _isExpansion = false;

                Size = new System.Drawing.Size(487, 131);

                SetDetailVisble(false);
                expansionButton.Image = Analyzer.Properties.Resources.Expansion;
            }
            else
            {
                _isExpansion = true;

                Size = new System.Drawing.Size(487, 336);

                SetDetailVisble(true);
                expansionButton.Image = Analyzer.Properties.Resources.Close;
            }
        }

        private void InitializeDisplay(MemoryFile memoryFile)
        {
            // A fresh parameter holds the default area, kinds, value and message that the controls
            // below are set to.
            ExtractionParameter = new ExtractionParameter();

            // Sorted by time, so the first and last elements give the earliest and latest record
            // times.
            var records = memoryFile.Records.OrderBy(item => item.Time);
            // With no records, the grid, pickers and selections stay as they were; only the new
            // parameter and the focus style change.
            if (records != null && records.Count() > 0)
            {
                dataSelectFlexGridEx.Rows.Count = 0;

                ExtractionParameter.StartTime = records.ElementAt(0).Time;
                startTimeDateTimePicker.Value = ExtractionParameter.StartTime;
                ExtractionParameter.EndTime = records.ElementAt(records.Count() - 1).Time;
                endTimeDateTimePicker.Value = ExtractionParameter.EndTime;

                // Both pickers are bounded to the file's time span. For example, records from
                // 10:00 to 10:05 allow no start or end outside that range.
                startTimeDateTimePicker.MinDate = ExtractionParameter.StartTime;
                startTimeDateTimePicker.MaxDate = ExtractionParameter.EndTime;
                endTimeDateTimePicker.MinDate = ExtractionParameter.StartTime;
                endTimeDateTimePicker.MaxDate = ExtractionParameter.EndTime;

                // Setting these selections can run the change handlers attached in
                // InitializeLayout, which enable and swap the condition controls for the default
                // choices.
                areaComboBox.SelectedValue = ExtractionParameter.ExtractionAreaType;
                dataKindComboBox.SelectedValue = ExtractionParameter.DataKind;
                conditionKindComboBox.SelectedValue = ExtractionParameter.NumberDataKind;
                designatedNumericTextBox.SetValue(ExtractionParameter.DesignateValue);
                designatedMessageTextBox.Text = ExtractionParameter.DesignateMessage;

                // The grid gets one row per data entry of the earliest record, and the header
                // record with the same number supplies its name.
                foreach (var targetData in records.ElementAt(0).Datas)
                {
                    // Rows.Count++ yields the old count as the new row index: with 2 rows the
                    // index is 2 and the grid grows to 3.
                    var index = dataSelectFlexGridEx.Rows.Count++;
                    var header = memoryFile.Header.Data.Records.FirstOrDefault(item => item.Number == targetData.DataNumber);
                    var dataName = string.Format(Definition.KeyFormat, targetData.DataNumber, header.Name);
                    dataSelectFlexGridEx.SetData(index, DataNameColumn, dataName);
                }
            }

            // Copies the highlight style into the focus style, so the focused cell looks like the
            // rest of the selected row.
            dataSelectFlexGridEx.Styles.Focus.ParseString(dataSelectFlexGridEx.Styles.Highlight.BuildString());
        }

        /// <summary>
        /// Each kind first enables the whole designate group and then turns parts off. The order
        /// matters because SetDesignateEnabled(true) also re-enables the value box.
        /// </summary>
        private void SetDesignateItems(NumberDataKind conditionKind)
        {
            switch (conditionKind)
            {
                case NumberDataKind.Average:
                    SetDesignateEnabled(true);

                    // For this kind, as for standard variation and center value, only the
                    // comparison method is chosen, and its entries name the selected kind.
                    designateValueLabel.Enabled = false;
                    designatedNumericTextBox.Enabled = false;

                    designateConditonComboBox.SetDataSource(CreateDataSource<MethodType>(item => string.Format(item.GetDisplayFormat(), NumberDataKind.Average.GetDisplayName())));
                    break;
                case NumberDataKind.StandardVariation:
                    SetDesignateEnabled(true);

                    designateValueLabel.Enabled = false;
                    designatedNumericTextBox.Enabled = false;

                    designateConditonComboBox.SetDataSource(CreateDataSource<MethodType>(item => string.Format(item.GetDisplayFormat(), NumberDataKind.StandardVariation.GetDisplayName())));
                    break;
                case NumberDataKind.CenterValue:
                    SetDesignateEnabled(true);

                    designateValueLabel.Enabled = false;
                    designatedNumericTextBox.Enabled = false;

                    designateConditonComboBox.SetDataSource(CreateDataSource<MethodType>(item => string.Format(item.GetDisplayFormat(), NumberDataKind.CenterValue.GetDisplayName())));
                    break;
                // This is the only kind that keeps the numeric value box enabled.
                case NumberDataKind.DesignateValue:
                    SetDesignateEnabled(true);

                    designateConditonComboBox.SetDataSource(CreateDataSource<MethodType>(item => string.Format(item.GetDisplayFormat(), NumberDataKind.DesignateValue.GetDisplayName())));
                    break;
                case NumberDataKind.Alarm:
                    SetDesignateEnabled(true);

                    designateValueLabel.Enabled = false;
                    designatedNumericTextBox.Enabled = false;

                    // Alarm lists AlarmCondition values instead of MethodType;
                    // ExtractionButton_Click reads whichever type is selected.
                    designateConditonComboBox.SetDataSource(CreateDataSource<AlarmCondition>(item => item.GetDisplayName()));
                    break;
                // Any other kind disables the whole designate group.
                default:
                    SetDesignateEnabled(false);
                    break;
            }
        }

        private void SetDetailVisble(bool visible)
        {
            kindLabel.Visible = visible;
            dataKindComboBox.Visible = visible;
            conditionLabel.Visible = visible;
            conditionKindComboBox.Visible = visible;
            designateValueLabel.Visible = visible;
            designatedNumericTextBox.Visible = visible;
            designateConditionLabel.Visible = visible;
            designateConditonComboBox.Visible = visible;
            dataLabel.Visible = visible;
            dataSelectFlexGridEx.Visible = visible;
        }

        private void SetDesignateEnabled(bool enabled)
        {
            designateValueLabel.Enabled = enabled;
            designatedNumericTextBox.Enabled = enabled;
            designateConditionLabel.Enabled = enabled;
            designateConditonComboBox.Enabled = enabled;
        }

        private void SetConditionKindEnabled(bool enabled)
        {
            designateValueLabel.Enabled = enabled;
            conditionLabel.Enabled = enabled;
            conditionKindComboBox.Enabled = enabled;
        }

        /// <summary>
        /// Called from AreaComboBox_SelectedValueChanged, so the time pickers are editable only for
        /// the Designate area.
        /// </summary>
        private void SetDesignateTimeEnabled(bool enabled)
        {
            label.Enabled = enabled;
            startTimeLabel.Enabled = enabled;
            startTimeDateTimePicker.Enabled = enabled;
            endTimeLabel.Enabled = enabled;
            endTimeDateTimePicker.Enabled = enabled;
        }

        /// <summary>
        /// 詳細ボタンクリック時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DetailButton_Click(object sender, EventArgs e)
        {
            SwitchExpansion(_isExpansion);
        }

        /// <summary>
        /// 抽出設定初期化ボタンクリック時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ResetButton_Click(object sender, EventArgs e)
        {
            InitializeDisplay(_memoryFile);
        }

        private void ConditionKindComboBox_SelectedValueChanged(object sender, EventArgs e)
        {
            // The data kind guards the cast below. For Message and MarkerText the condition list
            // holds StringCompareType values, so casting them to NumberDataKind would fail; those
            // kinds leave the controls unchanged.
            var type = (DataKind)dataKindComboBox.SelectedValue;
            switch (type)
            {
                case DataKind.NumberData:
                    SetDesignateItems((NumberDataKind)conditionKindComboBox.SelectedValue);
                    break;
                case DataKind.Message:
                    break;
                case DataKind.MarkerText:
                    break;
            }
        }

        private void DataKindComboBox_SelectedValueChanged(object sender, EventArgs e)
        {
            var type = (DataKind)dataKindComboBox.SelectedValue;
            switch (type)
            {
                case DataKind.NumberData:
                    SetConditionKindEnabled(true);
                    designatedMessageTextBox.Visible = false;
                    designatedNumericTextBox.Visible = true;
                    // Refilling the condition list can fire
                    // ConditionKindComboBox_SelectedValueChanged, which then sets the designate
                    // controls for the new number kind.
                    conditionKindComboBox.SetDataSource(CreateDataSource<NumberDataKind>(item => item.GetDisplayName()));
                    break;
                case DataKind.Message:
                case DataKind.MarkerText:
                    // Text kinds disable the designate group and show the message box in place of
                    // the numeric box.
                    SetDesignateEnabled(false);
                    SetConditionKindEnabled(true);
                    designatedMessageTextBox.Visible = true;
                    designatedNumericTextBox.Visible = false;
                    conditionKindComboBox.SetDataSource(CreateDataSource<StringCompareType>(item => item.GetDisplayName()));
                    break;
                default:
                    throw new Exception();
            }
        }

        private void AreaComboBox_SelectedValueChanged(object sender, EventArgs e)
        {
            var type = (ExtractionAreaType)areaComboBox.SelectedValue;
            switch (type)
            {
                case ExtractionAreaType.Designate:
                    SetDesignateTimeEnabled(true);
                    break;
                default:
                    SetDesignateTimeEnabled(false);
                    break;
            }
        }

        private void ExtractionDialog_FormClosed(object sender, FormClosedEventArgs e)
        {
            areaComboBox.SelectedValueChanged -= new EventHandler(AreaComboBox_SelectedValueChanged);
            dataKindComboBox.SelectedValueChanged -= new EventHandler(DataKindComboBox_SelectedValueChanged);
        }

        private void ExtractionButton_Click(object sender, EventArgs e)
        {
            // Every control's value is copied regardless of which controls are enabled or visible,
            // so a consumer must pick fields by DataKind.
            ExtractionParameter.ExtractionAreaType = (ExtractionAreaType)areaComboBox.SelectedValue;
            ExtractionParameter.StartTime = startTimeDateTimePicker.Value;
            ExtractionParameter.EndTime = endTimeDateTimePicker.Value;
            ExtractionParameter.DataKind = (DataKind)dataKindComboBox.SelectedValue;
            // The as-casts give null for a value of the other type. For NumberData only
            // NumberDataKind is set, and for text kinds only StringCompareType; DesignateConditon
            // and AlarmCondition split the same way.
            ExtractionParameter.NumberDataKind = conditionKindComboBox.SelectedValue as NumberDataKind?;
            ExtractionParameter.StringCompareType = conditionKindComboBox.SelectedValue as StringCompareType?;
            ExtractionParameter.DesignateValue = designatedNumericTextBox.GetDecimalValue();
            ExtractionParameter.DesignateMessage = designatedMessageTextBox.Text;
            ExtractionParameter.DesignateConditon = designateConditonComboBox.SelectedValue as MethodType?;
            ExtractionParameter.AlarmCondition = designateConditonComboBox.SelectedValue as AlarmCondition?;
            // The data name comes from the grid's current row, in the format built in
            // InitializeDisplay.
            ExtractionParameter.DataName = dataSelectFlexGridEx.GetData(dataSelectFlexGridEx.Row, DataNameColumn) as string;

            // The dialog stays open after raising the event; the subscriber decides what to do
            // with the parameter.
            OnExtractionClick(EventArgs.Empty);
        }

        public event EventHandler ExtractionClick;
        /// <summary>
        /// Raises ExtractionClick with this dialog as sender; with no subscribers, nothing happens.
        /// </summary>
        private void OnExtractionClick(EventArgs e)
        {
            if (ExtractionClick != null)
            {
                ExtractionClick(this, e);
            }
        }
    }
}
