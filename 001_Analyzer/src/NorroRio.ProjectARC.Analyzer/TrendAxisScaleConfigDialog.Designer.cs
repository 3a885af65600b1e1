namespace NorroRio.ProjectARC.Analyzer
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    using NorroRio.ComponentOne.Controls;
    using NorroRio.ProjectARC.Analyzer.Properties;

    partial class TrendAxisScaleConfigDialog
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true で、それ以外の場合は false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナーで生成されたコード
        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TrendAxisScaleConfigDialog));
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.scaleFlexGridEx = new NorroRio.ComponentOne.Controls.FlexGridEx();
            ((System.ComponentModel.ISupportInitialize)(this.scaleFlexGridEx)).BeginInit();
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
            // scaleFlexGridEx
            // 
            this.scaleFlexGridEx.AllowCellDelete = false;
            this.scaleFlexGridEx.AllowEditing = true;
            this.scaleFlexGridEx.AllowResizing = C1.Win.C1FlexGrid.AllowResizingEnum.None;
            resources.ApplyResources(this.scaleFlexGridEx, "scaleFlexGridEx");
            this.scaleFlexGridEx.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
            this.scaleFlexGridEx.Name = "scaleFlexGridEx";
            this.scaleFlexGridEx.Rows.Count = 1;
            this.scaleFlexGridEx.Rows.DefaultSize = 18;
            this.scaleFlexGridEx.ScrollBars = System.Windows.Forms.ScrollBars.Horizontal;
            this.scaleFlexGridEx.ScrollOptions = C1.Win.C1FlexGrid.ScrollFlags.AlwaysVisible;
            this.scaleFlexGridEx.ShowCellLabels = true;
            this.scaleFlexGridEx.ShowSortPosition = C1.Win.C1FlexGrid.ShowSortPositionEnum.None;
            this.scaleFlexGridEx.CellButtonClick += new C1.Win.C1FlexGrid.RowColEventHandler(this.ScaleFlexGridEx_CellButtonClick);
            this.scaleFlexGridEx.CellChanged += new C1.Win.C1FlexGrid.RowColEventHandler(this.scaleFlexGridEx_CellChanged);
            this.scaleFlexGridEx.OwnerDrawCell += new C1.Win.C1FlexGrid.OwnerDrawCellEventHandler(this.ScaleFlexGridEx_OwnerDrawCell);
            // 
            // TrendAxisScaleConfigDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.scaleFlexGridEx);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TrendAxisScaleConfigDialog";
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TrendAxisScaleConfigDialog_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.scaleFlexGridEx)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        private Button okButton;
        private Button cancelButton;
        private FlexGridEx scaleFlexGridEx;

        private const int NumberColumn = 0;
        private const int IsShowColumn = 1;
        private const int PositionColumn = 2;
        private const int KindColumn = 3;
        private const int MaxValueColumn = 4;
        private const int MinValueColumn = 5;
        private const int UnitColumn = 6;
        private const int DivisionNumberColumn = 7;
        private const int BackColorColumn = 8;
        private const int ScaleColorColumn = 9;
        private const int ForeColorColumn = 10;
        private const int FontColumn = 11;

        private const int HeaderRow = 0;

        private TrendAxisScaleConfig _trendAxisScaleConfig;
    }
}
