namespace NorroRio.ProjectARC.Analyzer
{
	partial class TrendLegendConfigDialog
	{
		/// <summary>
		/// 必要なデザイナー変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナーで生成されたコード

		/// <summary>
		/// デザイナー サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディターで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TrendLegendConfigDialog));
			this.drawStreamGroupBox = new System.Windows.Forms.GroupBox();
			this.rightRadioButton = new System.Windows.Forms.RadioButton();
			this.leftRadioButton = new System.Windows.Forms.RadioButton();
			this.bottomRadioButton = new System.Windows.Forms.RadioButton();
			this.topRadioButton = new System.Windows.Forms.RadioButton();
			this.backColorButton = new System.Windows.Forms.Button();
			this.backColorTextBox = new System.Windows.Forms.TextBox();
			this.backColorLabel = new System.Windows.Forms.Label();
			this.foreColorButton = new System.Windows.Forms.Button();
			this.foreColorTextBox = new System.Windows.Forms.TextBox();
			this.foreColorLabel = new System.Windows.Forms.Label();
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.showNumDataLegendCheckBox = new System.Windows.Forms.CheckBox();
			this.showGroupBox = new System.Windows.Forms.GroupBox();
			this.showAlarmStatusCheckBox = new System.Windows.Forms.CheckBox();
			this.showDataNumberCheckBox = new System.Windows.Forms.CheckBox();
			this.showScaleNumberCheckBox = new System.Windows.Forms.CheckBox();
			this.showLegendCheckBox = new System.Windows.Forms.CheckBox();
			this.showAllCheckBox = new System.Windows.Forms.CheckBox();
			this.showCursorCheckBox = new System.Windows.Forms.CheckBox();
			this.showUnitCheckBox = new System.Windows.Forms.CheckBox();
			this.showCursorABDataCheckBox = new System.Windows.Forms.CheckBox();
			this.fontButton = new System.Windows.Forms.Button();
			this.fontTextBox = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.allBackColorButton = new System.Windows.Forms.Button();
			this.allBackColorTextBox = new System.Windows.Forms.TextBox();
			this.allBackColorLabel = new System.Windows.Forms.Label();
			this.allForeColorButton = new System.Windows.Forms.Button();
			this.allForeColorTextBox = new System.Windows.Forms.TextBox();
			this.allForeColorLabel = new System.Windows.Forms.Label();
			this.allGroupBox = new System.Windows.Forms.GroupBox();
			this.cursorGroupBox = new System.Windows.Forms.GroupBox();
			this.cursorForeColorLabel = new System.Windows.Forms.Label();
			this.cursorForeColorTextBox = new System.Windows.Forms.TextBox();
			this.cursorForeColorButton = new System.Windows.Forms.Button();
			this.cursorBackColorLabel = new System.Windows.Forms.Label();
			this.cursorBackColorTextBox = new System.Windows.Forms.TextBox();
			this.cursorBackColorButton = new System.Windows.Forms.Button();
			this.legendTypeLabel = new System.Windows.Forms.Label();
			this.legendTypeComboBox = new System.Windows.Forms.ComboBox();
			this.orientationComboBox = new System.Windows.Forms.ComboBox();
			this.orientationLabel = new System.Windows.Forms.Label();
			this.analyzeDataGroupBox = new System.Windows.Forms.GroupBox();
			this.barGraphGroupBox = new System.Windows.Forms.GroupBox();
			this.fontToolTip = new System.Windows.Forms.ToolTip(this.components);
			this.drawStreamGroupBox.SuspendLayout();
			this.showGroupBox.SuspendLayout();
			this.allGroupBox.SuspendLayout();
			this.cursorGroupBox.SuspendLayout();
			this.analyzeDataGroupBox.SuspendLayout();
			this.barGraphGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// drawStreamGroupBox
			// 
			this.drawStreamGroupBox.Controls.Add(this.rightRadioButton);
			this.drawStreamGroupBox.Controls.Add(this.leftRadioButton);
			this.drawStreamGroupBox.Controls.Add(this.bottomRadioButton);
			this.drawStreamGroupBox.Controls.Add(this.topRadioButton);
			resources.ApplyResources(this.drawStreamGroupBox, "drawStreamGroupBox");
			this.drawStreamGroupBox.Name = "drawStreamGroupBox";
			this.drawStreamGroupBox.TabStop = false;
			// 
			// rightRadioButton
			// 
			resources.ApplyResources(this.rightRadioButton, "rightRadioButton");
			this.rightRadioButton.Name = "rightRadioButton";
			this.rightRadioButton.UseVisualStyleBackColor = true;
			// 
			// leftRadioButton
			// 
			resources.ApplyResources(this.leftRadioButton, "leftRadioButton");
			this.leftRadioButton.Name = "leftRadioButton";
			this.leftRadioButton.UseVisualStyleBackColor = true;
			// 
			// bottomRadioButton
			// 
			resources.ApplyResources(this.bottomRadioButton, "bottomRadioButton");
			this.bottomRadioButton.Name = "bottomRadioButton";
			this.bottomRadioButton.UseVisualStyleBackColor = true;
			// 
			// topRadioButton
			// 
			resources.ApplyResources(this.topRadioButton, "topRadioButton");
			this.topRadioButton.Checked = true;
			this.topRadioButton.Name = "topRadioButton";
			this.topRadioButton.TabStop = true;
			this.topRadioButton.UseVisualStyleBackColor = true;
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
			// foreColorButton
			// 
			resources.ApplyResources(this.foreColorButton, "foreColorButton");
			this.foreColorButton.Name = "foreColorButton";
			this.foreColorButton.UseVisualStyleBackColor = true;
			this.foreColorButton.Click += new System.EventHandler(this.ColorButton_Click);
			// 
			// foreColorTextBox
			// 
			this.foreColorTextBox.BackColor = System.Drawing.SystemColors.Window;
			resources.ApplyResources(this.foreColorTextBox, "foreColorTextBox");
			this.foreColorTextBox.Name = "foreColorTextBox";
			this.foreColorTextBox.ReadOnly = true;
			this.foreColorTextBox.TabStop = false;
			// 
			// foreColorLabel
			// 
			resources.ApplyResources(this.foreColorLabel, "foreColorLabel");
			this.foreColorLabel.Name = "foreColorLabel";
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
			// showNumDataLegendCheckBox
			// 
			resources.ApplyResources(this.showNumDataLegendCheckBox, "showNumDataLegendCheckBox");
			this.showNumDataLegendCheckBox.Name = "showNumDataLegendCheckBox";
			this.showNumDataLegendCheckBox.UseVisualStyleBackColor = true;
			this.showNumDataLegendCheckBox.CheckedChanged += new System.EventHandler(this.ShowNumDataCheckBox_CheckedChanged);
			// 
			// showGroupBox
			// 
			this.showGroupBox.Controls.Add(this.showAlarmStatusCheckBox);
			this.showGroupBox.Controls.Add(this.showDataNumberCheckBox);
			this.showGroupBox.Controls.Add(this.showScaleNumberCheckBox);
			this.showGroupBox.Controls.Add(this.showLegendCheckBox);
			this.showGroupBox.Controls.Add(this.showAllCheckBox);
			this.showGroupBox.Controls.Add(this.showCursorCheckBox);
			this.showGroupBox.Controls.Add(this.showUnitCheckBox);
			this.showGroupBox.Controls.Add(this.showCursorABDataCheckBox);
			resources.ApplyResources(this.showGroupBox, "showGroupBox");
			this.showGroupBox.Name = "showGroupBox";
			this.showGroupBox.TabStop = false;
			// 
			// showAlarmStatusCheckBox
			// 
			resources.ApplyResources(this.showAlarmStatusCheckBox, "showAlarmStatusCheckBox");
			this.showAlarmStatusCheckBox.Name = "showAlarmStatusCheckBox";
			this.showAlarmStatusCheckBox.UseVisualStyleBackColor = true;
			// 
			// showDataNumberCheckBox
			// 
			resources.ApplyResources(this.showDataNumberCheckBox, "showDataNumberCheckBox");
			this.showDataNumberCheckBox.Name = "showDataNumberCheckBox";
			this.showDataNumberCheckBox.UseVisualStyleBackColor = true;
			// 
			// showScaleNumberCheckBox
			// 
			resources.ApplyResources(this.showScaleNumberCheckBox, "showScaleNumberCheckBox");
			this.showScaleNumberCheckBox.Name = "showScaleNumberCheckBox";
			this.showScaleNumberCheckBox.UseVisualStyleBackColor = true;
			// 
			// showLegendCheckBox
			// 
			resources.ApplyResources(this.showLegendCheckBox, "showLegendCheckBox");
			this.showLegendCheckBox.Name = "showLegendCheckBox";
			this.showLegendCheckBox.UseVisualStyleBackColor = true;
			// 
			// showAllCheckBox
			// 
			resources.ApplyResources(this.showAllCheckBox, "showAllCheckBox");
			this.showAllCheckBox.Name = "showAllCheckBox";
			this.showAllCheckBox.UseVisualStyleBackColor = true;
			// 
			// showCursorCheckBox
			// 
			resources.ApplyResources(this.showCursorCheckBox, "showCursorCheckBox");
			this.showCursorCheckBox.Name = "showCursorCheckBox";
			this.showCursorCheckBox.UseVisualStyleBackColor = true;
			// 
			// showUnitCheckBox
			// 
			resources.ApplyResources(this.showUnitCheckBox, "showUnitCheckBox");
			this.showUnitCheckBox.Name = "showUnitCheckBox";
			this.showUnitCheckBox.UseVisualStyleBackColor = true;
			// 
			// showCursorABDataCheckBox
			// 
			resources.ApplyResources(this.showCursorABDataCheckBox, "showCursorABDataCheckBox");
			this.showCursorABDataCheckBox.Name = "showCursorABDataCheckBox";
			this.showCursorABDataCheckBox.UseVisualStyleBackColor = true;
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
			// allBackColorButton
			// 
			resources.ApplyResources(this.allBackColorButton, "allBackColorButton");
			this.allBackColorButton.Name = "allBackColorButton";
			this.allBackColorButton.UseVisualStyleBackColor = true;
			this.allBackColorButton.Click += new System.EventHandler(this.ColorButton_Click);
			// 
			// allBackColorTextBox
			// 
			this.allBackColorTextBox.BackColor = System.Drawing.SystemColors.Window;
			resources.ApplyResources(this.allBackColorTextBox, "allBackColorTextBox");
			this.allBackColorTextBox.Name = "allBackColorTextBox";
			this.allBackColorTextBox.ReadOnly = true;
			this.allBackColorTextBox.TabStop = false;
			// 
			// allBackColorLabel
			// 
			resources.ApplyResources(this.allBackColorLabel, "allBackColorLabel");
			this.allBackColorLabel.Name = "allBackColorLabel";
			// 
			// allForeColorButton
			// 
			resources.ApplyResources(this.allForeColorButton, "allForeColorButton");
			this.allForeColorButton.Name = "allForeColorButton";
			this.allForeColorButton.UseVisualStyleBackColor = true;
			this.allForeColorButton.Click += new System.EventHandler(this.ColorButton_Click);
			// 
			// allForeColorTextBox
			// 
			this.allForeColorTextBox.BackColor = System.Drawing.SystemColors.Window;
			resources.ApplyResources(this.allForeColorTextBox, "allForeColorTextBox");
			this.allForeColorTextBox.Name = "allForeColorTextBox";
			this.allForeColorTextBox.ReadOnly = true;
			this.allForeColorTextBox.TabStop = false;
			// 
			// allForeColorLabel
			// 
			resources.ApplyResources(this.allForeColorLabel, "allForeColorLabel");
			this.allForeColorLabel.Name = "allForeColorLabel";
			// 
			// allGroupBox
			// 
			this.allGroupBox.Controls.Add(this.allForeColorLabel);
			this.allGroupBox.Controls.Add(this.allForeColorTextBox);
			this.allGroupBox.Controls.Add(this.allForeColorButton);
			this.allGroupBox.Controls.Add(this.allBackColorLabel);
			this.allGroupBox.Controls.Add(this.allBackColorTextBox);
			this.allGroupBox.Controls.Add(this.allBackColorButton);
			resources.ApplyResources(this.allGroupBox, "allGroupBox");
			this.allGroupBox.Name = "allGroupBox";
			this.allGroupBox.TabStop = false;
			// 
			// cursorGroupBox
			// 
			this.cursorGroupBox.Controls.Add(this.cursorForeColorLabel);
			this.cursorGroupBox.Controls.Add(this.cursorForeColorTextBox);
			this.cursorGroupBox.Controls.Add(this.cursorForeColorButton);
			this.cursorGroupBox.Controls.Add(this.cursorBackColorLabel);
			this.cursorGroupBox.Controls.Add(this.cursorBackColorTextBox);
			this.cursorGroupBox.Controls.Add(this.cursorBackColorButton);
			resources.ApplyResources(this.cursorGroupBox, "cursorGroupBox");
			this.cursorGroupBox.Name = "cursorGroupBox";
			this.cursorGroupBox.TabStop = false;
			// 
			// cursorForeColorLabel
			// 
			resources.ApplyResources(this.cursorForeColorLabel, "cursorForeColorLabel");
			this.cursorForeColorLabel.Name = "cursorForeColorLabel";
			// 
			// cursorForeColorTextBox
			// 
			this.cursorForeColorTextBox.BackColor = System.Drawing.SystemColors.Window;
			resources.ApplyResources(this.cursorForeColorTextBox, "cursorForeColorTextBox");
			this.cursorForeColorTextBox.Name = "cursorForeColorTextBox";
			this.cursorForeColorTextBox.ReadOnly = true;
			this.cursorForeColorTextBox.TabStop = false;
			// 
			// cursorForeColorButton
			// 
			resources.ApplyResources(this.cursorForeColorButton, "cursorForeColorButton");
			this.cursorForeColorButton.Name = "cursorForeColorButton";
			this.cursorForeColorButton.UseVisualStyleBackColor = true;
			this.cursorForeColorButton.Click += new System.EventHandler(this.ColorButton_Click);
			// 
			// cursorBackColorLabel
			// 
			resources.ApplyResources(this.cursorBackColorLabel, "cursorBackColorLabel");
			this.cursorBackColorLabel.Name = "cursorBackColorLabel";
			// 
			// cursorBackColorTextBox
			// 
			this.cursorBackColorTextBox.BackColor = System.Drawing.SystemColors.Window;
			resources.ApplyResources(this.cursorBackColorTextBox, "cursorBackColorTextBox");
			this.cursorBackColorTextBox.Name = "cursorBackColorTextBox";
			this.cursorBackColorTextBox.ReadOnly = true;
			this.cursorBackColorTextBox.TabStop = false;
			// 
			// cursorBackColorButton
			// 
			resources.ApplyResources(this.cursorBackColorButton, "cursorBackColorButton");
			this.cursorBackColorButton.Name = "cursorBackColorButton";
			this.cursorBackColorButton.UseVisualStyleBackColor = true;
			this.cursorBackColorButton.Click += new System.EventHandler(this.ColorButton_Click);
			// 
			// legendTypeLabel
			// 
			resources.ApplyResources(this.legendTypeLabel, "legendTypeLabel");
			this.legendTypeLabel.Name = "legendTypeLabel";
			// 
			// legendTypeComboBox
			// 
			this.legendTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.legendTypeComboBox.FormattingEnabled = true;
			resources.ApplyResources(this.legendTypeComboBox, "legendTypeComboBox");
			this.legendTypeComboBox.Name = "legendTypeComboBox";
			// 
			// orientationComboBox
			// 
			this.orientationComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.orientationComboBox.FormattingEnabled = true;
			resources.ApplyResources(this.orientationComboBox, "orientationComboBox");
			this.orientationComboBox.Name = "orientationComboBox";
			// 
			// orientationLabel
			// 
			resources.ApplyResources(this.orientationLabel, "orientationLabel");
			this.orientationLabel.Name = "orientationLabel";
			// 
			// analyzeDataGroupBox
			// 
			this.analyzeDataGroupBox.Controls.Add(this.label7);
			this.analyzeDataGroupBox.Controls.Add(this.backColorButton);
			this.analyzeDataGroupBox.Controls.Add(this.backColorTextBox);
			this.analyzeDataGroupBox.Controls.Add(this.backColorLabel);
			this.analyzeDataGroupBox.Controls.Add(this.fontButton);
			this.analyzeDataGroupBox.Controls.Add(this.showGroupBox);
			this.analyzeDataGroupBox.Controls.Add(this.fontTextBox);
			this.analyzeDataGroupBox.Controls.Add(this.allGroupBox);
			this.analyzeDataGroupBox.Controls.Add(this.foreColorLabel);
			this.analyzeDataGroupBox.Controls.Add(this.foreColorButton);
			this.analyzeDataGroupBox.Controls.Add(this.foreColorTextBox);
			this.analyzeDataGroupBox.Controls.Add(this.cursorGroupBox);
			resources.ApplyResources(this.analyzeDataGroupBox, "analyzeDataGroupBox");
			this.analyzeDataGroupBox.Name = "analyzeDataGroupBox";
			this.analyzeDataGroupBox.TabStop = false;
			// 
			// barGraphGroupBox
			// 
			this.barGraphGroupBox.Controls.Add(this.orientationComboBox);
			this.barGraphGroupBox.Controls.Add(this.orientationLabel);
			resources.ApplyResources(this.barGraphGroupBox, "barGraphGroupBox");
			this.barGraphGroupBox.Name = "barGraphGroupBox";
			this.barGraphGroupBox.TabStop = false;
			// 
			// TrendLegendConfigDialog
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.barGraphGroupBox);
			this.Controls.Add(this.analyzeDataGroupBox);
			this.Controls.Add(this.legendTypeComboBox);
			this.Controls.Add(this.legendTypeLabel);
			this.Controls.Add(this.showNumDataLegendCheckBox);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.drawStreamGroupBox);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "TrendLegendConfigDialog";
			this.ShowInTaskbar = false;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TrendLegendConfigDialog_FormClosing);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.TrendLegendConfigDialog_FormClosed);
			this.drawStreamGroupBox.ResumeLayout(false);
			this.drawStreamGroupBox.PerformLayout();
			this.showGroupBox.ResumeLayout(false);
			this.showGroupBox.PerformLayout();
			this.allGroupBox.ResumeLayout(false);
			this.allGroupBox.PerformLayout();
			this.cursorGroupBox.ResumeLayout(false);
			this.cursorGroupBox.PerformLayout();
			this.analyzeDataGroupBox.ResumeLayout(false);
			this.analyzeDataGroupBox.PerformLayout();
			this.barGraphGroupBox.ResumeLayout(false);
			this.barGraphGroupBox.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.GroupBox drawStreamGroupBox;
		private System.Windows.Forms.RadioButton rightRadioButton;
		private System.Windows.Forms.RadioButton leftRadioButton;
		private System.Windows.Forms.RadioButton bottomRadioButton;
		private System.Windows.Forms.RadioButton topRadioButton;
		private System.Windows.Forms.Button backColorButton;
		private System.Windows.Forms.TextBox backColorTextBox;
		private System.Windows.Forms.Label backColorLabel;
		private System.Windows.Forms.Button foreColorButton;
		private System.Windows.Forms.TextBox foreColorTextBox;
		private System.Windows.Forms.Label foreColorLabel;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button cancelButton;
		private System.Windows.Forms.CheckBox showNumDataLegendCheckBox;
		private System.Windows.Forms.GroupBox showGroupBox;
		private System.Windows.Forms.CheckBox showLegendCheckBox;
		private System.Windows.Forms.CheckBox showAllCheckBox;
		private System.Windows.Forms.CheckBox showCursorCheckBox;
		private System.Windows.Forms.Button fontButton;
		private System.Windows.Forms.TextBox fontTextBox;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Button allBackColorButton;
		private System.Windows.Forms.TextBox allBackColorTextBox;
		private System.Windows.Forms.Label allBackColorLabel;
		private System.Windows.Forms.Button allForeColorButton;
		private System.Windows.Forms.TextBox allForeColorTextBox;
		private System.Windows.Forms.Label allForeColorLabel;
		private System.Windows.Forms.GroupBox allGroupBox;
		private System.Windows.Forms.GroupBox cursorGroupBox;
		private System.Windows.Forms.Label cursorForeColorLabel;
		private System.Windows.Forms.TextBox cursorForeColorTextBox;
		private System.Windows.Forms.Button cursorForeColorButton;
		private System.Windows.Forms.Label cursorBackColorLabel;
		private System.Windows.Forms.TextBox cursorBackColorTextBox;
		private System.Windows.Forms.Button cursorBackColorButton;
		private System.Windows.Forms.Label legendTypeLabel;
		private System.Windows.Forms.ComboBox legendTypeComboBox;
		private System.Windows.Forms.ComboBox orientationComboBox;
		private System.Windows.Forms.Label orientationLabel;
		private System.Windows.Forms.CheckBox showDataNumberCheckBox;
		private System.Windows.Forms.CheckBox showCursorABDataCheckBox;
		private System.Windows.Forms.CheckBox showUnitCheckBox;
		private System.Windows.Forms.CheckBox showScaleNumberCheckBox;
		private System.Windows.Forms.CheckBox showAlarmStatusCheckBox;
		private System.Windows.Forms.GroupBox analyzeDataGroupBox;
		private System.Windows.Forms.GroupBox barGraphGroupBox;
		private System.Windows.Forms.ToolTip fontToolTip;
	}
}
