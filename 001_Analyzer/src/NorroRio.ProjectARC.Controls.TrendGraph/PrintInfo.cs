/*
 * Holds the title, font, period and paging settings for printing a trend. The constructor fills in
 * defaults, and every property can be changed freely afterwards without any validation.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace NorroRio.ProjectARC.Controls.TrendGraph
{
    /// <summary>
    /// トレンド印刷の設定を表します。
    /// </summary>
    public class PrintInfo
    {
        /// <summary>
        /// 新しいインスタンスを生成します。
        /// </summary>
        public PrintInfo()
        {
            // By default the period runs from today's midnight to the next midnight, uses the
            // displayed span, prints one hour per page and places major ticks every 10 minutes.
            // DateTime.Today is read when the object is constructed, so these defaults do not move
            // forward later.
            this.Title = string.Empty;
            this.Font = Control.DefaultFont;
            this.Span = PrintSpan.Display;
            this.StartTime = DateTime.Today;
            this.EndTime = DateTime.Today.AddDays(1.0);
            this.SpanOfPage = TimeSpan.FromHours(1.0);
            this.MajorInterval = TimeSpan.FromMinutes(10.0);
        }

        /// <summary>
        /// 表題を取得または設定します。
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// 表題のフォントを取得または設定します。
        /// </summary>
        public Font Font { get; set; }

        /// <summary>
        /// 印刷する期間の決め方を取得または設定します。
        /// </summary>
        public PrintSpan Span { get; set; }

        /// <summary>
        /// 印刷する期間の開始日時を取得または設定します（<see cref="PrintSpan.Custom"/>）。
        /// </summary>
        public DateTime StartTime { get; set; }

        /// <summary>
        /// 印刷する期間の終了日時を取得または設定します（<see cref="PrintSpan.Custom"/>）。
        /// </summary>
        public DateTime EndTime { get; set; }

        /// <summary>
        /// 1ページに印刷する期間を取得または設定します。
        /// </summary>
        public TimeSpan SpanOfPage { get; set; }

        /// <summary>
        /// 時間軸の大目盛りの間隔を取得または設定します。
        /// </summary>
        public TimeSpan MajorInterval { get; set; }
    }
}
