/*
 * Lets the user edit a TrendLegendConfig passed to the constructor. Construction fills the two
 * combo boxes from enum values, then copies the config into the controls. While the dialog is
 * open, colors live only in the BackColor of read-only text boxes and the font only in
 * _currentFont. When the form closes with DialogResult.OK, FormClosing writes every control back
 * into the stored config; any other result leaves it untouched. The combo box handler attached in
 * InitializeLayout is detached again in FormClosed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using NorroRio.ProjectARC.Extentions;

namespace NorroRio.ProjectARC.Analyzer
{
	/*
	 * Drawストリーム表示を設定する為のダイアログです。
	 */
	public partial class TrendLegendConfigDialog : Form
	{
		//FlexGridのColumnのインデックス
		const int ValueColumn = 0;
		const int NameColumn = 1;
		//グリッドのRowのIndex
		const int DataNumberRow = 1;
		const int LegendRow = 2;
		const int DataNameRow = 3;
		const int NumDataRow = 4;
		const int UnitRow = 5;
		const int ScaleBoardNumberRow = 6;
		const int AlarmStatusRow = 7;

		//TrendLegendConfig
		TrendLegendConfig _trendLegendConfig;
		//トレンドプロット部に表示する文字のフォント
		Font _currentFont;

		/// <summary>
		/// 初期化
		/// </summary>
		public TrendLegendConfigDialog(TrendLegendConfig trendLegendConfig)
		{
			InitializeComponent();

			// Kept so FormClosing can write the edited values into this same config instance.
			_trendLegendConfig = trendLegendConfig;

			Initialize(_trendLegendConfig);
		}

		private void Initialize(TrendLegendConfig legend)
		{
			// Must run before InitializeDisplay, because setting SelectedValue there needs the
			// combo boxes to already have their data sources.
			InitializeLayout();

			InitializeDisplay(legend);
		}

		/// <summary>
		/// レイアウト情報の初期化
		/// </summary>
		private void InitializeLayout()
		{
			// Each item is an (enum value, display text) tuple built by CreateDataSource, so
			// SelectedValue is compared and cast as the enum itself.
			legendTypeComboBox.SetDataSource(CreateDataSource<LegendType>(item =>
			{
				return item.ToDisplay();

			}));

			orientationComboBox.SetDataSource(CreateDataSource<Orientation>(item =>
			{
				return item.GetDisplayName();
			}));

			//事前にイベントを登録する順序に注意してください
			legendTypeComboBox.SelectedValueChanged += LegendTypeComboBox_SelectedValueChanged;
		}

		/// <summary>
		/// 通常描画の初期化
		/// </summary>
		private void InitializeDisplay(TrendLegendConfig legend)
		{
			// Set before the show-number checkbox below, because that checkbox's CheckedChanged
			// handler casts legendTypeComboBox.SelectedValue and reads the legend type.
			legendTypeComboBox.SelectedValue = legend.Type;
			orientationComboBox.SelectedValue = legend.Orientation;
			showDataNumberCheckBox.Checked = legend.ShowDataNumber;
			showLegendCheckBox.Checked = legend.ShowLegendLine;
			showAllCheckBox.Checked = legend.ShowAllData;
			showCursorCheckBox.Checked = legend.ShowCursorData;
			showCursorABDataCheckBox.Checked = legend.ShowCursorABData;
			showUnitCheckBox.Checked = legend.ShowUnit;
			showScaleNumberCheckBox.Checked = legend.ShowScaleNumber;
			showAlarmStatusCheckBox.Checked = legend.ShowAlarmStatus;

			// The text box shows the font as a string, and the tooltip repeats it so long text
			// stays readable. The config is only changed on OK.
			_currentFont = legend.Font;
			fontTextBox.Text = StringExtentions.FontToString(_currentFont);
			fontToolTip.SetToolTip(fontTextBox, fontTextBox.Text);

			// These text box BackColor values are the only copy of the colors, and FormClosing
			// reads them back.
			backColorTextBox.BackColor = legend.BackColor;
			foreColorTextBox.BackColor = legend.ForeColor;
			allBackColorTextBox.BackColor = legend.AllBackColor;
			allForeColorTextBox.BackColor = legend.AllForeColor;
			cursorBackColorTextBox.BackColor = legend.CursorBackColor;
			cursorForeColorTextBox.BackColor = legend.CursorForeColor;


			// data number legend
			showNumDataLegendCheckBox.Checked = true;
			// Top, Bottom, Left and Right each check their radio button. Any other Direction, such
			// as None, unchecks the show-number checkbox instead. Its CheckedChanged handler then
			// disables the position group, the type combo box and both setting groups, and the
			// radio buttons keep whatever they had.
			switch (legend.Direction)
			{
				case ViewPositionType.Top:
					topRadioButton.Checked = true;
					break;

				case ViewPositionType.Bottom:
					bottomRadioButton.Checked = true;
					break;

				case ViewPositionType.Left:
					leftRadioButton.Checked = true;
					break;

				case ViewPositionType.Right:
					rightRadioButton.Checked = true;
					break;

				default:
					showNumDataLegendCheckBox.Checked = false;
					break;
			}
		}

		/// <summary>
		/// ダイアログに表示するデータソースを作成する。
		/// </summary>
		/// <param name="converter"></param>
		/// <returns></returns>
		private IEnumerable<Tuple<T, string>> CreateDataSource<T>(Func<T, string> converter)
		{
			// One tuple per member, in the order Enum.GetValues returns; an enum with three
			// members gives three items. A T that is not an enum makes Enum.GetValues throw.
			var dataSource = new List<Tuple<T, string>>();
			foreach (T value in Enum.GetValues(typeof(T)))
			{
				dataSource.Add(Tuple.Create(value, converter.Invoke(value)));
			}
			return dataSource;
		}

		//===========================================================================
		/*
		 * イベント処理
		 */
		/// <summary>
		/// Colorボタンのクリックイベント処理
		/// </summary>
		private void ColorButton_Click(object sender, EventArgs e)
		{
			//テキストボックスのマッピング
			var textBoxMapping = new Dictionary<string, TextBox>()
			{
				{ foreColorButton.Name, foreColorTextBox },
				{ backColorButton.Name, backColorTextBox },
				{ allForeColorButton.Name, allForeColorTextBox },
				{ allBackColorButton.Name, allBackColorTextBox },
				{ cursorForeColorButton.Name, cursorForeColorTextBox },
				{ cursorBackColorButton.Name, cursorBackColorTextBox }
			};
			//ColorDialogを開く
			using (var colorDialog = new ColorDialog())
			{
				// All six color buttons are wired to this handler, and the button's Name selects
				// its text box. A button missing from the mapping would throw
				// KeyNotFoundException.
				var button = (Button)sender;
				colorDialog.Color = textBoxMapping[button.Name].BackColor;

				// ColorDialog.CustomColors takes ints packed as R + G*256 + B*65536, and alpha is
				// dropped. For (240,255,240) that is 240 + 65280 + 15728640 = 15794160, and for
				// (240,248,255) it is 16775408.
				var standardColor = Color.FromArgb(255, 240, 255, 240);//前景色A1
				var standardBackColor = Color.FromArgb(255, 240, 248, 255);//前景色B1
				colorDialog.CustomColors = new List<int>
				{
					standardColor.R + standardColor.G * 256 + standardColor.B * 65536 , 
					standardBackColor.R + standardBackColor.G * 256 + standardBackColor.B * 65536 
				}.ToArray();


				// Only OK overwrites the text box color. Cancel keeps the previous color.
				var result = colorDialog.ShowDialog();
				if (result == DialogResult.OK)
				{
					textBoxMapping[button.Name].BackColor = colorDialog.Color;
				}
			}
		}

		/// <summary>
		/// 「データ番号の凡例を表示する」チェックボックスの値が変更になった時の処理
		/// </summary>
		private void ShowNumDataCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			// With the checkbox off, every legend control is disabled. With it on and the type
			// AnalysisData, only the analysis group is enabled; with it on and any other type,
			// only the bar graph group is enabled.
			var value = showNumDataLegendCheckBox.Checked;
			var type = (LegendType)legendTypeComboBox.SelectedValue;

			drawStreamGroupBox.Enabled = value;
			legendTypeComboBox.Enabled = value;
			legendTypeLabel.Enabled = value;

			analyzeDataGroupBox.Enabled = value && type == LegendType.AnalysisData;
			barGraphGroupBox.Enabled = value && type != LegendType.AnalysisData;
		}

		/// <summary>
		/// フォント選択ボタンをクリックした時の処理
		/// </summary>
		private void FontButton_Click(object sender, EventArgs e)
		{
			//フォントを選択するためのフォントダイアログボックスを作成する
			using (var fontDialog = new FontDialog())
			{
				fontDialog.ShowColor = false;
				// The dialog opens on the font picked earlier; a Cancel leaves _currentFont as it
				// was.
				fontDialog.Font = _currentFont;
				var result = fontDialog.ShowDialog(this);

				if (result == DialogResult.OK)
				{
					_currentFont = fontDialog.Font;
					fontTextBox.Text = StringExtentions.FontToString(_currentFont);
					fontToolTip.SetToolTip(fontTextBox, fontTextBox.Text);
				}
			}
		}

		/// <summary>
		/// 凡例のタイプが変更になった時の処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void LegendTypeComboBox_SelectedValueChanged(object sender, EventArgs e)
		{
			// The checkbox is not checked here. The combo box is disabled whenever that checkbox
			// is unchecked, so a user change can only arrive while it is on.
			var legendType = (LegendType)legendTypeComboBox.SelectedValue;

			analyzeDataGroupBox.Enabled = legendType == LegendType.AnalysisData;
			barGraphGroupBox.Enabled = legendType != LegendType.AnalysisData;
		}

		/// <summary>
		/// ダイアログを閉じるときの処理
		/// </summary>
		private void TrendLegendConfigDialog_FormClosing(object sender, FormClosingEventArgs e)
		{
			//OKボタンが押された場合
			if (DialogResult == DialogResult.OK)
			{
				//入力した内容で設定を更新する
				_trendLegendConfig.Type = (LegendType)legendTypeComboBox.SelectedValue;
				_trendLegendConfig.Orientation = (Orientation)orientationComboBox.SelectedValue;
				// The font and colors chosen in the sub-dialogs reach the config only here, so
				// closing without OK discards them.
				_trendLegendConfig.Font = _currentFont;
				_trendLegendConfig.BackColor = backColorTextBox.BackColor;
				_trendLegendConfig.ForeColor = foreColorTextBox.BackColor;
				_trendLegendConfig.AllBackColor = allBackColorTextBox.BackColor;
				_trendLegendConfig.AllForeColor = allForeColorTextBox.BackColor;
				_trendLegendConfig.CursorBackColor = cursorBackColorTextBox.BackColor;
				_trendLegendConfig.CursorForeColor = cursorForeColorTextBox.BackColor;
				_trendLegendConfig.ShowDataNumber = showDataNumberCheckBox.Checked;
				_trendLegendConfig.ShowLegendLine = showLegendCheckBox.Checked;
				_trendLegendConfig.ShowAllData = showAllCheckBox.Checked;
				_trendLegendConfig.ShowCursorData = showCursorCheckBox.Checked;
				_trendLegendConfig.ShowCursorABData = showCursorABDataCheckBox.Checked;
				_trendLegendConfig.ShowUnit = showUnitCheckBox.Checked;
				_trendLegendConfig.ShowScaleNumber = showScaleNumberCheckBox.Checked;
				_trendLegendConfig.ShowAlarmStatus = showAlarmStatusCheckBox.Checked;

				// show data number
				if (showNumDataLegendCheckBox.Checked == false)
				{
					// When the checkbox is off, Direction becomes None and the radio buttons are
					// ignored. This mirrors the default case in InitializeDisplay.
					_trendLegendConfig.Direction = ViewPositionType.None;
				}
				else if (topRadioButton.Checked == true)
				{
					_trendLegendConfig.Direction = ViewPositionType.Top;
				}
				else if (bottomRadioButton.Checked == true)
				{
					_trendLegendConfig.Direction = ViewPositionType.Bottom;
				}
				else if (leftRadioButton.Checked == true)
				{
					_trendLegendConfig.Direction = ViewPositionType.Left;
				}
				else if (rightRadioButton.Checked == true)
				{
					_trendLegendConfig.Direction = ViewPositionType.Right;
				}
			}
		}

		/// <summary>
		/// ダイアログが閉じられた時の処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void TrendLegendConfigDialog_FormClosed(object sender, FormClosedEventArgs e)
		{
			// Pairs with the subscription in InitializeLayout, so the handler is attached only
			// while the dialog is open.
			legendTypeComboBox.SelectedValueChanged -= LegendTypeComboBox_SelectedValueChanged;
		}
	}
}
