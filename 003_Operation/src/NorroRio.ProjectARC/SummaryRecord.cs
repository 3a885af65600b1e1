using System;

namespace NorroRio.ProjectARC
{
    /// <summary>
    /// サマリーの 1 件の記録です。
    /// </summary>
    public class SummaryRecord
    {
        /// <summary>
        /// 記録を識別する ID を取得します。
        /// </summary>
        public Guid ID { get; private set; }

        /// <summary>
        /// イベントの種別を取得します。
        /// </summary>
        public EventType EventType { get; private set; }

        /// <summary>
        /// 記録した日時を取得します。
        /// </summary>
        public DateTime Time { get; private set; }

        /// <summary>
        /// イベントの分類を取得します。
        /// </summary>
        public Classification Classification { get; private set; }

        /// <summary>
        /// グループ名を取得します。
        /// </summary>
        public string GroupName { get; private set; }

        /// <summary>
        /// 内容を取得します。
        /// </summary>
        public string Content { get; private set; }

        /// <summary>
        /// ユーザが入力したコメントを取得します。
        /// </summary>
        public string Comment { get; internal set; }

        /// <summary>
        /// <see cref="SummaryRecord"/>の新しいインスタンスを初期化します。
        /// </summary>
        public SummaryRecord(EventType eventType, DateTime time, Classification classification, string groupName, string content)
        {
            this.ID = Guid.NewGuid();
            this.EventType = eventType;
            this.Time = time;
            this.Classification = classification;
            this.GroupName = groupName;
            this.Content = content;
            this.Comment = string.Empty;
        }
    }
}
