/*
 * Edits a ListViewConfig through a dialog. The constructor builds the controls and then fills them
 * from the passed configuration. The color buttons and the font button change only dialog state:
 * the back colors of the text boxes and _currentFont. When the form closes with DialogResult.OK,
 * FormClosing validates and, if that passes, copies every value back into the same ListViewConfig
 * instance the caller passed in. Closing any other way leaves that instance untouched, and nothing
 * is written to disk here.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CI = System.Collections.Generic;

// CSC1Library
using CSC1Common = NorroRio;

// ProjectARC
using ProjectARCExtentions = NorroRio.ProjectARC.Extentions; // Alias

namespace NorroRio.ProjectARC.Analyzer
{
    /// <summary>リストビュー設定ダイアログの処理を行います。</summary>
    public class ListViewConfigDialog : Form
    {
        #region // プライベート変数
        /// <summary>リストビュー設定。</summary>
        private ListViewConfig _listViewConfig = null;

        /// <summary>現在設定されているフォント。ユーザーが変更するまで Config の値を保持し続ける。</summary>
        private Font _currentFont = null;
        #endregion

        #region // コントロール
        /// <summary>
        /// Owns the tooltip created in InitializeComponent and is disposed with the form.
        /// </summary>
        private IContainer components;
        private Button fontButton;
        private TextBox fontTextBox;
        private GroupBox unevenLineGroupBox;
        private Button unevenBackColorButton;
        private TextBox unevenBackColorTextBox;
        private Label unevenBackColorLabel;
        private Button unevenForeColorButton;
        private TextBox unevenForeColorTextBox;
        private Label unevenForeColorLabel;
        private GroupBox evenLineGroupBox;
        private Button evenBackColorButton;
        private TextBox evenBackColorTextBox;
        private Label evenBackColorLabel;
        private Button evenForeColorButton;
        private TextBox evenForeColorTextBox;
        private Label evenForeColorLabel;
        private Button okButton;
        private Button cancelButton;
        private NumericUpDown intervalNumericUpDown;
        private Label label7;
        private Label unitLabel;
        private CheckBox isUseIntervalCheckBox;
        private ToolTip fontToolTip;
        #endregion

        #region // コンストラクタ
        /// <summary>ListViewConfigDialog クラスの新しいインスタンスを初期化します。</summary>
        /// <param name="listViewConfig">リストビュー設定。</param>
        public ListViewConfigDialog(ListViewConfig listViewConfig)
        {
            // The controls must exist before Initialize writes the configuration into them.
            InitializeComponent();

            // The reference is kept, not a copy. On OK the dialog writes its results into this
            // same object.
            _listViewConfig = listViewConfig;

            this.Initialize(_listViewConfig);
        }
        #endregion

        #region // プロテクトメソッド
        /// <summary>使用中のリソースをすべてクリーンアップします。</summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true ; それ以外は false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
        #endregion

        #region // プライベートメソッド
        /// <summary>ダイアログを初期化します。</summary>
        /// <param name="listViewConfig">リストビュー設定。</param>
        private void Initialize(ListViewConfig listViewConfig)
        {
            this.InitializeDisplay(listViewConfig);
        }

        /// <summary>ダイアログの表示を初期化します。</summary>
        /// <param name="listViewConfig">リストビュー設定。</param>
        private void InitializeDisplay(ListViewConfig listViewConfig)
        {
            // Assigning Checked raises CheckedChanged when the value differs from the current one.
            // That handler enables or disables the interval controls.
            isUseIntervalCheckBox.Checked = listViewConfig.IsUseInterval;
            // NumericUpDown throws ArgumentOutOfRangeException for values outside its Minimum and
            // Maximum, which InitializeComponent sets to 1 and 86400. The configuration's Interval
            // must therefore fall in that range.
            intervalNumericUpDown.Value = listViewConfig.Interval;
            _currentFont = listViewConfig.FontStyle;
            fontTextBox.Text = ProjectARCExtentions.StringExtentions.FontToString(_currentFont);
            fontToolTip.SetToolTip(fontTextBox, fontTextBox.Text);
            // The four read-only text boxes hold the color choices as their BackColor. They are
            // the only store of those colors until OK copies them back.
            unevenForeColorTextBox.BackColor = listViewConfig.UnevenLineForeColor;
            unevenBackColorTextBox.BackColor = listViewConfig.UnevenLineBackColor;
            evenForeColorTextBox.BackColor = listViewConfig.EvenLineForeColor;
            evenBackColorTextBox.BackColor = listViewConfig.EvenLineBackColor;
        }

        /// <summary>設定データを検証します。</summary>
        private void ValidateConfig()
        {
            // 数値間隔
            if (this.isUseIntervalCheckBox.Checked && string.IsNullOrWhiteSpace(this.intervalNumericUpDown.Text))
            {
                // The message is the shared empty-value format filled with the interval caption.
                // FormClosing catches it, shows it and keeps the dialog open.
                throw new InvalidOperationException(string.Format(Properties.Resources.Shared_NullOrEmptyMessageFormat, Properties.Resources.ListViewConfigDialog_Caption_Interval));
            }
        }

        /// <summary>コントロールを初期化します。</summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ListViewConfigDialog));
            this.fontButton = new Button();
            this.fontTextBox = new TextBox();
            this.unevenLineGroupBox = new GroupBox();
            this.unevenBackColorButton = new Button();
            this.unevenBackColorTextBox = new TextBox();
            this.unevenBackColorLabel = new Label();
            this.unevenForeColorButton = new Button();
            this.unevenForeColorTextBox = new TextBox();
            this.unevenForeColorLabel = new Label();
            this.evenLineGroupBox = new GroupBox();
            this.evenBackColorButton = new Button();
            this.evenBackColorTextBox = new TextBox();
            this.evenBackColorLabel = new Label();
            this.evenForeColorButton = new Button();
            this.evenForeColorTextBox = new TextBox();
            this.evenForeColorLabel = new Label();
            this.okButton = new Button();
            this.cancelButton = new Button();
            this.intervalNumericUpDown = new NumericUpDown();
            this.label7 = new Label();
            this.unitLabel = new Label();
            this.isUseIntervalCheckBox = new CheckBox();
            this.fontToolTip = new ToolTip(this.components);
            this.unevenLineGroupBox.SuspendLayout();
            this.evenLineGroupBox.SuspendLayout();
            ((ISupportInitialize)this.intervalNumericUpDown).BeginInit();
            this.SuspendLayout();

            // fontButton
            resources.ApplyResources(this.fontButton, "fontButton");
            this.fontButton.Name = "fontButton";
            this.fontButton.UseVisualStyleBackColor = true;
            this.fontButton.Click += new EventHandler(this.FontButton_Click);

            // fontTextBox
            this.fontTextBox.BackColor = SystemColors.Window;
            resources.ApplyResources(this.fontTextBox, "fontTextBox");
            this.fontTextBox.Name = "fontTextBox";
            this.fontTextBox.ReadOnly = true;
            this.fontTextBox.TabStop = false;

            // unevenLineGroupBox
            this.unevenLineGroupBox.Controls.Add(this.unevenBackColorButton);
            this.unevenLineGroupBox.Controls.Add(this.unevenBackColorTextBox);
            this.unevenLineGroupBox.Controls.Add(this.unevenBackColorLabel);
            this.unevenLineGroupBox.Controls.Add(this.unevenForeColorButton);
            this.unevenLineGroupBox.Controls.Add(this.unevenForeColorTextBox);
            this.unevenLineGroupBox.Controls.Add(this.unevenForeColorLabel);
            resources.ApplyResources(this.unevenLineGroupBox, "unevenLineGroupBox");
            this.unevenLineGroupBox.Name = "unevenLineGroupBox";
            this.unevenLineGroupBox.TabStop = false;

            // unevenBackColorButton
            resources.ApplyResources(this.unevenBackColorButton, "unevenBackColorButton");
            this.unevenBackColorButton.Name = "unevenBackColorButton";
            this.unevenBackColorButton.UseVisualStyleBackColor = true;
            this.unevenBackColorButton.Click += new EventHandler(this.ColorButton_Click);

            // unevenBackColorTextBox
            this.unevenBackColorTextBox.BackColor = SystemColors.Window;
            resources.ApplyResources(this.unevenBackColorTextBox, "unevenBackColorTextBox");
            this.unevenBackColorTextBox.Name = "unevenBackColorTextBox";
            this.unevenBackColorTextBox.ReadOnly = true;
            this.unevenBackColorTextBox.TabStop = false;

            // unevenBackColorLabel
            resources.ApplyResources(this.unevenBackColorLabel, "unevenBackColorLabel");
            this.unevenBackColorLabel.Name = "unevenBackColorLabel";

            // unevenForeColorButton
            resources.ApplyResources(this.unevenForeColorButton, "unevenForeColorButton");
            this.unevenForeColorButton.Name = "unevenForeColorButton";
            this.unevenForeColorButton.UseVisualStyleBackColor = true;
            this.unevenForeColorButton.Click += new EventHandler(this.ColorButton_Click);

            // unevenForeColorTextBox
            this.unevenForeColorTextBox.BackColor = SystemColors.Window;
            resources.ApplyResources(this.unevenForeColorTextBox, "unevenForeColorTextBox");
            this.unevenForeColorTextBox.Name = "unevenForeColorTextBox";
            this.unevenForeColorTextBox.ReadOnly = true;
            this.unevenForeColorTextBox.TabStop = false;

            // unevenForeColorLabel
            resources.ApplyResources(this.unevenForeColorLabel, "unevenForeColorLabel");
            this.unevenForeColorLabel.Name = "unevenForeColorLabel";

            // evenLineGroupBox
            this.evenLineGroupBox.Controls.Add(this.evenBackColorButton);
            this.evenLineGroupBox.Controls.Add(this.evenBackColorTextBox);
            this.evenLineGroupBox.Controls.Add(this.evenBackColorLabel);
            this.evenLineGroupBox.Controls.Add(this.evenForeColorButton);
            this.evenLineGroupBox.Controls.Add(this.evenForeColorTextBox);
            this.evenLineGroupBox.Controls.Add(this.evenForeColorLabel);
            resources.ApplyResources(this.evenLineGroupBox, "evenLineGroupBox");
            this.evenLineGroupBox.Name = "evenLineGroupBox";
            this.evenLineGroupBox.TabStop = false;

            // evenBackColorButton
            resources.ApplyResources(this.evenBackColorButton, "evenBackColorButton");
            this.evenBackColorButton.Name = "evenBackColorButton";
            this.evenBackColorButton.UseVisualStyleBackColor = true;
            this.evenBackColorButton.Click += new EventHandler(this.ColorButton_Click);

            // evenBackColorTextBox
            this.evenBackColorTextBox.BackColor = SystemColors.Window;
            resources.ApplyResources(this.evenBackColorTextBox, "evenBackColorTextBox");
            this.evenBackColorTextBox.Name = "evenBackColorTextBox";
            this.evenBackColorTextBox.ReadOnly = true;
            this.evenBackColorTextBox.TabStop = false;

            // evenBackColorLabel
            resources.ApplyResources(this.evenBackColorLabel, "evenBackColorLabel");
            this.evenBackColorLabel.Name = "evenBackColorLabel";

            // evenForeColorButton
            resources.ApplyResources(this.evenForeColorButton, "evenForeColorButton");
            this.evenForeColorButton.Name = "evenForeColorButton";
            this.evenForeColorButton.UseVisualStyleBackColor = true;
            this.evenForeColorButton.Click += new EventHandler(this.ColorButton_Click);

            // evenForeColorTextBox
            this.evenForeColorTextBox.BackColor = SystemColors.Window;
            resources.ApplyResources(this.evenForeColorTextBox, "evenForeColorTextBox");
            this.evenForeColorTextBox.Name = "evenForeColorTextBox";
            this.evenForeColorTextBox.ReadOnly = true;
            this.evenForeColorTextBox.TabStop = false;

            // evenForeColorLabel
            resources.ApplyResources(this.evenForeColorLabel, "evenForeColorLabel");
            this.evenForeColorLabel.Name = "evenForeColorLabel";

            // okButton
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.DialogResult = DialogResult.OK;
            this.okButton.Name = "okButton";
            this.okButton.UseVisualStyleBackColor = true;

            // cancelButton
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.UseVisualStyleBackColor = true;

            // intervalNumericUpDown
            resources.ApplyResources(this.intervalNumericUpDown, "intervalNumericUpDown");
            this.intervalNumericUpDown.Maximum = new decimal(new int[] { 86400, 0, 0, 0 });
            this.intervalNumericUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.intervalNumericUpDown.Name = "intervalNumericUpDown";
            this.intervalNumericUpDown.Value = new decimal(new int[] { 1, 0, 0, 0 });

            // label7
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";

            // unitLabel
            resources.ApplyResources(this.unitLabel, "unitLabel");
            this.unitLabel.Name = "unitLabel";

            // isUseIntervalCheckBox
            resources.ApplyResources(this.isUseIntervalCheckBox, "isUseIntervalCheckBox");
            this.isUseIntervalCheckBox.Name = "isUseIntervalCheckBox";
            this.isUseIntervalCheckBox.UseVisualStyleBackColor = true;
            this.isUseIntervalCheckBox.CheckedChanged += new EventHandler(this.IsUseIntervalCheckBox_CheckedChanged);

            // ListViewConfigDialog
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.isUseIntervalCheckBox);
            this.Controls.Add(this.unitLabel);
            this.Controls.Add(this.intervalNumericUpDown);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.fontButton);
            this.Controls.Add(this.fontTextBox);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.unevenLineGroupBox);
            this.Controls.Add(this.evenLineGroupBox);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ListViewConfigDialog";
            this.ShowInTaskbar = false;
            this.FormClosing += new FormClosingEventHandler(this.ListViewConfigDialog_FormClosing);
            this.unevenLineGroupBox.ResumeLayout(false);
            this.unevenLineGroupBox.PerformLayout();
            this.evenLineGroupBox.ResumeLayout(false);
            this.evenLineGroupBox.PerformLayout();
            ((ISupportInitialize)this.intervalNumericUpDown).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #region // イベントハンドラ
        /// <summary>色を選択するボタンがクリックされた時に発生します。</summary>
        /// <param name="sender">イベントの発生源。</param>
        /// <param name="e">イベント データを格納しているオブジェクト。</param>
        private void ColorButton_Click(object sender, System.EventArgs e)
        {
            // All four color buttons share this handler. The map from button Name to text box
            // tells which color the click edits, and a sender outside these four would not be
            // found in it.
            CI.Dictionary<string, TextBox> dictionary = new CI.Dictionary<string, TextBox>();
            dictionary.Add(this.unevenForeColorButton.Name, this.unevenForeColorTextBox);
            dictionary.Add(this.unevenBackColorButton.Name, this.unevenBackColorTextBox);
            dictionary.Add(this.evenForeColorButton.Name, this.evenForeColorTextBox);
            dictionary.Add(this.evenBackColorButton.Name, this.evenBackColorTextBox);

            using (var colorDialog = new ColorDialog())
            {
                var button = (Button)sender;
                // The color dialog opens on the current color, and a cancelled dialog leaves the
                // text box as it was.
                colorDialog.Color = dictionary[button.Name].BackColor;
                var result = colorDialog.ShowDialog();
                if (result == DialogResult.OK)
                {
                    dictionary[button.Name].BackColor = colorDialog.Color;
                }
            }
        }

        /// <summary>フォント選択ボタンがクリックされたときに発生します。</summary>
        /// <param name="sender">イベントの発生源。</param>
        /// <param name="e">イベント データを格納しているオブジェクト。</param>
        private void FontButton_Click(object sender, System.EventArgs e)
        {
            using (var fontDialog = new FontDialog())
            {
                fontDialog.ShowColor = false;
                // The font dialog opens on the font currently chosen, which starts as the
                // configuration's FontStyle.
                fontDialog.Font = this._currentFont;

                var result = fontDialog.ShowDialog(this);
                if (result == DialogResult.OK)
                {
                    // The chosen Font is held only in _currentFont and the text box until OK
                    // copies it to the configuration.
                    _currentFont = fontDialog.Font;
                    this.fontTextBox.Text = ProjectARCExtentions.StringExtentions.FontToString(_currentFont);
                    this.fontToolTip.SetToolTip(fontTextBox, fontTextBox.Text);
                }
            }
        }

        /// <summary>フォームが閉じられたときに発生します。</summary>
        /// <param name="sender">イベントの発生源。</param>
        /// <param name="e">イベント データを格納しているオブジェクト。</param>
        private void ListViewConfigDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // okButton carries DialogResult.OK, so clicking it closes the form with that result.
            // Cancel or a title bar close skips both the validation and the copy-back.
            if (this.DialogResult == DialogResult.OK)
            {
                // 検証
                try
                {
                    this.ValidateConfig();
                }
                catch (Exception exception)
                {
                    MessageBox.Show(this, exception.Message, AppConfigUtil.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Setting Cancel stops the close, so the user can correct the input while the
                    // configuration stays unchanged.
                    e.Cancel = true;
                }

                // 検証が成功した場合、設定ファイルに値を格納する。
                if (!e.Cancel)
                {
                    // Interval is copied even when the check box is cleared, so the last value
                    // shown is kept alongside IsUseInterval false.
                    _listViewConfig.IsUseInterval = this.isUseIntervalCheckBox.Checked;
                    _listViewConfig.Interval = this.intervalNumericUpDown.Value;
                    _listViewConfig.FontStyle = _currentFont;
                    _listViewConfig.UnevenLineForeColor = this.unevenForeColorTextBox.BackColor;
                    _listViewConfig.UnevenLineBackColor = this.unevenBackColorTextBox.BackColor;
                    _listViewConfig.EvenLineForeColor = this.evenForeColorTextBox.BackColor;
                    _listViewConfig.EvenLineBackColor = this.evenBackColorTextBox.BackColor;
                }
            }
        }

        /// <summary>数値間隔を入力するかどうかのチェックボックスの状態変更時に発生します。</summary>
        /// <param name="sender">イベントの発生源。</param>
        /// <param name="e">イベント データを格納しているオブジェクト。</param>
        private void IsUseIntervalCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            // Only the enabled states change here; the interval value itself is kept.
            this.intervalNumericUpDown.Enabled = isUseIntervalCheckBox.Checked;
            this.unitLabel.Enabled = isUseIntervalCheckBox.Checked;
        }
        #endregion
    }
}
