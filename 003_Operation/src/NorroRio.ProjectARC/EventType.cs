using System.ComponentModel;
using System.Drawing;
using NorroRio.ProjectARC.Operation.Properties;

namespace NorroRio.ProjectARC
{
    /// <summary>
    /// サマリーに記録するイベントの種別を表します。
    /// </summary>
    public enum EventType
    {
        /// <summary>
        /// 情報
        /// </summary>
        Information,

        /// <summary>
        /// 警告
        /// </summary>
        Warning,

        /// <summary>
        /// エラー
        /// </summary>
        Error,

        /// <summary>
        /// 成功（<see cref="Information"/>と同じ）
        /// </summary>
        Successful = Information,

        /// <summary>
        /// 成功（<see cref="Information"/>と同じ）
        /// </summary>
        Success = Information,

        /// <summary>
        /// 正常（<see cref="Information"/>と同じ）
        /// </summary>
        Normal = Information,

        /// <summary>
        /// イベント（<see cref="Information"/>と同じ）
        /// </summary>
        Event = Information,

        /// <summary>
        /// 終了（<see cref="Information"/>と同じ）
        /// </summary>
        Exit = Information,

        /// <summary>
        /// 解除（<see cref="Information"/>と同じ）
        /// </summary>
        RELEASE = Information,

        /// <summary>
        /// 通知（<see cref="Information"/>と同じ）
        /// </summary>
        通知_Info = Information,

        /// <summary>
        /// 発生（<see cref="Warning"/>と同じ）
        /// </summary>
        OCCUR = Warning,

        /// <summary>
        /// 警告（<see cref="Warning"/>と同じ）
        /// </summary>
        警告_Warning = Warning,
    }

    /// <summary>
    /// <see cref="EventType"/>の機能を拡張するメソッドのクラスです。
    /// </summary>
    public static class EventTypeExtentions
    {
        /// <summary>
        /// 指定した<see cref="EventType"/>を人間に分かりやすい名称として取得します。
        /// </summary>
        public static string GetDisplayName(this EventType eventType)
        {
            switch (eventType)
            {
                case EventType.Information:
                    return "情報";
                case EventType.Warning:
                    return "警告";
                case EventType.Error:
                    return "エラー";
                default:
                    throw new InvalidEnumArgumentException("eventType", (int)eventType, eventType.GetType());
            }
        }

        /// <summary>
        /// 指定した<see cref="EventType"/>を表すイメージを取得します。
        /// </summary>
        public static Image GetImage(this EventType eventType)
        {
            switch (eventType)
            {
                case EventType.Information:
                    return Resources.Information;
                case EventType.Warning:
                    return Resources.Warning;
                case EventType.Error:
                    return Resources.Error;
                default:
                    throw new InvalidEnumArgumentException("eventType", (int)eventType, eventType.GetType());
            }
        }
    }
}
