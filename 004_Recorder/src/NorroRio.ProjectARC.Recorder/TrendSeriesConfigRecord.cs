/*
 * Holds the display settings of one trend-graph series (data number, visibility, axis scale index,
 * marker and line style, colors and sizes) in a form XmlSerializer can write. The two Color
 * properties are excluded from XML and carried instead by string properties under the element
 * names DotColor and LineColor, which convert through Color's TypeConverter. Every new record,
 * including one from the parameterless constructor that uses data number 1, starts from defaults
 * derived from its data number.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
using System.Xml.Serialization;

using NorroRio.ProjectARC.Controls.TrendGraph;

namespace NorroRio.ProjectARC.Recorder
{
    public class TrendSeriesConfigRecord
    {
        /// <summary>
        ///   データ番号（ペン番号）を取得、設定する
        /// </summary>
        public int DataNumber { get; set; }

        /// <summary>
        ///   表示するか
        /// </summary>
        public bool Visible { get; set; }

        /// <summary>
        ///   目盛吹き出し
        /// </summary>
        public int AxisScaleIndex { get; set; }

        /// <summary>
        ///   点形状
        /// </summary>
        public NorroRio.ProjectARC.Controls.TrendGraph.MarkerStyle DotStyle { get; set; }

        /// <summary>
        ///   点の色を取得、設定する
        /// </summary>
        [XmlIgnore]
        public Color DotColor { get; set; }

        /// <summary>
        ///   点の大きさを取得、設定する
        /// </summary>
        public MarkerSizeType DotSize { get; set; }

        /// <summary>
        ///   線形状
        /// </summary>
        public NorroRio.ProjectARC.Controls.TrendGraph.SeriesStyle LineStyle { get; set; }

        /// <summary>
        ///   線の色を取得、設定する
        /// </summary>
        [XmlIgnore]
        public Color LineColor { get; set; }

        /// <summary>
        ///   線の太さを取得、設定する
        /// </summary>
        public SeriesThickness LineWidth { get; set; }

        /// <summary>
        ///   点の色を文字列で表したプロパティです。XML で利用します。
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlElement("DotColor")]
        public string DotColorText
        {
            // Parses the element text into DotColor with the converter registered for Color; the
            // lookup uses the property's type rather than its current value, so any stored color
            // yields the same converter.
            set
            {
                System.ComponentModel.TypeConverter conv = System.ComponentModel.TypeDescriptor.GetConverter(this.DotColor.GetType());
                this.DotColor = (Color)conv.ConvertFromString(value);
            }
            // Writes DotColor with the same converter, so saved text reads back through one
            // format.
            get
            {
                System.ComponentModel.TypeConverter conv = System.ComponentModel.TypeDescriptor.GetConverter(this.DotColor.GetType());
                return conv.ConvertToString(this.DotColor);
            }
        }

        /// <summary>
        ///   線の色を文字列で表したプロパティです。XML で利用します。
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlElement("LineColor")]
        public string LineColorText
        {
            // Same conversion as DotColorText, applied to LineColor.
            set
            {
                System.ComponentModel.TypeConverter conv = System.ComponentModel.TypeDescriptor.GetConverter(this.LineColor.GetType());
                this.LineColor = (Color)conv.ConvertFromString(value);
            }
            get
            {
                System.ComponentModel.TypeConverter conv = System.ComponentModel.TypeDescriptor.GetConverter(this.LineColor.GetType());
                return conv.ConvertToString(this.LineColor);
            }
        }

        /// <summary>
        ///   コンストラクタ
        /// </summary>
        public TrendSeriesConfigRecord()
            : this(1)
        {
        }

        /// <summary>
        ///   コンストラクタ
        /// </summary>
        public TrendSeriesConfigRecord(int dataNumber)
        {
            // 設定の初期値を生成してからデータ番号を元に各種設定を行う。

            Color lineColor = _defaultColors[(dataNumber - 1) % _defaultColors.Length];

            // The shared color above cycles through the six defaults: data number 1 takes entry 0,
            // 6 takes entry 5 and 7 wraps to entry 0; a data number below 1 gives a negative index
            // and the array access throws.
            this.DataNumber = dataNumber;
            // Only data numbers up to 50 start visible: 50 is shown, 51 starts hidden.
            this.Visible = (dataNumber <= 50);
            this.AxisScaleIndex = 0;
            this.DotStyle = MarkerStyle.Dot;
            // Dot and line begin with the same color, but each is a separate Color value, so
            // changing one later leaves the other alone.
            this.DotColor = lineColor;
            this.DotSize = MarkerSizeType.Middle;
            this.LineStyle = SeriesStyle.Line;
            this.LineColor = lineColor;
            this.LineWidth = SeriesThickness.Thin;
        }

        /// <summary>
        ///   既定の線・点の色のリスト
        /// </summary>
        protected static readonly Color[] _defaultColors = new Color[]
        {
            Color.FromArgb( 0xff, 0x00, 0x00 ),
            Color.FromArgb( 0x00, 0x00, 0x00 ),
            Color.FromArgb( 0x00, 0x00, 0xff ),
            Color.FromArgb( 0x00, 0xff, 0x00 ),
            Color.FromArgb( 0x80, 0x40, 0x00 ),
            Color.FromArgb( 0x80, 0x00, 0xff )
        };
    }
}
