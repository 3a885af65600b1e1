/*
 * Holds scale settings for four trend axes as separate properties, so XmlSerializer writes them as
 * Axis1 to Axis4. The Axis array is excluded from XML and is built fresh on each read. The indexer
 * goes through that array, so indices 0 to 3 map to Axis1 to Axis4 and any other index throws
 * IndexOutOfRangeException.
 */
using System.Xml.Serialization;

namespace NorroRio.ProjectARC.Analyzer
{
    /// <summary>
    /// トレンドのスケール設定クラス。
    /// </summary>
    public class TrendAxisScaleConfig
    {
        /// <summary>
        /// 指定した軸情報を取得する。
        /// </summary>
        public TrendAxisScaleRecord this[int index] { get { return Axis[index]; } }

        /// <summary>
        /// トレンド軸のスケール設定一覧。
        /// </summary>
        [XmlIgnore()]
        public TrendAxisScaleRecord[] Axis { get { return new[] { Axis1, Axis2, Axis3, Axis4 }; } }

        /// <summary>
        /// 軸情報
        /// </summary>
        public TrendAxisScaleRecord Axis1 { get; set; }

        /// <summary>
        /// 軸情報
        /// </summary>
        public TrendAxisScaleRecord Axis2 { get; set; }

        /// <summary>
        /// 軸情報
        /// </summary>
        public TrendAxisScaleRecord Axis3 { get; set; }

        /// <summary>
        /// 軸情報
        /// </summary>
        public TrendAxisScaleRecord Axis4 { get; set; }

        #region Construtor

        /// <summary>
        /// インスタンスを初期化する。
        /// </summary>
        public TrendAxisScaleConfig()
        {
            // Each record gets its zero-based axis index, which matches its position in Axis.
            this.Axis1 = new TrendAxisScaleRecord(0);
            this.Axis2 = new TrendAxisScaleRecord(1);
            this.Axis3 = new TrendAxisScaleRecord(2);
            this.Axis4 = new TrendAxisScaleRecord(3);
        }

        #endregion
    }
}
