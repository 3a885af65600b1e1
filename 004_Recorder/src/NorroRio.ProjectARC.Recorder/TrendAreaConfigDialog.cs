/*
 * Edits the trend-graph area settings held in an EntryGroupConfigRecord through a modal dialog.
 * The constructor builds the controls, fills the combo boxes with (value, display text) tuples,
 * and then copies the current area values into the controls. While the dialog is open, the color
 * and font buttons update swatch text boxes and a cached font, the unit combo boxes rebuild their
 * span lists, and the radio buttons enable or disable the span combos. The handler writes values
 * back into the same record instance only when the form closes with DialogResult.OK, so a
 * cancelled dialog leaves the record unchanged.
 */
using NorroRio.ProjectARC.Controls.TrendGraph;
using NorroRio.ProjectARC.Extentions;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace NorroRio.ProjectARC.Recorder
{
    /// <summary>
    /// 領域ごとの設定を行うダイアログを定義します。
    /// </summary>
    public partial class TrendAreaConfigDialog : Form
    {
        /// <summary>
        /// [リスト-グループ]の情報を取得します。
        /// </summary>
        private EntryGroupConfigRecord _groupRecord;
        /// <summary>
        /// 現在選択されているフォントを保持します。
        /// </summary>
        private Font _currentFont;

        /// <summary>
        /// 新規インスタンスを生成します。
        /// </summary>
        /// <param name="groupRecord">[リスト-グループ]の情報を指定します。</param>
        public TrendAreaConfigDialog(EntryGroupConfigRecord groupRecord)
        {
            // The controls must exist before Initialize runs, because it fills and selects them.
            InitializeComponent();
            _groupRecord = groupRecord;
            // Initialize fills the data sources before it selects values, because SelectedValue
            // can only match items that are already bound.
            this.Initialize(_groupRecord);
        }

        /// <summary>
        /// 新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="groupRecord">[リスト-グループ]の情報を指定します。</param>
        private void Initialize(EntryGroupConfigRecord groupRecord)
        {
            InitializeLayout();
            InitializeDisplay(groupRecord.TrendConfig.Area);
        }

        /// <summary>
        /// レイアウトを初期化します。
        /// </summary>
        private void InitializeLayout()
        {
            // Each enum-backed combo gets one tuple per enum member, with the enum value as the
            // stored value and its display name as the text.
            boarderSelectComboBox.SetDataSource(CreateDataSource<RuleInterval>(item => item.GetDisplayName()));
            scrollTimeUnitComboBox.SetDataSource(CreateDataSource<ScrollSpanUnitType>(item => item.GetDisplayName()));
            comparingTimeUnitComboBox.SetDataSource(CreateDataSource<CompareSpanUnitType>(item => item.GetDisplayName()));

            // The stored values are zero-based and the shown text is one-based. For example,
            // AxisScaleIndex 2 appears as "3", and only indexes 0 to 3 have an item.
            var referenceScaleTuple = new List<Tuple<int, string>>();
            for (int i = 0; i < 4; i++)
            {
                referenceScaleTuple.Add(Tuple.Create(i, (i + 1).ToString()));
            }
            referenceScaleComboBox.SetDataSource(referenceScaleTuple);
        }
        
        /// <summary>
        /// 指定された参照に基づいてデータソースインスタンスを作成します。
        /// </summary>
        /// <param name="converter">文字変換を行う参照を指定します。</param>
        /// <returns>指定された参照に基づいて作成されたデータソースインスタンスを返します。</returns>
        private IEnumerable<Tuple<T, string>> CreateDataSource<T>(Func<T, string> converter)
        {
            // T has no constraint, so Enum.GetValues rejects any non-enum T at run time. Members
            // come back in the order of their underlying values.
            var sources = new List<Tuple<T, string>>();
            foreach (T item in Enum.GetValues(typeof(T)))
            {
                sources.Add(Tuple.Create(item, converter.Invoke(item)));
            }
            return sources;
        }

        /// <summary>
        /// 表示内容を初期化します。
        /// </summary>
        /// <param name="trendAreaConfig">エリアの情報を指定します。</param>
        private void InitializeDisplay(TrendAreaConfig trendAreaConfig)
        {
            // The font is cached in a field because the text box holds only its display string.
            // The tooltip repeats that same string.
            _currentFont = trendAreaConfig.Font;
            fontTextBox.Text = _currentFont.FontToString();
            fontToolTip.SetToolTip(fontTextBox, fontTextBox.Text);

            // Colors are kept as the BackColor of read-only text boxes that act as swatches, and
            // the closing handler reads them back from there.
            backColorTextBox.BackColor = trendAreaConfig.BackColor;
            axisTimeForeColorTextBox.BackColor = trendAreaConfig.AxisTimeForeColor;
            boarderSelectComboBox.SelectedValue = trendAreaConfig.RuleInterval;
            referenceScaleComboBox.SelectedValue = trendAreaConfig.AxisScaleIndex;
            boarderColorTextBox.BackColor = trendAreaConfig.RuleColor;
            
            // If the orientation is neither value, both buttons stay unchecked, and closing with
            // OK then stores Vertical.
            horizontalRadioButton.Checked = (trendAreaConfig.Orientation == Orientation.Horizontal);
            verticalRadioButton.Checked = (trendAreaConfig.Orientation == Orientation.Vertical);

            // Setting Checked raises RadioButton_CheckedChanged, so the enabled state of the span
            // combos follows the loaded mode.
            autoRadioButton.Checked = (trendAreaConfig.ScrollMode == ScrollMode.Auto);
            timeRadioButton.Checked = (trendAreaConfig.ScrollMode == ScrollMode.TimeSpan);
            // The unit is set before the span because the unit's change handler replaces the span
            // list.
            scrollTimeUnitComboBox.SelectedValue = trendAreaConfig.ScrollSpanUnit;
            scrollTimeComboBox.SelectedValue = trendAreaConfig.ScrollSpan;

            // Hidden is set to the complement of view, so exactly one button in the pair is
            // checked.
            viewRadioButton.Checked = (trendAreaConfig.ShowCompare);
            hiddenRadioButton.Checked = !(viewRadioButton.Checked);
            comparingTimeUnitComboBox.SelectedValue = trendAreaConfig.CompareSpanUnit;
            comparingTimeComboBox.SelectedValue = trendAreaConfig.CompareSpan;

        }

        /// <summary>
        /// ユーザーが表示色ボタンをクリックした際の処理を行います。
        /// </summary>
        /// <param name="sender">イベントを送信したオブジェクトを指定します。</param>
        /// <param name="e">このメソッドでは使用しません。</param>
        private void ColorButton_Click(object sender, EventArgs e)
        {
            // Keying by button Name lets one shared click handler find the swatch that belongs to
            // the clicked button. The map is rebuilt on every click.
            Dictionary<String, TextBox> dcs = new Dictionary<string, TextBox>();
            dcs.Add(this.backColorButton.Name, this.backColorTextBox);
            dcs.Add(this.axisTimeForeColorButton.Name, this.axisTimeForeColorTextBox);
            dcs.Add(this.boarderColorButton.Name, this.boarderColorTextBox);

            using (ColorDialog dialog = new ColorDialog())
            {
                Button button = (Button)sender;
                // The dialog opens with the current swatch color. If the user cancels, the swatch
                // keeps its color.
                dialog.Color = dcs[button.Name].BackColor;
                DialogResult result = dialog.ShowDialog();
                if (result == DialogResult.OK)
                {
                    dcs[button.Name].BackColor = dialog.Color;
                }
            }
        }

        /// <summary>
        /// ユーザがスクロール時間調整欄を変更した際の処理を行います。
        /// </summary>
        /// <param name="sender">イベントを送信したオブジェクトを指定します。</param>
        /// <param name="e">このメソッドでは使用しません。</param>
        private void ScrollTimeUnitComboBox_SelectedValueChanged(object sender, EventArgs e)
        {
            // Nothing is rebuilt while no unit is selected.
            if (scrollTimeUnitComboBox.SelectedValue != null)
            {
                ScrollSpanUnitType scrollSpanUnitType = (ScrollSpanUnitType)scrollTimeUnitComboBox.SelectedValue;
                int max = 0;
                // Hour gives spans 1–24 and Minute gives spans 1–59. Any other member throws.
                // Replacing the data source discards the previous span list.
                switch (scrollSpanUnitType)
                {
                    case ScrollSpanUnitType.Hour:
                        max = 24;
                        break;
                    case ScrollSpanUnitType.Minute:
                        max = 59;
                        break;
                    default:
                        throw new ArgumentOutOfRangeException("targetCode");
                }
                var scrollTime = new List<Tuple<int, string>>();
                for (int i = 0; i < max; i++)
                {
                    // Values start at 1: the first pass, with i = 0, adds (1, "1").
                    int j = i + 1;
                    scrollTime.Add(Tuple.Create(j, j.ToString()));
                }
                scrollTimeComboBox.SetDataSource(scrollTime);
            }
        }

        /// <summary>
        /// ユーザが比較時間調整欄を変更した際の処理を行います。
        /// </summary>
        /// <param name="sender">イベントを送信したオブジェクトを指定します。</param>
        /// <param name="e">このメソッドでは使用しません。</param>
        private void ComparingTimeUnitComboBox_SelectedValueChanged(object sender, EventArgs e)
        {
            // Nothing is rebuilt while no unit is selected.
            if (comparingTimeUnitComboBox.SelectedValue != null)
            {
                CompareSpanUnitType compareSpanUnitType = (CompareSpanUnitType)comparingTimeUnitComboBox.SelectedValue;
                int max = 0;
                // Month gives spans 1–12, Date gives 1–31, and Hour gives 1–23. Any other member
                // throws.
                switch (compareSpanUnitType)
                {
                    case CompareSpanUnitType.Month:
                        max = 12;
                        break;
                    case CompareSpanUnitType.Date:
                        max = 31;
                        break;
                    case CompareSpanUnitType.Hour:
                        max = 23;
                        break;
                    default:
                        throw new ArgumentOutOfRangeException("targetCode");
                }
                var scrollTime = new List<Tuple<int, string>>();
                for (int i = 0; i < max; i++)
                {
                    int j = i + 1;
                    scrollTime.Add(Tuple.Create(j, j.ToString()));
                }
                comparingTimeComboBox.SetDataSource(scrollTime);
            }
        }

        /// <summary>
        /// ユーザによりフォームが閉じられようとしている際の処理を行います。
        /// </summary>
        /// <param name="sender">イベントを送信したオブジェクトを指定します。</param>
        /// <param name="e">イベントに固有なデータを指定します。</param>
        private void TrendAreaConfigDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // okButton carries DialogResult.OK, so only closing through it stores changes, and it
            // stores them into the record object the caller passed in.
            if (this.DialogResult == DialogResult.OK)
            {
                _groupRecord.TrendConfig.Area.Font = _currentFont;
                _groupRecord.TrendConfig.Area.BackColor = backColorTextBox.BackColor;
                _groupRecord.TrendConfig.Area.AxisTimeForeColor = axisTimeForeColorTextBox.BackColor;
                // These casts unbox SelectedValue, so each combo must have a selected item when
                // the user confirms.
                _groupRecord.TrendConfig.Area.RuleInterval = (RuleInterval)boarderSelectComboBox.SelectedValue;
                _groupRecord.TrendConfig.Area.AxisScaleIndex = (int)referenceScaleComboBox.SelectedValue;
                _groupRecord.TrendConfig.Area.RuleColor = boarderColorTextBox.BackColor;

                // An unchecked Horizontal button maps to Vertical, and an unchecked Auto button
                // maps to TimeSpan.
                _groupRecord.TrendConfig.Area.Orientation = horizontalRadioButton.Checked ? Orientation.Horizontal : Orientation.Vertical;
                _groupRecord.TrendConfig.Area.ScrollMode = autoRadioButton.Checked ? ScrollMode.Auto : ScrollMode.TimeSpan;
                // The span and unit are stored even while their combos are disabled.
                _groupRecord.TrendConfig.Area.ScrollSpanUnit = (ScrollSpanUnitType)scrollTimeUnitComboBox.SelectedValue;
                _groupRecord.TrendConfig.Area.ScrollSpan = (int)scrollTimeComboBox.SelectedValue;
                _groupRecord.TrendConfig.Area.ShowCompare = viewRadioButton.Checked;
                _groupRecord.TrendConfig.Area.CompareSpanUnit = (CompareSpanUnitType)comparingTimeUnitComboBox.SelectedValue;
                _groupRecord.TrendConfig.Area.CompareSpan = (int)comparingTimeComboBox.SelectedValue;
            }
        }

        /// <summary>
        /// ユーザがスクロール方法またはトレンド比較表示のラジオボタンの状態を変更した際の処理を行います。
        /// </summary>
        /// <param name="sender">イベントを送信したオブジェクトを指定します。</param>
        /// <param name="e">このメソッドでは使用しません。</param>
        private void RadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // This handler is shared by four radio buttons and recomputes all four Enabled states
            // from the current checks, whichever button raised it.
            scrollTimeComboBox.Enabled = timeRadioButton.Checked;
            scrollTimeUnitComboBox.Enabled = timeRadioButton.Checked;
            comparingTimeComboBox.Enabled = viewRadioButton.Checked;
            comparingTimeUnitComboBox.Enabled = viewRadioButton.Checked;
        }

        /// <summary>
        /// ユーザがフォント変更ボタンをクリックした際の処理を行います。
        /// </summary>
        /// <param name="sender">イベントを送信したオブジェクトを指定します。</param>
        /// <param name="e">このメソッドでは使用しません。</param>
        private void FontButton_Click(object sender, System.EventArgs e)
        {
            using (FontDialog dialog = new FontDialog())
            {
                // Color is hidden because only the font is kept. The dialog starts from the cached
                // font and is owned by this form.
                dialog.ShowColor = false;
                dialog.Font = _currentFont;
                DialogResult result = dialog.ShowDialog(this);
                if (result == DialogResult.OK)
                {
                    // The cache, the text box and the tooltip are updated together, but the record
                    // changes only when the form closes with OK.
                    _currentFont = dialog.Font;
                    fontTextBox.Text = _currentFont.FontToString();
                    fontToolTip.SetToolTip(fontTextBox, fontTextBox.Text);
                }
            }
        }
    }
}
