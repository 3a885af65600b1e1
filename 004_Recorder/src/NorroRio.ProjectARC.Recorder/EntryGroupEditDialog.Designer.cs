namespace NorroRio.ProjectARC.Recorder
{
    partial class EntryGroupEditDialog
    {
        /// <summary>
        /// 必要なデザイナ変数です。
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

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EntryGroupEditDialog));
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.nameLabel = new System.Windows.Forms.Label();
            this.nameTextBox = new System.Windows.Forms.TextBox();
            this.sampleCountNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.sampleCountLabel = new System.Windows.Forms.Label();
            this.intervalLabel = new System.Windows.Forms.Label();
            this.intervalNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.dataNumberLabel = new System.Windows.Forms.Label();
            this.secUnitLabel = new System.Windows.Forms.Label();
            this.alarmSoundPathTextBox = new System.Windows.Forms.TextBox();
            this.alarmSoundLabel = new System.Windows.Forms.Label();
            this.referenceButton = new System.Windows.Forms.Button();
            this.entryDataFlexGridEx = new NorroRio.ComponentOne.Controls.FlexGridEx();
            ((System.ComponentModel.ISupportInitialize)(this.sampleCountNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.intervalNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.entryDataFlexGridEx)).BeginInit();
            this.SuspendLayout();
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
            // nameLabel
            // 
            resources.ApplyResources(this.nameLabel, "nameLabel");
            this.nameLabel.Name = "nameLabel";
            // 
            // nameTextBox
            // 
            resources.ApplyResources(this.nameTextBox, "nameTextBox");
            this.nameTextBox.Name = "nameTextBox";
            // 
            // sampleCountNumericUpDown
            // 
            resources.ApplyResources(this.sampleCountNumericUpDown, "sampleCountNumericUpDown");
            this.sampleCountNumericUpDown.Maximum = new decimal(new int[] { 5400, 0, 0, 0 });
            this.sampleCountNumericUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.sampleCountNumericUpDown.Name = "sampleCountNumericUpDown";
            this.sampleCountNumericUpDown.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // sampleCountLabel
            // 
            resources.ApplyResources(this.sampleCountLabel, "sampleCountLabel");
            this.sampleCountLabel.Name = "sampleCountLabel";
            // 
            // intervalLabel
            // 
            resources.ApplyResources(this.intervalLabel, "intervalLabel");
            this.intervalLabel.Name = "intervalLabel";
            // 
            // intervalNumericUpDown
            // 
            resources.ApplyResources(this.intervalNumericUpDown, "intervalNumericUpDown");
            this.intervalNumericUpDown.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
            this.intervalNumericUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.intervalNumericUpDown.Name = "intervalNumericUpDown";
            this.intervalNumericUpDown.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // dataNumberLabel
            // 
            resources.ApplyResources(this.dataNumberLabel, "dataNumberLabel");
            this.dataNumberLabel.Name = "dataNumberLabel";
            // 
            // secUnitLabel
            // 
            resources.ApplyResources(this.secUnitLabel, "secUnitLabel");
            this.secUnitLabel.Name = "secUnitLabel";
            // 
            // alarmSoundPathTextBox
            // 
            this.alarmSoundPathTextBox.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.alarmSoundPathTextBox, "alarmSoundPathTextBox");
            this.alarmSoundPathTextBox.Name = "alarmSoundPathTextBox";
            this.alarmSoundPathTextBox.ReadOnly = true;
            this.alarmSoundPathTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AlarmSoundPathTextBox_KeyDown);
            // 
            // alarmSoundLabel
            // 
            resources.ApplyResources(this.alarmSoundLabel, "alarmSoundLabel");
            this.alarmSoundLabel.Name = "alarmSoundLabel";
            // 
            // referenceButton
            // 
            resources.ApplyResources(this.referenceButton, "referenceButton");
            this.referenceButton.Name = "referenceButton";
            this.referenceButton.UseVisualStyleBackColor = true;
            this.referenceButton.Click += new System.EventHandler(this.referenceButton_Click);
            // 
            // entryDataFlexGridEx
            // 
            this.entryDataFlexGridEx.AllowCellDelete = false;
            this.entryDataFlexGridEx.AllowEditing = true;
            resources.ApplyResources(this.entryDataFlexGridEx, "entryDataFlexGridEx");
            this.entryDataFlexGridEx.ExtendLastCol = true;
            this.entryDataFlexGridEx.Name = "entryDataFlexGridEx";
            this.entryDataFlexGridEx.Rows.Count = 1;
            this.entryDataFlexGridEx.Rows.DefaultSize = 18;
            this.entryDataFlexGridEx.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.entryDataFlexGridEx.ScrollOptions = C1.Win.C1FlexGrid.ScrollFlags.DelayedScroll;
            this.entryDataFlexGridEx.ShowSortPosition = C1.Win.C1FlexGrid.ShowSortPositionEnum.None;
            // 
            // EntryGroupEditDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.entryDataFlexGridEx);
            this.Controls.Add(this.referenceButton);
            this.Controls.Add(this.alarmSoundLabel);
            this.Controls.Add(this.alarmSoundPathTextBox);
            this.Controls.Add(this.secUnitLabel);
            this.Controls.Add(this.dataNumberLabel);
            this.Controls.Add(this.intervalLabel);
            this.Controls.Add(this.intervalNumericUpDown);
            this.Controls.Add(this.sampleCountLabel);
            this.Controls.Add(this.sampleCountNumericUpDown);
            this.Controls.Add(this.nameTextBox);
            this.Controls.Add(this.nameLabel);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EntryGroupEditDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.EntryGroupEditDialog_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.sampleCountNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.intervalNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.entryDataFlexGridEx)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Label nameLabel;
        private System.Windows.Forms.TextBox nameTextBox;
        private System.Windows.Forms.NumericUpDown sampleCountNumericUpDown;
        private System.Windows.Forms.Label sampleCountLabel;
        private System.Windows.Forms.Label intervalLabel;
        private System.Windows.Forms.NumericUpDown intervalNumericUpDown;
        private System.Windows.Forms.Label dataNumberLabel;
        private System.Windows.Forms.Label secUnitLabel;
        private System.Windows.Forms.TextBox alarmSoundPathTextBox;
        private System.Windows.Forms.Label alarmSoundLabel;
        private System.Windows.Forms.Button referenceButton;
        private NorroRio.ComponentOne.Controls.FlexGridEx entryDataFlexGridEx;
    }
}
