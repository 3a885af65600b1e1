namespace NorroRio.ProjectARC.Analyzer
{
    partial class TrendMessageDialog
    {
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TrendMessageDialog));
            this.messageLabel = new System.Windows.Forms.Label();
            this.messageTextBox = new System.Windows.Forms.TextBox();
            this.dataLabel = new System.Windows.Forms.Label();
            this.timePositionLabel = new System.Windows.Forms.Label();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.fontButton = new System.Windows.Forms.Button();
            this.fontTextBox = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.targetDataComboBox = new System.Windows.Forms.ComboBox();
            this.updateButton = new System.Windows.Forms.Button();
            this.entryMessageFlexGridEx = new NorroRio.ComponentOne.Controls.FlexGridEx();
            this.moveGroupBox = new System.Windows.Forms.GroupBox();
            this.button5 = new System.Windows.Forms.Button();
            this.button4 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.expansionButton = new System.Windows.Forms.Button();
            this.backColorButton = new System.Windows.Forms.Button();
            this.backColorTextBox = new System.Windows.Forms.TextBox();
            this.backColorLabel = new System.Windows.Forms.Label();
            this.foreColorButton = new System.Windows.Forms.Button();
            this.foreColorTextBox = new System.Windows.Forms.TextBox();
            this.foreColorLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.entryMessageFlexGridEx)).BeginInit();
            this.moveGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // messageLabel
            // 
            resources.ApplyResources(this.messageLabel, "messageLabel");
            this.messageLabel.Name = "messageLabel";
            // 
            // messageTextBox
            // 
            resources.ApplyResources(this.messageTextBox, "messageTextBox");
            this.messageTextBox.Name = "messageTextBox";
            // 
            // dataLabel
            // 
            resources.ApplyResources(this.dataLabel, "dataLabel");
            this.dataLabel.Name = "dataLabel";
            // 
            // timePositionLabel
            // 
            resources.ApplyResources(this.timePositionLabel, "timePositionLabel");
            this.timePositionLabel.Name = "timePositionLabel";
            // 
            // dateTimePicker1
            // 
            resources.ApplyResources(this.dateTimePicker1, "dateTimePicker1");
            this.dateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.ShowUpDown = true;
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
            resources.ApplyResources(this.fontTextBox, "fontTextBox");
            this.fontTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.fontTextBox.Name = "fontTextBox";
            this.fontTextBox.ReadOnly = true;
            this.fontTextBox.TabStop = false;
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // targetDataComboBox
            // 
            resources.ApplyResources(this.targetDataComboBox, "targetDataComboBox");
            this.targetDataComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.targetDataComboBox.FormattingEnabled = true;
            this.targetDataComboBox.Name = "targetDataComboBox";
            // 
            // updateButton
            // 
            resources.ApplyResources(this.updateButton, "updateButton");
            this.updateButton.Name = "updateButton";
            this.updateButton.UseVisualStyleBackColor = true;
            this.updateButton.Click += new System.EventHandler(this.UpdateButton_Click);
            // 
            // entryMessageFlexGridEx
            // 
            resources.ApplyResources(this.entryMessageFlexGridEx, "entryMessageFlexGridEx");
            this.entryMessageFlexGridEx.AllowCellDelete = false;
            this.entryMessageFlexGridEx.Name = "entryMessageFlexGridEx";
            this.entryMessageFlexGridEx.Rows.Count = 2;
            this.entryMessageFlexGridEx.Rows.DefaultSize = 18;
            this.entryMessageFlexGridEx.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.entryMessageFlexGridEx.ScrollOptions = C1.Win.C1FlexGrid.ScrollFlags.DelayedScroll;
            this.entryMessageFlexGridEx.ShowSortPosition = C1.Win.C1FlexGrid.ShowSortPositionEnum.None;
            this.entryMessageFlexGridEx.Click += new System.EventHandler(this.EntryMessageFlexGridEx_Click);
            // 
            // moveGroupBox
            // 
            resources.ApplyResources(this.moveGroupBox, "moveGroupBox");
            this.moveGroupBox.Controls.Add(this.button5);
            this.moveGroupBox.Controls.Add(this.button4);
            this.moveGroupBox.Controls.Add(this.button3);
            this.moveGroupBox.Controls.Add(this.button2);
            this.moveGroupBox.Name = "moveGroupBox";
            this.moveGroupBox.TabStop = false;
            // 
            // button5
            // 
            resources.ApplyResources(this.button5, "button5");
            this.button5.Image = global::NorroRio.ProjectARC.Analyzer.Properties.Resources.Right;
            this.button5.Name = "button5";
            this.button5.UseVisualStyleBackColor = true;
            this.button5.Click += new System.EventHandler(this.MoveButton_Click);
            // 
            // button4
            // 
            resources.ApplyResources(this.button4, "button4");
            this.button4.Image = global::NorroRio.ProjectARC.Analyzer.Properties.Resources.Left;
            this.button4.Name = "button4";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.MoveButton_Click);
            // 
            // button3
            // 
            resources.ApplyResources(this.button3, "button3");
            this.button3.Image = global::NorroRio.ProjectARC.Analyzer.Properties.Resources.Up;
            this.button3.Name = "button3";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.MoveButton_Click);
            // 
            // button2
            // 
            resources.ApplyResources(this.button2, "button2");
            this.button2.Name = "button2";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.MoveButton_Click);
            // 
            // expansionButton
            // 
            resources.ApplyResources(this.expansionButton, "expansionButton");
            this.expansionButton.Image = global::NorroRio.ProjectARC.Analyzer.Properties.Resources.Expansion;
            this.expansionButton.Name = "expansionButton";
            this.expansionButton.UseVisualStyleBackColor = true;
            this.expansionButton.Click += new System.EventHandler(this.ExpansionButton_Click);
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
            resources.ApplyResources(this.backColorTextBox, "backColorTextBox");
            this.backColorTextBox.BackColor = System.Drawing.SystemColors.Window;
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
            resources.ApplyResources(this.foreColorTextBox, "foreColorTextBox");
            this.foreColorTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.foreColorTextBox.Name = "foreColorTextBox";
            this.foreColorTextBox.ReadOnly = true;
            this.foreColorTextBox.TabStop = false;
            // 
            // foreColorLabel
            // 
            resources.ApplyResources(this.foreColorLabel, "foreColorLabel");
            this.foreColorLabel.Name = "foreColorLabel";
            // 
            // TrendMessageDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.foreColorButton);
            this.Controls.Add(this.foreColorTextBox);
            this.Controls.Add(this.foreColorLabel);
            this.Controls.Add(this.backColorButton);
            this.Controls.Add(this.backColorTextBox);
            this.Controls.Add(this.backColorLabel);
            this.Controls.Add(this.moveGroupBox);
            this.Controls.Add(this.entryMessageFlexGridEx);
            this.Controls.Add(this.updateButton);
            this.Controls.Add(this.targetDataComboBox);
            this.Controls.Add(this.fontButton);
            this.Controls.Add(this.fontTextBox);
            this.Controls.Add(this.expansionButton);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.messageLabel);
            this.Controls.Add(this.dataLabel);
            this.Controls.Add(this.messageTextBox);
            this.Controls.Add(this.timePositionLabel);
            this.Controls.Add(this.dateTimePicker1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TrendMessageDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.entryMessageFlexGridEx)).EndInit();
            this.moveGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label dataLabel;
        private System.Windows.Forms.Label timePositionLabel;
        private System.Windows.Forms.DateTimePicker dateTimePicker1;
        private System.Windows.Forms.Label messageLabel;
        private System.Windows.Forms.TextBox messageTextBox;
        private System.Windows.Forms.Button expansionButton;
        private System.Windows.Forms.Button fontButton;
        private System.Windows.Forms.TextBox fontTextBox;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox targetDataComboBox;
        private System.Windows.Forms.Button updateButton;
        private NorroRio.ComponentOne.Controls.FlexGridEx entryMessageFlexGridEx;
        private System.Windows.Forms.GroupBox moveGroupBox;
        private System.Windows.Forms.Button button5;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button backColorButton;
        private System.Windows.Forms.TextBox backColorTextBox;
        private System.Windows.Forms.Label backColorLabel;
        private System.Windows.Forms.Button foreColorButton;
        private System.Windows.Forms.TextBox foreColorTextBox;
        private System.Windows.Forms.Label foreColorLabel;
    }
}
