/*
 * Holds the messages, marker texts and script images attached to a trend graph as three separate
 * lists.
 */
using System.Collections.Generic;

using NorroRio.ProjectARC.Controls.TrendGraph;

namespace NorroRio.ProjectARC.Analyzer
{
    /// <summary>
    /// データや画像を保持するクラスです。
    /// </summary>
    public class TrendAttachedInfo
    {
        public List<MessageInfo> MessageList { get; set; }
        public List<MessageInfo> MarkerTextList { get; set; }
        public List<ScriptMetaData> ScriptImageList { get; set; }

        /// <summary>
        /// All three lists start empty rather than null, so callers can add items right after
        /// construction.
        /// </summary>
        public TrendAttachedInfo()
        {
            this.MessageList = new List<MessageInfo>();
            this.MarkerTextList = new List<MessageInfo>();
            this.ScriptImageList = new List<ScriptMetaData>();
        }
    }
}
