namespace NorroRio.ProjectARC.Analyzer
{
    partial class TrendViewForm
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TrendViewForm));
            NorroRio.ProjectARC.Controls.TrendGraph.AxisScale axisScale1 = new NorroRio.ProjectARC.Controls.TrendGraph.AxisScale();
            NorroRio.ProjectARC.Controls.TrendGraph.AxisScale axisScale2 = new NorroRio.ProjectARC.Controls.TrendGraph.AxisScale();
            NorroRio.ProjectARC.Controls.TrendGraph.AxisScale axisScale3 = new NorroRio.ProjectARC.Controls.TrendGraph.AxisScale();
            NorroRio.ProjectARC.Controls.TrendGraph.AxisScale axisScale4 = new NorroRio.ProjectARC.Controls.TrendGraph.AxisScale();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.trendGraph = new NorroRio.ProjectARC.Controls.TrendGraph.TrendGraph();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.openToolButton = new System.Windows.Forms.ToolStripButton();
            this.saveToolButton = new System.Windows.Forms.ToolStripButton();
            this.saveAsToolButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.fileConfigToolButton = new System.Windows.Forms.ToolStripButton();
            this.seriesConfigToolButton = new System.Windows.Forms.ToolStripButton();
            this.axisConfigToolButton = new System.Windows.Forms.ToolStripButton();
            this.areaConfigToolButton = new System.Windows.Forms.ToolStripButton();
            this.legendConfigToolButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.listViewToolButton = new System.Windows.Forms.ToolStripButton();
            this.messageInputToolButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.dayReportToolButton = new System.Windows.Forms.ToolStripButton();
            this.monthReportToolButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.trendPrintToolButton = new System.Windows.Forms.ToolStripButton();
            this.spanTrendPrintToolButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.allAreaToolButton = new System.Windows.Forms.ToolStripButton();
            this.areaToolButton = new System.Windows.Forms.ToolStripButton();
            this.abCursorAreaToolButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.messageTextToolButton = new System.Windows.Forms.ToolStripButton();
            this.makerTextToolButton = new System.Windows.Forms.ToolStripButton();
            this.scriptsToolButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.detailGridToolButton = new System.Windows.Forms.ToolStripButton();
            this.standardGridToolButton = new System.Windows.Forms.ToolStripButton();
            this.noneGridToolButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.scrollBackToolButton = new System.Windows.Forms.ToolStripButton();
            this.scrollForwardToolButton = new System.Windows.Forms.ToolStripButton();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.trendGraph);
            // 
            // trendGraph
            // 
            resources.ApplyResources(this.trendGraph, "trendGraph");
            axisScale1.Name = "Axis1";
            axisScale2.Name = "Axis2";
            axisScale3.Name = "Axis3";
            axisScale4.Name = "Axis4";
            this.trendGraph.AxisScales.Add(axisScale1);
            this.trendGraph.AxisScales.Add(axisScale2);
            this.trendGraph.AxisScales.Add(axisScale3);
            this.trendGraph.AxisScales.Add(axisScale4);
            this.trendGraph.Name = "trendGraph";
            this.trendGraph.ScrollLargeChange = 10;
            this.trendGraph.ScrollPosition = 0;
            // 
            // toolStrip1
            // 
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openToolButton,
            this.saveToolButton,
            this.saveAsToolButton,
            this.toolStripSeparator1,
            this.fileConfigToolButton,
            this.seriesConfigToolButton,
            this.axisConfigToolButton,
            this.areaConfigToolButton,
            this.legendConfigToolButton,
            this.toolStripSeparator2,
            this.listViewToolButton,
            this.messageInputToolButton,
            this.toolStripSeparator3,
            this.dayReportToolButton,
            this.monthReportToolButton,
            this.toolStripSeparator4,
            this.trendPrintToolButton,
            this.spanTrendPrintToolButton,
            this.toolStripSeparator5,
            this.allAreaToolButton,
            this.areaToolButton,
            this.abCursorAreaToolButton,
            this.toolStripSeparator6,
            this.messageTextToolButton,
            this.makerTextToolButton,
            this.scriptsToolButton,
            this.toolStripSeparator7,
            this.detailGridToolButton,
            this.standardGridToolButton,
            this.noneGridToolButton,
            this.toolStripSeparator8,
            this.scrollBackToolButton,
            this.scrollForwardToolButton});
            this.toolStrip1.Name = "toolStrip1";
            // 
            // openToolButton
            // 
            resources.ApplyResources(this.openToolButton, "openToolButton");
            this.openToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.openToolButton.Image = global::NorroRio.ProjectARC.Analyzer.Properties.Resources.NewFile;
            this.openToolButton.Name = "openToolButton";
            this.openToolButton.Click += new System.EventHandler(this.OpenToolButton_Click);
            // 
            // saveToolButton
            // 
            resources.ApplyResources(this.saveToolButton, "saveToolButton");
            this.saveToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.saveToolButton.Image = global::NorroRio.ProjectARC.Analyzer.Properties.Resources.Save;
            this.saveToolButton.Name = "saveToolButton";
            this.saveToolButton.Click += new System.EventHandler(this.SaveToolButton_Click);
            // 
            // saveAsToolButton
            // 
            resources.ApplyResources(this.saveAsToolButton, "saveAsToolButton");
            this.saveAsToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.saveAsToolButton.Image = global::NorroRio.ProjectARC.Analyzer.Properties.Resources.NewSave;
            this.saveAsToolButton.Name = "saveAsToolButton";
            this.saveAsToolButton.Click += new System.EventHandler(this.SaveAsToolButton_Click);
            // 
            // toolStripSeparator1
            // 
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // fileConfigToolButton
            // 
            resources.ApplyResources(this.fileConfigToolButton, "fileConfigToolButton");
            this.fileConfigToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.fileConfigToolButton.Image = global::NorroRio.ProjectARC.Analyzer.Properties.Resources.AnalyzeFileConfig;
            this.fileConfigToolButton.Name = "fileConfigToolButton";
            this.fileConfigToolButton.Click += new System.EventHandler(this.FileConfigToolButton_Click);
            // 
            // seriesConfigToolButton
            // 
            resources.ApplyResources(this.seriesConfigToolButton, "seriesConfigToolButton");
            this.seriesConfigToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.seriesConfigToolButton.Image = global::NorroRio.ProjectARC.Analyzer.Properties.Resources.SeriesConfig;
            this.seriesConfigToolButton.Name = "seriesConfigToolButton";
            this.seriesConfigToolButton.Click += new System.EventHandler(this.SeriesConfigToolButton_Click);
            // 
            // axisConfigToolButton
            // 
            resources.ApplyResources(this.axisConfigToolButton, "axisConfigToolButton");
            this.axisConfigToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.axisConfigToolButton.Image = global::NorroRio.ProjectARC.Analyzer.Properties.Resources.ScaleConfig;
            this.axisConfigToolButton.Name = "axisConfigToolButton";
            this.axisConfigToolButton.Click += new System.EventHandler(this.AxisConfigToolButton_Click);
            // 
            // areaConfigToolButton
            // 
            resources.ApplyResources(this.areaConfigToolButton, "areaConfigToolButton");
            this.areaConfigToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.areaConfigToolButton.Image = global::NorroRio.ProjectARC.Analyzer.Properties.Resources.TrendAreaConfig;
            this.areaConfigToolButton.Name = "areaConfigToolButton";
            this.areaConfigToolButton.Click += new System.EventHandler(this.AreaConfigToolButton_Click);
            // 
            // legendConfigToolButton
            // 
            resources.ApplyResources(this.legendConfigToolButton, "legendConfigToolButton");
            this.legendConfigToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.legendConfigToolButton.Image = global::NorroRio.ProjectARC.Analyzer.Properties.Resources.LegendConfig;
            this.legendConfigToolButton.Name = "legendConfigToolButton";
            this.legendConfigToolButton.Click += new System.EventHandler(this.LegendConfigToolButton_Click);
            // 
            // toolStripSeparator2
            // 
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            // 
            // listViewToolButton
            // 
            resources.ApplyResources(this.listViewToolButton, "listViewToolButton");
            this.listViewToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.listViewToolButton.Image = global::NorroRio.ProjectARC.Analyzer.Properties.Resources.DataView;
            this.listViewToolButton.Name = "listViewToolButton";
            this.listViewToolButton.Click += new System.EventHandler(this.ListViewToolButton_Click);
            // 
            // messageInputToolButton
            // 
            resources.ApplyResources(this.messageInputToolButton, "messageInputToolButton");
            this.messageInputToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.messageInputToolButton.Image = global::NorroRio.ProjectARC.Analyzer.Properties.Resources.MessageInput;
            this.messageInputToolButton.Name = "messageInputToolButton";
            this.messageInputToolButton.Click += new System.EventHandler(this.MessageInputToolButton_Click);
            // 
            // toolStripSeparator3
            // 
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            // 
            // dayReportToolButton
            // 
            resources.ApplyResources(this.dayReportToolButton, "dayReportToolButton");
            this.dayReportToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.dayReportToolButton.Image = global::NorroRio.ProjectARC.Analyzer.Properties.Resources.DayReport;
            this.dayReportToolButton.Name = "dayReportToolButton";
            this.dayReportToolButton.Click += new System.EventHandler(this.DayReportToolButton_Click);
            // 
            // monthReportToolButton
            // 
            resources.ApplyResources(this.monthReportToolButton, "monthReportToolButton");
            this.monthReportToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.monthReportToolButton.Image = global::NorroRio.ProjectARC.Analyzer.Properties.Resources.MonthReport;
            this.monthReportToolButton.Name = "monthReportToolButton";
            this.monthReportToolButton.Click += new System.EventHandler(this.MonthReportToolButton_Click);
            // 
            // toolStripSeparator4
            // 
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            // 
            // trendPrintToolButton
            // 
            resources.ApplyResources(this.trendPrintToolButton, "trendPrintToolButton");
            this.trendPrintToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.trendPrintToolButton.Image = global::NorroRio.ProjectARC.Analyzer.Properties.Resources.TrendPrint;
            this.trendPrintToolButton.Name = "trendPrintToolButton";
            this.trendPrintToolButton.Click += new System.EventHandler(this.TrendPrintToolButton_Click);
            // 
            // spanTrendPrintToolButton
            // 
            resources.ApplyResources(this.spanTrendPrintToolButton, "spanTrendPrintToolButton");
            this.spanTrendPrintToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.spanTrendPrintToolButton.Image = global::NorroRio.ProjectARC.Analyzer.Properties.Resources.SpanTrendPrint;
            this.spanTrendPrintToolButton.Name = "spanTrendPrintToolButton";
            this.spanTrendPrintToolButton.Click += new System.EventHandler(this.SpanTrendPrintToolButton_Click);
            // 
            // toolStripSeparator5
            // 
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            // 
            // allAreaToolButton
            // 
            resources.ApplyResources(this.allAreaToolButton, "allAreaToolButton");
            this.allAreaToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.allAreaToolButton.Image = global::NorroRio.ProjectARC.Analyzer.Properties.Resources.AllArea;
            this.allAreaToolButton.Name = "allAreaToolButton";
            this.allAreaToolButton.Click += new System.EventHandler(this.AllAreaToolButton_Click);
            // 
            // areaToolButton
            // 
            resources.ApplyResources(this.areaToolButton, "areaToolButton");
            this.areaToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.areaToolButton.Image = global::NorroRio.ProjectARC.Analyzer.Properties.Resources.Area;
            this.areaToolButton.Name = "areaToolButton";
            this.areaToolButton.Click += new System.EventHandler(this.AreaToolButton_Click);
            // 
            // abCursorAreaToolButton
            // 
            resources.ApplyResources(this.abCursorAreaToolButton, "abCursorAreaToolButton");
            this.abCursorAreaToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.abCursorAreaToolButton.Image = global::NorroRio.ProjectARC.Analyzer.Properties.Resources.ABCursorArea;
            this.abCursorAreaToolButton.Name = "abCursorAreaToolButton";
            this.abCursorAreaToolButton.Click += new System.EventHandler(this.ABCursorAreaToolButton_Click);
            // 
            // toolStripSeparator6
            // 
            resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            // 
            // messageTextToolButton
            // 
            resources.ApplyResources(this.messageTextToolButton, "messageTextToolButton");
            this.messageTextToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.messageTextToolButton.Image = global::NorroRio.ProjectARC.Analyzer.Properties.Resources.MessageText;
            this.messageTextToolButton.Name = "messageTextToolButton";
            this.messageTextToolButton.Click += new System.EventHandler(this.MessageTextToolButton_Click);
            // 
            // makerTextToolButton
            // 
            resources.ApplyResources(this.makerTextToolButton, "makerTextToolButton");
            this.makerTextToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.makerTextToolButton.Image = global::NorroRio.ProjectARC.Analyzer.Properties.Resources.MakerText;
            this.makerTextToolButton.Name = "makerTextToolButton";
            this.makerTextToolButton.Click += new System.EventHandler(this.MakerTextToolButton_Click);
            // 
            // scriptsToolButton
            // 
            resources.ApplyResources(this.scriptsToolButton, "scriptsToolButton");
            this.scriptsToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.scriptsToolButton.Image = global::NorroRio.ProjectARC.Analyzer.Properties.Resources.Scripts;
            this.scriptsToolButton.Name = "scriptsToolButton";
            this.scriptsToolButton.Click += new System.EventHandler(this.ScriptsToolButton_Click);
            // 
            // toolStripSeparator7
            // 
            resources.ApplyResources(this.toolStripSeparator7, "toolStripSeparator7");
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            // 
            // detailGridToolButton
            // 
            resources.ApplyResources(this.detailGridToolButton, "detailGridToolButton");
            this.detailGridToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.detailGridToolButton.Image = global::NorroRio.ProjectARC.Analyzer.Properties.Resources.DetailGrid;
            this.detailGridToolButton.Name = "detailGridToolButton";
            this.detailGridToolButton.Click += new System.EventHandler(this.DetailGridToolButton_Click);
            // 
            // standardGridToolButton
            // 
            resources.ApplyResources(this.standardGridToolButton, "standardGridToolButton");
            this.standardGridToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.standardGridToolButton.Image = global::NorroRio.ProjectARC.Analyzer.Properties.Resources.StandardGrid;
            this.standardGridToolButton.Name = "standardGridToolButton";
            this.standardGridToolButton.Click += new System.EventHandler(this.StandardGridToolButton_Click);
            // 
            // noneGridToolButton
            // 
            resources.ApplyResources(this.noneGridToolButton, "noneGridToolButton");
            this.noneGridToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.noneGridToolButton.Image = global::NorroRio.ProjectARC.Analyzer.Properties.Resources.NoneGrid;
            this.noneGridToolButton.Name = "noneGridToolButton";
            this.noneGridToolButton.Click += new System.EventHandler(this.NoneGridToolButton_Click);
            // 
            // toolStripSeparator8
            // 
            resources.ApplyResources(this.toolStripSeparator8, "toolStripSeparator8");
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            // 
            // scrollBackToolButton
            // 
            resources.ApplyResources(this.scrollBackToolButton, "scrollBackToolButton");
            this.scrollBackToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.scrollBackToolButton.Image = global::NorroRio.ProjectARC.Analyzer.Properties.Resources.Left;
            this.scrollBackToolButton.Name = "scrollBackToolButton";
            this.scrollBackToolButton.Click += new System.EventHandler(this.ScrollBackToolButton_Click);
            // 
            // scrollForwardToolButton
            // 
            resources.ApplyResources(this.scrollForwardToolButton, "scrollForwardToolButton");
            this.scrollForwardToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.scrollForwardToolButton.Image = global::NorroRio.ProjectARC.Analyzer.Properties.Resources.Right;
            this.scrollForwardToolButton.Name = "scrollForwardToolButton";
            this.scrollForwardToolButton.Click += new System.EventHandler(this.ScrollForwardToolButton_Click);
            // 
            // TrendViewForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.toolStrip1);
            this.Name = "TrendViewForm";
            this.splitContainer1.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.SplitContainer splitContainer1;
        private NorroRio.ProjectARC.Controls.TrendGraph.TrendGraph trendGraph;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton openToolButton;
        private System.Windows.Forms.ToolStripButton saveToolButton;
        private System.Windows.Forms.ToolStripButton saveAsToolButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton fileConfigToolButton;
        private System.Windows.Forms.ToolStripButton seriesConfigToolButton;
        private System.Windows.Forms.ToolStripButton axisConfigToolButton;
        private System.Windows.Forms.ToolStripButton areaConfigToolButton;
        private System.Windows.Forms.ToolStripButton legendConfigToolButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton listViewToolButton;
        private System.Windows.Forms.ToolStripButton messageInputToolButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton dayReportToolButton;
        private System.Windows.Forms.ToolStripButton monthReportToolButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton trendPrintToolButton;
        private System.Windows.Forms.ToolStripButton spanTrendPrintToolButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripButton allAreaToolButton;
        private System.Windows.Forms.ToolStripButton areaToolButton;
        private System.Windows.Forms.ToolStripButton abCursorAreaToolButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripButton messageTextToolButton;
        private System.Windows.Forms.ToolStripButton makerTextToolButton;
        private System.Windows.Forms.ToolStripButton scriptsToolButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripButton detailGridToolButton;
        private System.Windows.Forms.ToolStripButton standardGridToolButton;
        private System.Windows.Forms.ToolStripButton noneGridToolButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripButton scrollBackToolButton;
        private System.Windows.Forms.ToolStripButton scrollForwardToolButton;
    }
}
