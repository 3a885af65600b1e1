namespace NorroRio.ProjectARC.Operation
{
    partial class PortRegisterForm
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定します。</param>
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
        /// デザイナー サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.portListView = new System.Windows.Forms.ListView();
            this.portNameColumn = new System.Windows.Forms.ColumnHeader();
            this.transmissionModeColumn = new System.Windows.Forms.ColumnHeader();
            this.baudRateColumn = new System.Windows.Forms.ColumnHeader();
            this.dataBitsColumn = new System.Windows.Forms.ColumnHeader();
            this.parityColumn = new System.Windows.Forms.ColumnHeader();
            this.stopBitsColumn = new System.Windows.Forms.ColumnHeader();
            this.addButton = new System.Windows.Forms.Button();
            this.editButton = new System.Windows.Forms.Button();
            this.deleteButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // portListView
            // 
            this.portListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.portListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.portNameColumn,
            this.transmissionModeColumn,
            this.baudRateColumn,
            this.dataBitsColumn,
            this.parityColumn,
            this.stopBitsColumn});
            this.portListView.FullRowSelect = true;
            this.portListView.HideSelection = false;
            this.portListView.Location = new System.Drawing.Point(12, 12);
            this.portListView.MultiSelect = false;
            this.portListView.Name = "portListView";
            this.portListView.Size = new System.Drawing.Size(470, 236);
            this.portListView.TabIndex = 0;
            this.portListView.UseCompatibleStateImageBehavior = false;
            this.portListView.View = System.Windows.Forms.View.Details;
            this.portListView.SelectedIndexChanged += new System.EventHandler(this.PortListView_SelectedIndexChanged);
            this.portListView.DoubleClick += new System.EventHandler(this.PortListView_DoubleClick);
            // 
            // portNameColumn
            // 
            this.portNameColumn.Text = global::NorroRio.ProjectARC.Operation.Properties.Resources.PortEditDialog_PortName;
            this.portNameColumn.Width = 100;
            // 
            // transmissionModeColumn
            // 
            this.transmissionModeColumn.Text = global::NorroRio.ProjectARC.Operation.Properties.Resources.PortEditDialog_TransmissionMode;
            this.transmissionModeColumn.Width = 70;
            // 
            // baudRateColumn
            // 
            this.baudRateColumn.Text = global::NorroRio.ProjectARC.Operation.Properties.Resources.PortEditDialog_BaudRate;
            this.baudRateColumn.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.baudRateColumn.Width = 75;
            // 
            // dataBitsColumn
            // 
            this.dataBitsColumn.Text = global::NorroRio.ProjectARC.Operation.Properties.Resources.PortEditDialog_DataBits;
            this.dataBitsColumn.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.dataBitsColumn.Width = 75;
            // 
            // parityColumn
            // 
            this.parityColumn.Text = global::NorroRio.ProjectARC.Operation.Properties.Resources.PortEditDialog_Parity;
            this.parityColumn.Width = 60;
            // 
            // stopBitsColumn
            // 
            this.stopBitsColumn.Text = global::NorroRio.ProjectARC.Operation.Properties.Resources.PortEditDialog_StopBits;
            this.stopBitsColumn.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.stopBitsColumn.Width = 90;
            // 
            // addButton
            // 
            this.addButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.addButton.Location = new System.Drawing.Point(494, 12);
            this.addButton.Name = "addButton";
            this.addButton.Size = new System.Drawing.Size(84, 25);
            this.addButton.TabIndex = 1;
            this.addButton.Text = global::NorroRio.ProjectARC.Operation.Properties.Resources.PortRegisterForm_AddButton;
            this.addButton.UseVisualStyleBackColor = true;
            this.addButton.Click += new System.EventHandler(this.AddButton_Click);
            // 
            // editButton
            // 
            this.editButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.editButton.Enabled = false;
            this.editButton.Location = new System.Drawing.Point(494, 43);
            this.editButton.Name = "editButton";
            this.editButton.Size = new System.Drawing.Size(84, 25);
            this.editButton.TabIndex = 2;
            this.editButton.Text = global::NorroRio.ProjectARC.Operation.Properties.Resources.PortRegisterForm_EditButton;
            this.editButton.UseVisualStyleBackColor = true;
            this.editButton.Click += new System.EventHandler(this.EditButton_Click);
            // 
            // deleteButton
            // 
            this.deleteButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.deleteButton.Enabled = false;
            this.deleteButton.Location = new System.Drawing.Point(494, 74);
            this.deleteButton.Name = "deleteButton";
            this.deleteButton.Size = new System.Drawing.Size(84, 25);
            this.deleteButton.TabIndex = 3;
            this.deleteButton.Text = global::NorroRio.ProjectARC.Operation.Properties.Resources.PortRegisterForm_DeleteButton;
            this.deleteButton.UseVisualStyleBackColor = true;
            this.deleteButton.Click += new System.EventHandler(this.DeleteButton_Click);
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(494, 192);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(84, 25);
            this.okButton.TabIndex = 4;
            this.okButton.Text = global::NorroRio.ProjectARC.Operation.Properties.Resources.Shared_OKButton;
            this.okButton.UseVisualStyleBackColor = true;
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(494, 223);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(84, 25);
            this.cancelButton.TabIndex = 5;
            this.cancelButton.Text = global::NorroRio.ProjectARC.Operation.Properties.Resources.Shared_CancelButton;
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // PortRegisterForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(590, 260);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.deleteButton);
            this.Controls.Add(this.editButton);
            this.Controls.Add(this.addButton);
            this.Controls.Add(this.portListView);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(420, 220);
            this.Name = "PortRegisterForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = global::NorroRio.ProjectARC.Operation.Properties.Resources.OperationFunction_Operation_PortConfig;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.PortRegisterForm_FormClosed);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListView portListView;
        private System.Windows.Forms.ColumnHeader portNameColumn;
        private System.Windows.Forms.ColumnHeader transmissionModeColumn;
        private System.Windows.Forms.ColumnHeader baudRateColumn;
        private System.Windows.Forms.ColumnHeader dataBitsColumn;
        private System.Windows.Forms.ColumnHeader parityColumn;
        private System.Windows.Forms.ColumnHeader stopBitsColumn;
        private System.Windows.Forms.Button addButton;
        private System.Windows.Forms.Button editButton;
        private System.Windows.Forms.Button deleteButton;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
    }
}
