using System.Drawing;
using System.Xml.Serialization;
using System.Drawing.Drawing2D;

namespace NorroRio.ProjectARC.Recorder
{
    /// <summary>
    /// デバイスデータ リスト表示画面設定情報を提供します。
    /// </summary>
    public class DataListConfig
    {
        /// <summary>
        /// 表示データ名配置方向（縦/横）
        /// </summary>
        public ViewPositionType ViewPosition { get; set; }

        /// <summary>
        /// データ番号表示
        /// </summary>
        public bool DataNumberView { get; set; }

        /// <summary>
        /// 凡例線
        /// </summary>
        public bool LegendView { get; set; }

        /// <summary>
        /// データ名
        /// </summary>
        public bool DataNameView { get; set; }

        /// <summary>
        /// データ
        /// </summary>
        public bool DataValueView { get; set; }

        /// <summary>
        /// 単位
        /// </summary>
        public bool UnitView { get; set; }

        /// <summary>
        /// 軸目盛ボード
        /// </summary>
        public bool ScaleBoardView { get; set; }

        /// <summary>
        /// トレンド状態表示
        /// </summary>
        public bool AlarmStatusView { get; set; }

        /// <summary>
        /// 文字色
        /// </summary>
        public Color FontColor { get; set; }

        /// <summary>
        /// バックグラウンド色
        /// </summary>
        public Color BackgroundColor { get; set; }

        /// <summary>
        /// フォント
        /// </summary>
        public Font DataFont { get; set; }
    }
}
