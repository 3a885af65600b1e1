using System;

namespace NorroRio.ProjectARC
{
    /// <summary>
    /// サマリーに記録が追加されたときのイベントデータです。
    /// </summary>
    public class SummaryEventArgs : EventArgs
    {
        /// <summary>
        /// 追加された記録を取得します。
        /// </summary>
        public SummaryRecord Record { get; private set; }

        /// <summary>
        /// <see cref="SummaryEventArgs"/>の新しいインスタンスを初期化します。
        /// </summary>
        public SummaryEventArgs(SummaryRecord record)
        {
            this.Record = record;
        }
    }
}
