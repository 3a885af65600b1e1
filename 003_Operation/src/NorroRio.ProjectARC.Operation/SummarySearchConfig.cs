/*
 * Holds the summary search conditions so they survive reopening the search screen: records from
 * StartTimeValue onward, optionally filtered by Keyword.
 */
using System;

namespace NorroRio.ProjectARC.Operation
{
    /// <summary>
    /// サマリーの検索条件を表します。検索画面を開き直しても条件を引き継ぎます。
    /// </summary>
    public class SummarySearchConfig
    {
        /// <summary>
        /// この日時以降の記録を検索します。
        /// </summary>
        public DateTime StartTimeValue { get; set; }

        /// <summary>
        /// グループ名、内容、コメントに含まれる文字列を取得または設定します。空の場合は条件にしません。
        /// </summary>
        public string Keyword { get; set; }

        /// <summary>
        /// <see cref="SummarySearchConfig"/>の新しいインスタンスを初期化します。
        /// </summary>
        public SummarySearchConfig()
        {
            // DateTime.Today is midnight of the current local day, so a fresh search covers
            // today's records.
            this.StartTimeValue = DateTime.Today;
            this.Keyword = string.Empty;
        }
    }
}
