using System;
using System.Windows.Forms;
using NorroRio.ProjectARC.Controls.TrendGraph;

namespace NorroRio.ProjectARC.Analyzer
{
    /// <summary>
    /// 解析トレンド画面です。
    /// ここにあるのは一覧表示 (<see cref="ListViewDialog"/>) が親画面に求めるメンバーだけです
    /// (カーソル・表示範囲の日時、指定日時へのスクロール)。画面の残り (系列の表示、ツールバー、各設定) は別に作ります。
    /// </summary>
    public partial class TrendViewForm : Form
    {
        /// <summary>
        /// トレンドグラフを表します。
        /// </summary>
        private readonly TrendGraph trendGraph;

        /// <summary>
        /// 解析情報を表します。
        /// </summary>
        private readonly ZipAnalyzeInfo _zipAnalyzeInfo;

        /// <summary>
        /// 指定された解析情報を表示する画面を初期化します。
        /// </summary>
        public TrendViewForm(ZipAnalyzeInfo zipAnalyzeInfo)
        {
            _zipAnalyzeInfo = zipAnalyzeInfo;
            trendGraph = new TrendGraph { Dock = DockStyle.Fill, Name = "trendGraph" };
            Controls.Add(trendGraph);
            Text = zipAnalyzeInfo.AnalyzeFileConfig.FileName;
        }

        /// <summary>
        /// カーソルAの日時を取得します (非表示のときは null)。
        /// </summary>
        public DateTime? CursorATime
        {
            get { return trendGraph.Cursors.CursorA.Time; }
        }

        /// <summary>
        /// カーソルBの日時を取得します (非表示のときは null)。
        /// </summary>
        public DateTime? CursorBTime
        {
            get { return trendGraph.Cursors.CursorB.Time; }
        }

        /// <summary>
        /// 表示している期間の開始日時を取得します。
        /// </summary>
        public DateTime? ViewStartTime
        {
            get { return trendGraph.GetView().Start; }
        }

        /// <summary>
        /// 表示している期間の終了日時を取得します。
        /// </summary>
        public DateTime? ViewEndTime
        {
            get { return trendGraph.GetView().End; }
        }

        /// <summary>
        /// 指定された日時が表示期間の中央に来るようにスクロールします。
        /// </summary>
        public void ScrollToCenter(DateTime time)
        {
            var view = trendGraph.GetView();
            var start = time - TimeSpan.FromTicks(view.Visible.Ticks / 2);
            trendGraph.ScrollPosition = (int)Math.Max(0, Math.Min(view.MaxPosition, (start - view.RangeStart).Ticks / view.Step));
        }

        /// <summary>
        /// 一覧表示のカーソル表示を消します。この画面はまだ一覧表示のカーソルを描かないので、消すものはありません。
        /// </summary>
        public void DeleteListViewCursor()
        {
        }
    }
}
