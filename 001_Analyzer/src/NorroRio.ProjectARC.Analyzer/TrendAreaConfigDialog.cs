/*
 * A modal dialog for editing a TrendAreaConfig object that the caller passes to the constructor.
 * The constructor builds the controls, fills each drop-down from an enum or a fixed list, and then
 * copies the config's current values into the controls. While the dialog is open, chosen colors
 * are held as the BackColor of read-only text boxes, and the chosen font is held in _currentFont.
 * The config object is written only in FormClosing, and only when the dialog closes with OK, so
 * closing with Cancel leaves it unchanged. The layout step must run before the display step,
 * because setting SelectedValue only matches items that are already in a combo box's data source.
 */
using NorroRio.ProjectARC.Controls.TrendGraph;
using NorroRio.ProjectARC.Extentions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace NorroRio.ProjectARC.Analyzer
{
    /// <summary>
    /// [機　能] トレンドエリア設定
    /// </summary>
    public class TrendAreaConfigDialog : Form
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The components container holds the ToolTip created in InitializeComponent, so
            // disposing it releases that tooltip with the form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base Form disposal is called in every case, including when components is null.
            base.Dispose(disposing);
        }

        #region Microsoft Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TrendAreaConfigDialog));
            this.fontButton = new System.Windows.Forms.Button();
            this.fontTextBox = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.boarderColorButton = new System.Windows.Forms.Button();
            this.boarderColorTextBox = new System.Windows.Forms.TextBox();
            this.boarderColorLabel = new System.Windows.Forms.Label();
            this.axisTimeForeColorButton = new System.Windows.Forms.Button();
            this.axisTimeForeColorTextBox = new System.Windows.Forms.TextBox();
            this.axisTimeForeColorLabel = new System.Windows.Forms.Label();
            this.backColorButton = new System.Windows.Forms.Button();
            this.backColorTextBox = new System.Windows.Forms.TextBox();
            this.backColorLabel = new System.Windows.Forms.Label();
            this.comparingTrendGroupBox = new System.Windows.Forms.GroupBox();
            this.comparingTimeUnitComboBox = new System.Windows.Forms.ComboBox();
            this.hiddenRadioButton = new System.Windows.Forms.RadioButton();
            this.comparingTimeComboBox = new System.Windows.Forms.ComboBox();
            this.viewRadioButton = new System.Windows.Forms.RadioButton();
            this.drawStreamGroupBox = new System.Windows.Forms.GroupBox();
            this.verticalRadioButton = new System.Windows.Forms.RadioButton();
            this.horizontalRadioButton = new System.Windows.Forms.RadioButton();
            this.cursorAColorButton = new System.Windows.Forms.Button();
            this.cursorAColorTextBox = new System.Windows.Forms.TextBox();
            this.cursorAColorLabel = new System.Windows.Forms.Label();
            this.cursorAGroupBox = new System.Windows.Forms.GroupBox();
            this.cursorASizeLabel = new System.Windows.Forms.Label();
            this.cursorASizeComboBox = new System.Windows.Forms.ComboBox();
            this.cursorBGroupBox = new System.Windows.Forms.GroupBox();
            this.cursorBSizeLabel = new System.Windows.Forms.Label();
            this.cursorBColorButton = new System.Windows.Forms.Button();
            this.cursorBSizeComboBox = new System.Windows.Forms.ComboBox();
            this.cursorBColorTextBox = new System.Windows.Forms.TextBox();
            this.cursorBColorLabel = new System.Windows.Forms.Label();
            this.cursorGroupBox = new System.Windows.Forms.GroupBox();
            this.cursorSizeLabel = new System.Windows.Forms.Label();
            this.cursorColorButton = new System.Windows.Forms.Button();
            this.cursorSizeComboBox = new System.Windows.Forms.ComboBox();
            this.cursorColorTextBox = new System.Windows.Forms.TextBox();
            this.cursorColorLabel = new System.Windows.Forms.Label();
            this.boarderSelectComboBox = new System.Windows.Forms.ComboBox();
            this.boarderSelectLabel = new System.Windows.Forms.Label();
            this.referenceScaleComboBox = new System.Windows.Forms.ComboBox();
            this.referenceScaleLabel = new System.Windows.Forms.Label();
            this.fontToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.comparingTrendGroupBox.SuspendLayout();
            this.drawStreamGroupBox.SuspendLayout();
            this.cursorAGroupBox.SuspendLayout();
            this.cursorBGroupBox.SuspendLayout();
            this.cursorGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // fontButton
            // 
            resources.ApplyResources(this.fontButton, "fontButton");
            this.fontButton.Name = "fontButton";
            this.fontButton.UseVisualStyleBackColor = true;
            this.fontButton.Click += new System.EventHandler(this.FontButton_Click);
            // 
            // fontTextBox
            // 
            this.fontTextBox.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.fontTextBox, "fontTextBox");
            this.fontTextBox.Name = "fontTextBox";
            this.fontTextBox.ReadOnly = true;
            this.fontTextBox.TabStop = false;
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // okButton
            // 
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Name = "okButton";
            this.okButton.UseVisualStyleBackColor = true;
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // boarderColorButton
            // 
            resources.ApplyResources(this.boarderColorButton, "boarderColorButton");
            this.boarderColorButton.Name = "boarderColorButton";
            this.boarderColorButton.UseVisualStyleBackColor = true;
            this.boarderColorButton.Click += new System.EventHandler(this.ColorButton_Click);
            // 
            // boarderColorTextBox
            // 
            this.boarderColorTextBox.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.boarderColorTextBox, "boarderColorTextBox");
            this.boarderColorTextBox.Name = "boarderColorTextBox";
            this.boarderColorTextBox.ReadOnly = true;
            this.boarderColorTextBox.TabStop = false;
            // 
            // boarderColorLabel
            // 
            resources.ApplyResources(this.boarderColorLabel, "boarderColorLabel");
            this.boarderColorLabel.Name = "boarderColorLabel";
            // 
            // axisTimeForeColorButton
            // 
            resources.ApplyResources(this.axisTimeForeColorButton, "axisTimeForeColorButton");
            this.axisTimeForeColorButton.Name = "axisTimeForeColorButton";
            this.axisTimeForeColorButton.UseVisualStyleBackColor = true;
            this.axisTimeForeColorButton.Click += new System.EventHandler(this.ColorButton_Click);
            // 
            // axisTimeForeColorTextBox
            // 
            this.axisTimeForeColorTextBox.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.axisTimeForeColorTextBox, "axisTimeForeColorTextBox");
            this.axisTimeForeColorTextBox.Name = "axisTimeForeColorTextBox";
            this.axisTimeForeColorTextBox.ReadOnly = true;
            this.axisTimeForeColorTextBox.TabStop = false;
            // 
            // axisTimeForeColorLabel
            // 
            resources.ApplyResources(this.axisTimeForeColorLabel, "axisTimeForeColorLabel");
            this.axisTimeForeColorLabel.Name = "axisTimeForeColorLabel";
            // 
            // backColorButton
            // 
            resources.ApplyResources(this.backColorButton, "backColorButton");
            this.backColorButton.Name = "backColorButton";
            this.backColorButton.UseVisualStyleBackColor = true;
            this.backColorButton.Click += new System.EventHandler(this.ColorButton_Click);
            // 
            // backColorTextBox
            // 
            this.backColorTextBox.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.backColorTextBox, "backColorTextBox");
            this.backColorTextBox.Name = "backColorTextBox";
            this.backColorTextBox.ReadOnly = true;
            this.backColorTextBox.TabStop = false;
            // 
            // backColorLabel
            // 
            resources.ApplyResources(this.backColorLabel, "backColorLabel");
            this.backColorLabel.Name = "backColorLabel";
            // 
            // comparingTrendGroupBox
            // 
            this.comparingTrendGroupBox.Controls.Add(this.comparingTimeUnitComboBox);
            this.comparingTrendGroupBox.Controls.Add(this.hiddenRadioButton);
            this.comparingTrendGroupBox.Controls.Add(this.comparingTimeComboBox);
            this.comparingTrendGroupBox.Controls.Add(this.viewRadioButton);
            resources.ApplyResources(this.comparingTrendGroupBox, "comparingTrendGroupBox");
            this.comparingTrendGroupBox.Name = "comparingTrendGroupBox";
            this.comparingTrendGroupBox.TabStop = false;
            // 
            // comparingTimeUnitComboBox
            // 
            this.comparingTimeUnitComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comparingTimeUnitComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.comparingTimeUnitComboBox, "comparingTimeUnitComboBox");
            this.comparingTimeUnitComboBox.Name = "comparingTimeUnitComboBox";
            this.comparingTimeUnitComboBox.SelectedValueChanged += new System.EventHandler(this.ComparingTimeUnitComboBox_SelectedValueChanged);
            // 
            // hiddenRadioButton
            // 
            resources.ApplyResources(this.hiddenRadioButton, "hiddenRadioButton");
            this.hiddenRadioButton.Checked = true;
            this.hiddenRadioButton.Name = "hiddenRadioButton";
            this.hiddenRadioButton.TabStop = true;
            this.hiddenRadioButton.UseVisualStyleBackColor = true;
            // 
            // comparingTimeComboBox
            // 
            this.comparingTimeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comparingTimeComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.comparingTimeComboBox, "comparingTimeComboBox");
            this.comparingTimeComboBox.Name = "comparingTimeComboBox";
            // 
            // viewRadioButton
            // 
            resources.ApplyResources(this.viewRadioButton, "viewRadioButton");
            this.viewRadioButton.Name = "viewRadioButton";
            this.viewRadioButton.UseVisualStyleBackColor = true;
            // 
            // drawStreamGroupBox
            // 
            this.drawStreamGroupBox.Controls.Add(this.verticalRadioButton);
            this.drawStreamGroupBox.Controls.Add(this.horizontalRadioButton);
            resources.ApplyResources(this.drawStreamGroupBox, "drawStreamGroupBox");
            this.drawStreamGroupBox.Name = "drawStreamGroupBox";
            this.drawStreamGroupBox.TabStop = false;
            // 
            // verticalRadioButton
            // 
            resources.ApplyResources(this.verticalRadioButton, "verticalRadioButton");
            this.verticalRadioButton.Name = "verticalRadioButton";
            this.verticalRadioButton.UseVisualStyleBackColor = true;
            // 
            // horizontalRadioButton
            // 
            resources.ApplyResources(this.horizontalRadioButton, "horizontalRadioButton");
            this.horizontalRadioButton.Checked = true;
            this.horizontalRadioButton.Name = "horizontalRadioButton";
            this.horizontalRadioButton.TabStop = true;
            this.horizontalRadioButton.UseVisualStyleBackColor = true;
            // 
            // cursorAColorButton
            // 
            resources.ApplyResources(this.cursorAColorButton, "cursorAColorButton");
            this.cursorAColorButton.Name = "cursorAColorButton";
            this.cursorAColorButton.UseVisualStyleBackColor = true;
            this.cursorAColorButton.Click += new System.EventHandler(this.ColorButton_Click);
            // 
            // cursorAColorTextBox
            // 
            this.cursorAColorTextBox.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.cursorAColorTextBox, "cursorAColorTextBox");
            this.cursorAColorTextBox.Name = "cursorAColorTextBox";
            this.cursorAColorTextBox.ReadOnly = true;
            this.cursorAColorTextBox.TabStop = false;
            // 
            // cursorAColorLabel
            // 
            resources.ApplyResources(this.cursorAColorLabel, "cursorAColorLabel");
            this.cursorAColorLabel.Name = "cursorAColorLabel";
            // 
            // cursorAGroupBox
            // 
            this.cursorAGroupBox.Controls.Add(this.cursorASizeLabel);
            this.cursorAGroupBox.Controls.Add(this.cursorAColorButton);
            this.cursorAGroupBox.Controls.Add(this.cursorASizeComboBox);
            this.cursorAGroupBox.Controls.Add(this.cursorAColorTextBox);
            this.cursorAGroupBox.Controls.Add(this.cursorAColorLabel);
            resources.ApplyResources(this.cursorAGroupBox, "cursorAGroupBox");
            this.cursorAGroupBox.Name = "cursorAGroupBox";
            this.cursorAGroupBox.TabStop = false;
            // 
            // cursorASizeLabel
            // 
            resources.ApplyResources(this.cursorASizeLabel, "cursorASizeLabel");
            this.cursorASizeLabel.Name = "cursorASizeLabel";
            // 
            // cursorASizeComboBox
            // 
            this.cursorASizeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cursorASizeComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.cursorASizeComboBox, "cursorASizeComboBox");
            this.cursorASizeComboBox.Name = "cursorASizeComboBox";
            // 
            // cursorBGroupBox
            // 
            this.cursorBGroupBox.Controls.Add(this.cursorBSizeLabel);
            this.cursorBGroupBox.Controls.Add(this.cursorBColorButton);
            this.cursorBGroupBox.Controls.Add(this.cursorBSizeComboBox);
            this.cursorBGroupBox.Controls.Add(this.cursorBColorTextBox);
            this.cursorBGroupBox.Controls.Add(this.cursorBColorLabel);
            resources.ApplyResources(this.cursorBGroupBox, "cursorBGroupBox");
            this.cursorBGroupBox.Name = "cursorBGroupBox";
            this.cursorBGroupBox.TabStop = false;
            // 
            // cursorBSizeLabel
            // 
            resources.ApplyResources(this.cursorBSizeLabel, "cursorBSizeLabel");
            this.cursorBSizeLabel.Name = "cursorBSizeLabel";
            // 
            // cursorBColorButton
            // 
            resources.ApplyResources(this.cursorBColorButton, "cursorBColorButton");
            this.cursorBColorButton.Name = "cursorBColorButton";
            this.cursorBColorButton.UseVisualStyleBackColor = true;
            this.cursorBColorButton.Click += new System.EventHandler(this.ColorButton_Click);
            // 
            // cursorBSizeComboBox
            // 
            this.cursorBSizeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cursorBSizeComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.cursorBSizeComboBox, "cursorBSizeComboBox");
            this.cursorBSizeComboBox.Name = "cursorBSizeComboBox";
            // 
            // cursorBColorTextBox
            // 
            this.cursorBColorTextBox.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.cursorBColorTextBox, "cursorBColorTextBox");
            this.cursorBColorTextBox.Name = "cursorBColorTextBox";
            this.cursorBColorTextBox.ReadOnly = true;
            this.cursorBColorTextBox.TabStop = false;
            // 
            // cursorBColorLabel
            // 
            resources.ApplyResources(this.cursorBColorLabel, "cursorBColorLabel");
            this.cursorBColorLabel.Name = "cursorBColorLabel";
            // 
            // cursorGroupBox
            // 
            this.cursorGroupBox.Controls.Add(this.cursorSizeLabel);
            this.cursorGroupBox.Controls.Add(this.cursorColorButton);
            this.cursorGroupBox.Controls.Add(this.cursorSizeComboBox);
            this.cursorGroupBox.Controls.Add(this.cursorColorTextBox);
            this.cursorGroupBox.Controls.Add(this.cursorColorLabel);
            resources.ApplyResources(this.cursorGroupBox, "cursorGroupBox");
            this.cursorGroupBox.Name = "cursorGroupBox";
            this.cursorGroupBox.TabStop = false;
            // 
            // cursorSizeLabel
            // 
            resources.ApplyResources(this.cursorSizeLabel, "cursorSizeLabel");
            this.cursorSizeLabel.Name = "cursorSizeLabel";
            // 
            // cursorColorButton
            // 
            resources.ApplyResources(this.cursorColorButton, "cursorColorButton");
            this.cursorColorButton.Name = "cursorColorButton";
            this.cursorColorButton.UseVisualStyleBackColor = true;
            this.cursorColorButton.Click += new System.EventHandler(this.ColorButton_Click);
            // 
            // cursorSizeComboBox
            // 
            this.cursorSizeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cursorSizeComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.cursorSizeComboBox, "cursorSizeComboBox");
            this.cursorSizeComboBox.Name = "cursorSizeComboBox";
            // 
            // cursorColorTextBox
            // 
            this.cursorColorTextBox.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.cursorColorTextBox, "cursorColorTextBox");
            this.cursorColorTextBox.Name = "cursorColorTextBox";
            this.cursorColorTextBox.ReadOnly = true;
            this.cursorColorTextBox.TabStop = false;
            // 
            // cursorColorLabel
            // 
            resources.ApplyResources(this.cursorColorLabel, "cursorColorLabel");
            this.cursorColorLabel.Name = "cursorColorLabel";
            // 
            // boarderSelectComboBox
            // 
            this.boarderSelectComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.boarderSelectComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.boarderSelectComboBox, "boarderSelectComboBox");
            this.boarderSelectComboBox.Name = "boarderSelectComboBox";
            // 
            // boarderSelectLabel
            // 
            resources.ApplyResources(this.boarderSelectLabel, "boarderSelectLabel");
            this.boarderSelectLabel.Name = "boarderSelectLabel";
            // 
            // referenceScaleComboBox
            // 
            this.referenceScaleComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.referenceScaleComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.referenceScaleComboBox, "referenceScaleComboBox");
            this.referenceScaleComboBox.Name = "referenceScaleComboBox";
            // 
            // referenceScaleLabel
            // 
            resources.ApplyResources(this.referenceScaleLabel, "referenceScaleLabel");
            this.referenceScaleLabel.Name = "referenceScaleLabel";
            // 
            // TrendAreaConfigDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.referenceScaleComboBox);
            this.Controls.Add(this.referenceScaleLabel);
            this.Controls.Add(this.boarderSelectComboBox);
            this.Controls.Add(this.boarderSelectLabel);
            this.Controls.Add(this.cursorGroupBox);
            this.Controls.Add(this.cursorBGroupBox);
            this.Controls.Add(this.cursorAGroupBox);
            this.Controls.Add(this.fontButton);
            this.Controls.Add(this.fontTextBox);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.boarderColorButton);
            this.Controls.Add(this.boarderColorTextBox);
            this.Controls.Add(this.boarderColorLabel);
            this.Controls.Add(this.axisTimeForeColorButton);
            this.Controls.Add(this.axisTimeForeColorTextBox);
            this.Controls.Add(this.axisTimeForeColorLabel);
            this.Controls.Add(this.backColorButton);
            this.Controls.Add(this.backColorTextBox);
            this.Controls.Add(this.backColorLabel);
            this.Controls.Add(this.comparingTrendGroupBox);
            this.Controls.Add(this.drawStreamGroupBox);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TrendAreaConfigDialog";
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TrendAreaConfigDialog_FormClosing);
            this.comparingTrendGroupBox.ResumeLayout(false);
            this.comparingTrendGroupBox.PerformLayout();
            this.drawStreamGroupBox.ResumeLayout(false);
            this.drawStreamGroupBox.PerformLayout();
            this.cursorAGroupBox.ResumeLayout(false);
            this.cursorAGroupBox.PerformLayout();
            this.cursorBGroupBox.ResumeLayout(false);
            this.cursorBGroupBox.PerformLayout();
            this.cursorGroupBox.ResumeLayout(false);
            this.cursorGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private Button fontButton;
        private TextBox fontTextBox;
        private Label label7;
        private Button okButton;
        private Button cancelButton;
        private Button boarderColorButton;
        private TextBox boarderColorTextBox;
        private Label boarderColorLabel;
        private Button axisTimeForeColorButton;
        private TextBox axisTimeForeColorTextBox;
        private Label axisTimeForeColorLabel;
        private Button backColorButton;
        private TextBox backColorTextBox;
        private Label backColorLabel;
        private GroupBox comparingTrendGroupBox;
        private ComboBox comparingTimeUnitComboBox;
        private RadioButton hiddenRadioButton;
        private ComboBox comparingTimeComboBox;
        private RadioButton viewRadioButton;
        private GroupBox drawStreamGroupBox;
        private RadioButton verticalRadioButton;
        private RadioButton horizontalRadioButton;
        private Button cursorAColorButton;
        private TextBox cursorAColorTextBox;
        private Label cursorAColorLabel;
        private GroupBox cursorAGroupBox;
        private Label cursorASizeLabel;
        private ComboBox cursorASizeComboBox;
        private GroupBox cursorBGroupBox;
        private Label cursorBSizeLabel;
        private Button cursorBColorButton;
        private ComboBox cursorBSizeComboBox;
        private TextBox cursorBColorTextBox;
        private Label cursorBColorLabel;
        private GroupBox cursorGroupBox;
        private Label cursorSizeLabel;
        private Button cursorColorButton;
        private ComboBox cursorSizeComboBox;
        private TextBox cursorColorTextBox;
        private Label cursorColorLabel;
        private ComboBox boarderSelectComboBox;
        private Label boarderSelectLabel;
        private ComboBox referenceScaleComboBox;
        private Label referenceScaleLabel;
        private ToolTip fontToolTip;
        /// <summary>
        /// This is the object the dialog edits in place. It is read in InitializeDisplay and
        /// written back in FormClosing, and it is never replaced.
        /// </summary>
        private TrendAreaConfig _trendAreaConfig;
        /// <summary>
        /// Holds the working font choice. The text box shows only a string form of the font, so
        /// this field is the value that FormClosing copies back to the config.
        /// </summary>
        private Font _currentFont;

        public TrendAreaConfigDialog(TrendAreaConfig trendAreaConfig)
        {
            // InitializeComponent must run first, because Initialize reads and fills the controls
            // that it creates.
            this.InitializeComponent();

            this._trendAreaConfig = trendAreaConfig;

            // トレンド設定初期化
            this.Initialize(this._trendAreaConfig);
        }

        /// <summary>
        /// トレンド設定初期化
        /// </summary>
        /// <param name="trendAreaConfig">トレンドエリア設定</param>
        private void Initialize(TrendAreaConfig trendAreaConfig)
        {
            // レイアウトの初期化
            this.InitializeLayout();

            // 表示内容を読込む
            this.InitializeDisplay(trendAreaConfig);
        }

        /// <summary>
        /// レイアウト初期化
        /// </summary>
        private void InitializeLayout()
        {
            // 比較時間単位コンボボックスのデータソースを生成
            comparingTimeUnitComboBox.SetDataSource(this.CreateDataSource<CompareSpanUnitType>(item => item.GetDisplayName()));
            // 枠設定コンボボックスのデータソースを生成
            boarderSelectComboBox.SetDataSource(this.CreateDataSource<RuleInterval>(item => item.GetDisplayName()));
            // 幅指定(グラフ目盛間隔) 1-4
            List<Tuple<int, string>> referenceScaleIntervals = new List<Tuple<int, string>>();
            // Builds four entries whose values are 0 to 3 and whose display texts are "1" to "4".
            // For example, value 2 shows as "3", so AxisScaleIndex is stored as a zero-based
            // value.
            for (int counter = 0; counter < 4; counter++)
            {
                referenceScaleIntervals.Add(Tuple.Create(counter, (counter + 1).ToString()));
            }
            referenceScaleComboBox.SetDataSource(referenceScaleIntervals);
            // カーソルAサイズ指定コンボボックスのデータソースを生成
            cursorASizeComboBox.SetDataSource(this.CreateDataSource<SeriesThickness>(item => item.GetDisplayName()));
            // カーソルBサイズ指定コンボボックスのデータソースを生成
            cursorBSizeComboBox.SetDataSource(this.CreateDataSource<SeriesThickness>(item => item.GetDisplayName()));
            // カーソルサイズ指定コンボボックスのデータソースを生成
            cursorSizeComboBox.SetDataSource(this.CreateDataSource<SeriesThickness>(item => item.GetDisplayName()));
        }

        /// <summary>
        /// 表示内容を更新
        /// </summary>
        /// <param name="trendAreaConfig">トレンドエリア設定</param>
        private void InitializeDisplay(TrendAreaConfig trendAreaConfig)
        {
            // フォントの表示
            _currentFont = 
                trendAreaConfig.Font;
            // The font goes into _currentFont rather than straight into the box, so that
            // FontDialog can start from it and FormClosing can write it back.
            fontTextBox.Text = _currentFont.FontToString();
            // The tooltip carries the same text as the box. FontButton_Click resets both together
            // after a new choice, so they stay in step.
            fontToolTip.SetToolTip(fontTextBox, fontTextBox.Text);

            // 背景色
            this.backColorTextBox.BackColor = trendAreaConfig.BackColor;
            // 軸の文字色
            this.axisTimeForeColorTextBox.BackColor = trendAreaConfig.AxisTimeForeColor;
            // 枠色
            this.boarderColorTextBox.BackColor = trendAreaConfig.RuleColor;

            // ストリーム描画水平
            this.horizontalRadioButton.Checked = (trendAreaConfig.Orientation == Orientation.Horizontal);
            // ストリーム描画垂直
            this.verticalRadioButton.Checked = (trendAreaConfig.Orientation == Orientation.Vertical);

            // 比較データ表示
            this.viewRadioButton.Checked = trendAreaConfig.ShowCompare;
            // 比較データ非表示
            this.hiddenRadioButton.Checked = !(trendAreaConfig.ShowCompare);
            // 比較時間単位
            this.comparingTimeUnitComboBox.SelectedValue = trendAreaConfig.CompareSpanUnit;
            // 比較時間
            this.comparingTimeComboBox.SelectedValue = trendAreaConfig.CompareSpan;
            // 枠選択
            this.boarderSelectComboBox.SelectedValue = trendAreaConfig.RuleInterval;
            // 幅指定(メモリ)
            this.referenceScaleComboBox.SelectedValue = trendAreaConfig.AxisScaleIndex;
            // カーソルA太さ
            this.cursorASizeComboBox.SelectedValue = trendAreaConfig.CursorASize;
            // カーソルA色
            this.cursorAColorTextBox.BackColor = trendAreaConfig.CursorAColor;
            // カーソルB太さ
            this.cursorBSizeComboBox.SelectedValue = trendAreaConfig.CursorBSize;
            // カーソルB色
            this.cursorBColorTextBox.BackColor = trendAreaConfig.CursorBColor;
            // カーソル太さ
            this.cursorSizeComboBox.SelectedValue = trendAreaConfig.CursorSize;
            // カーソル色
            this.cursorColorTextBox.BackColor = trendAreaConfig.CursorColor;
        }

        /// <summary>
        /// Pairs each value of enum T with the display text from the converter, in Enum.GetValues
        /// order, which is sorted by the underlying value. If T is not an enum, Enum.GetValues
        /// throws an ArgumentException. An enum with no values gives an empty list.
        /// </summary>
        private IEnumerable<Tuple<T, string>> CreateDataSource<T>(Func<T, string> converter)
        {
            List<Tuple<T, string>> result = new List<Tuple<T, string>>();

            foreach (T item in Enum.GetValues(typeof(T)))
            {
                result.Add(Tuple.Create(item, converter(item)));
            }

            return result;
        }

        /// <summary>
        /// One handler serves all six color buttons. A dictionary keyed by each button's Name finds
        /// the text box whose BackColor stores that color. The map is rebuilt on every click, and a
        /// button whose Name has no entry would make the lookup throw a KeyNotFoundException.
        /// </summary>
        private void ColorButton_Click(object sender, EventArgs e)
        {
            // 色が変更できるカラーボタンとカラーテキストボックスの紐付け
            Dictionary<string, TextBox> colorTextBoxDictionary = new Dictionary<string, TextBox>();
            colorTextBoxDictionary.Add(this.backColorButton.Name, this.backColorTextBox);
            colorTextBoxDictionary.Add(this.axisTimeForeColorButton.Name, this.axisTimeForeColorTextBox);
            colorTextBoxDictionary.Add(this.boarderColorButton.Name, this.boarderColorTextBox);
            colorTextBoxDictionary.Add(this.cursorAColorButton.Name, this.cursorAColorTextBox);
            colorTextBoxDictionary.Add(this.cursorBColorButton.Name, this.cursorBColorTextBox);
            colorTextBoxDictionary.Add(this.cursorColorButton.Name, this.cursorColorTextBox);

            using (ColorDialog dialog = new ColorDialog())
            {
                Button sendButton = (Button)sender;
                // 現在の色を初期値に設定する
                dialog.Color = colorTextBoxDictionary[sendButton.Name].BackColor;
                // This call blocks until the color dialog closes. The stored color changes only on
                // OK, so Cancel keeps the earlier color.
                DialogResult dialogResult = dialog.ShowDialog();

                //「OK」が押されたとき
                if (dialogResult == DialogResult.OK)
                {
                    //選択された色の取得
                    colorTextBoxDictionary[sendButton.Name].BackColor = dialog.Color;
                }
            }
        }

        /// <summary>
        /// Rebuilds the list of compare-span choices whenever the unit changes. InitializeDisplay
        /// sets the config's CompareSpanUnit before CompareSpan for this reason: the span's
        /// SelectedValue can only match once this list exists. A null SelectedValue, which occurs
        /// while the data source is empty or being replaced, is skipped.
        /// </summary>
        private void ComparingTimeUnitComboBox_SelectedValueChanged(object sender, EventArgs e)
        {
            if (comparingTimeUnitComboBox.SelectedValue != null)
            {
                CompareSpanUnitType compareSpanUnitType = (CompareSpanUnitType)comparingTimeUnitComboBox.SelectedValue;
                // 表示件数の最大を計算する
                int maximumItemCount = 0;
                // Sets the number of choices for each unit: 12 for MonthLastDay, 31 for
                // WeekLastDay and 23 for OneDay. Any other enum value throws an
                // ArgumentOutOfRangeException.
                switch (compareSpanUnitType)
                {
                    // 0:月末
                    case CompareSpanUnitType.MonthLastDay:
                        maximumItemCount = 12;
                        break;
                    // 1:週末
                    case CompareSpanUnitType.WeekLastDay:
                        maximumItemCount = 31;
                        break;
                    // 2:1日
                    case CompareSpanUnitType.OneDay:
                        maximumItemCount = 23;
                        break;
                    default:
                        throw new ArgumentOutOfRangeException("targetCode");
                }
                // 比較時間の候補を生成
                List<Tuple<int, string>> adjustment = new List<Tuple<int, string>>();
                // Each entry's value equals its displayed number and starts at 1. For example,
                // OneDay gives values 1 through 23. Because the list is replaced each time, a
                // CompareSpan outside the new range no longer matches any item.
                for (int i = 0; i < maximumItemCount; i++)
                {
                    int content = i + 1;
                    adjustment.Add(Tuple.Create(content, content.ToString()));
                }

                // 比較時間の候補を設定する
                comparingTimeComboBox.SetDataSource(adjustment);
            }
        }

        /// <summary>
        /// Copies every control value back into the shared config, but only when the dialog is
        /// closing with OK. The casts on SelectedValue assume that each combo box has a selection,
        /// because unboxing a null SelectedValue throws.
        /// </summary>
        private void TrendAreaConfigDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // okButton's DialogResult property is OK, so clicking it both closes the form and
            // makes this test pass. Closing by cancelButton or the window's close box skips the
            // write.
            if (this.DialogResult == DialogResult.OK)
            {
                // トレンドエリア設定から値を取得しプロパティに代入する

                // フォント
                this._trendAreaConfig.Font = this._currentFont;
                // 背景色
                this._trendAreaConfig.BackColor = this.backColorTextBox.BackColor;
                // 軸の文字色
                this._trendAreaConfig.AxisTimeForeColor = this.axisTimeForeColorTextBox.BackColor;
                // 枠色
                this._trendAreaConfig.RuleColor = this.boarderColorTextBox.BackColor;
                // ストリーム描画
                this._trendAreaConfig.Orientation = this.horizontalRadioButton.Checked ? Orientation.Horizontal

                                                                                       : Orientation.Vertical;
                // 比較データ表示
                this._trendAreaConfig.ShowCompare = this.viewRadioButton.Checked;
                // 比較時間単位
                this._trendAreaConfig.CompareSpanUnit = (CompareSpanUnitType)this.comparingTimeUnitComboBox.SelectedValue;
                // 比較時間
                this._trendAreaConfig.CompareSpan = (int)this.comparingTimeComboBox.SelectedValue;
                // 枠選択
                this._trendAreaConfig.RuleInterval = (RuleInterval)this.boarderSelectComboBox.SelectedValue;
                // 幅指定(メモリ)
                this._trendAreaConfig.AxisScaleIndex = (int)this.referenceScaleComboBox.SelectedValue;
                // カーソルA太さ
                this._trendAreaConfig.CursorASize = (SeriesThickness)this.cursorASizeComboBox.SelectedValue;
                // カーソルA色
                this._trendAreaConfig.CursorAColor = this.cursorAColorTextBox.BackColor;
                // カーソルB太さ
                this._trendAreaConfig.CursorBSize = (SeriesThickness)this.cursorBSizeComboBox.SelectedValue;
                // カーソルB色
                this._trendAreaConfig.CursorBColor = this.cursorBColorTextBox.BackColor;
                // カーソル太さ
                this._trendAreaConfig.CursorSize = (SeriesThickness)this.cursorSizeComboBox.SelectedValue;
                // カーソル色
                this._trendAreaConfig.CursorColor = this.cursorColorTextBox.BackColor;
            }
        }

        /// <summary>
        /// Lets the user pick a new font, starting from _currentFont, with the color part of the
        /// font dialog hidden. Only OK changes the stored font and its displayed text.
        /// </summary>
        private void FontButton_Click(object sender, EventArgs e)
        {
            using (FontDialog dialog = new FontDialog())
            {
                // 色選択部分を非表示にする
                dialog.ShowColor = false;

                // 現在の値を設定
                dialog.Font = this._currentFont;

                // Passing this as the owner makes the font dialog modal to this form.
                DialogResult result = dialog.ShowDialog(this);

                // Cancelが押されたときは何もしない
                if (result == DialogResult.OK)
                {
                    // フォントを取得
                    _currentFont = dialog.Font;
                    // フォント文字列に値をセット
                    fontTextBox.Text = _currentFont.FontToString();
                    // Keeps the tooltip the same as the updated font text, just as
                    // InitializeDisplay does.
                    fontToolTip.SetToolTip(fontTextBox, fontTextBox.Text);
                }
            }
        }
    }
}
