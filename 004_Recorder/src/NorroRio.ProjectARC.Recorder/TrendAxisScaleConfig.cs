/*
 * Holds the scale settings of four trend axes as separately serialized properties and also offers
 * them by zero-based index. The constructor gives each axis a record numbered 0 to 3.
 */
using System.Xml.Serialization;
using System.Drawing.Drawing2D;

namespace NorroRio.ProjectARC.Recorder
{
    /// <summary>
    /// トレンド画面軸スケール設定情報を提供します。
    /// </summary>
    public class TrendAxisScaleConfig
    {
        #region axis properties
        /// <summary>
        /// 指定したインデックスの軸スケールを取得します。
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public TrendAxisScaleRecord this[int index]
        {
            // Index must be 0 to 3; other values throw IndexOutOfRangeException from the array.
            get { return Axis[index]; }
        }

        /// <summary>
        /// 4軸分を格納した配列
        /// </summary>
        [XmlIgnore]
        public TrendAxisScaleRecord[] Axis
        {
            // A new array is built on every read, so assigning into it does not replace Axis1 to
            // Axis4, though the records themselves are shared. XmlIgnore keeps this array out of
            // the XML.
            get { return new TrendAxisScaleRecord[] { Axis1, Axis2, Axis3, Axis4 }; }
        }

        /// <summary>
        /// 軸1スケール
        /// </summary>
        public TrendAxisScaleRecord Axis1 { get; set; }

        /// <summary>
        /// 軸2スケール
        /// </summary>
        public TrendAxisScaleRecord Axis2 { get; set; }

        /// <summary>
        /// 軸3スケール
        /// </summary>
        public TrendAxisScaleRecord Axis3 { get; set; }

        /// <summary>
        /// 軸4スケール
        /// </summary>
        public TrendAxisScaleRecord Axis4 { get; set; }
        #endregion

        /// <summary>
        /// インスタンスを作成します
        /// </summary>
        public TrendAxisScaleConfig()
        {
            this.Axis1 = new TrendAxisScaleRecord(0);
            this.Axis2 = new TrendAxisScaleRecord(1);
            this.Axis3 = new TrendAxisScaleRecord(2);
            this.Axis4 = new TrendAxisScaleRecord(3);
        }
    }
}
