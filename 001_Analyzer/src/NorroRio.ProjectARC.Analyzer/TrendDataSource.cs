/*
 * Holds the display settings of a trend graph area, such as layout, comparison span, colors, font
 * and cursor styles, in a form XmlSerializer can store. Each Color and Font property is excluded
 * with XmlIgnore and paired with a string property that carries its value under the same element
 * name, converting through the TypeConverter of the value's type. The string properties are hidden
 * from editor completion. The default constructor sets every property, so the deserializer starts
 * from a complete object before the string setters overwrite values.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.Serialization;
using NorroRio.ProjectARC.Controls.TrendGraph;

namespace NorroRio.ProjectARC.Analyzer
{
    public class TrendAreaConfig
    {
        /// <summary>
        /// グラフの配置方向を取得、または設定します。
        /// </summary>
        public Orientation Orientation { get; set; }

        /// <summary>
        /// 比較表示を行うかどうかを取得、または設定します。
        /// </summary>
        public bool ShowCompare { get; set; }

        /// <summary>
        /// 比較を行う期間を取得、または設定します。
        /// </summary>
        public int CompareSpan { get; set; }

        public CompareSpanUnitType CompareSpanUnit { get; set; }

        /// <summary>
        /// 背景色を取得、または設定します。
        /// </summary>
        [XmlIgnore]
        public System.Drawing.Color BackColor { get; set; }

        /// <summary>
        /// Round-trips BackColor as text through the Color converter: a named color such as White
        /// is written as its name, and reading parses the text back into a Color. Text that the
        /// converter cannot parse makes it throw, which stops deserialization.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlElement("BackColor")]
        public string BackColorText
        {
            get
            {
                var cvt = System.ComponentModel.TypeDescriptor.GetConverter(BackColor.GetType());
                return cvt.ConvertToString(BackColor);
            }
            set
            {
                var cvt = System.ComponentModel.TypeDescriptor.GetConverter(BackColor.GetType());
                BackColor = (System.Drawing.Color)cvt.ConvertFromString(value);
            }
        }

        /// <summary>
        /// ルール線の色を取得、または設定します。
        /// </summary>
        [XmlIgnore]
        public System.Drawing.Color RuleColor { get; set; }

        /// <summary>
        /// The same text round-trip as BackColorText, for RuleColor under the RuleColor element.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlElement("RuleColor")]
        public string RuleColorText
        {
            get
            {
                var cvt = System.ComponentModel.TypeDescriptor.GetConverter(RuleColor.GetType());
                return cvt.ConvertToString(RuleColor);
            }
            set
            {
                var cvt = System.ComponentModel.TypeDescriptor.GetConverter(RuleColor.GetType());
                RuleColor = (System.Drawing.Color)cvt.ConvertFromString(value);
            }
        }

        /// <summary>
        /// 時間軸の文字色を取得、または設定します。
        /// </summary>
        [XmlIgnore]
        public System.Drawing.Color AxisTimeForeColor { get; set; }

        /// <summary>
        /// The same text round-trip, for the time axis text color under the AxisTimeForeColor
        /// element.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlElement("AxisTimeForeColor")]
        public string AxisTimeForeColorText
        {
            get
            {
                var cvt = System.ComponentModel.TypeDescriptor.GetConverter(AxisTimeForeColor.GetType());
                return cvt.ConvertToString(AxisTimeForeColor);
            }
            set
            {
                var cvt = System.ComponentModel.TypeDescriptor.GetConverter(AxisTimeForeColor.GetType());
                AxisTimeForeColor = (System.Drawing.Color)cvt.ConvertFromString(value);
            }
        }

        /// <summary>
        /// ルール表示の間隔を取得、または設定します。
        /// </summary>
        public NorroRio.ProjectARC.Controls.TrendGraph.RuleInterval RuleInterval { get; set; }

        public int AxisScaleIndex { get; set; }

        /// <summary>
        /// 文字のフォントを取得、または設定します。
        /// </summary>
        [XmlIgnore]
        public System.Drawing.Font Font { get; set; }

        /// <summary>
        /// The converter is looked up from the current Font's type, so the getter and the setter
        /// both need Font to be non-null; the 9-point font set by the default constructor meets
        /// this before the deserializer assigns the text.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlElement("Font")]
        public string FontText
        {
            get
            {
                var cvt = System.ComponentModel.TypeDescriptor.GetConverter(this.Font.GetType());
                return cvt.ConvertToString(this.Font);
            }
            set
            {
                var cvt = System.ComponentModel.TypeDescriptor.GetConverter(this.Font.GetType());
                this.Font = (System.Drawing.Font)cvt.ConvertFromString(value);
            }
        }

        /// <summary>
        /// ＡカーソルのThicknessを取得、または設定します。
        /// </summary>
        public SeriesThickness CursorASize { get; set; }

        /// <summary>
        /// Ａカーソルの色を取得、または設定します。
        /// </summary>
        [XmlIgnore]
        public System.Drawing.Color CursorAColor { get; set; }

        /// <summary>
        /// The same text round-trip, for the A cursor color.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlElement("CursorAColor")]
        public string CursorAColorText
        {
            get
            {
                var cvt = System.ComponentModel.TypeDescriptor.GetConverter(CursorAColor.GetType());
                return cvt.ConvertToString(CursorAColor);
            }
            set
            {
                var cvt = System.ComponentModel.TypeDescriptor.GetConverter(CursorAColor.GetType());
                CursorAColor = (System.Drawing.Color)cvt.ConvertFromString(value);
            }
        }

        /// <summary>
        /// ＢカーソルのThicknessを取得、または設定します。
        /// </summary>
        public SeriesThickness CursorBSize { get; set; }

        /// <summary>
        /// Ｂカーソルの色を取得、または設定します。
        /// </summary>
        [XmlIgnore]
        public System.Drawing.Color CursorBColor { get; set; }

        /// <summary>
        /// The same text round-trip, for the B cursor color.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlElement("CursorBColor")]
        public string CursorBColorText
        {
            get
            {
                var cvt = System.ComponentModel.TypeDescriptor.GetConverter(CursorBColor.GetType());
                return cvt.ConvertToString(CursorBColor);
            }
            set
            {
                var cvt = System.ComponentModel.TypeDescriptor.GetConverter(CursorBColor.GetType());
                CursorBColor = (System.Drawing.Color)cvt.ConvertFromString(value);
            }
        }

        /// <summary>
        /// カーソルのThicknessを取得、または設定します。
        /// </summary>
        public SeriesThickness CursorSize { get; set; }

        /// <summary>
        /// カーソルの色を取得、または設定します。
        /// </summary>
        [XmlIgnore]
        public System.Drawing.Color CursorColor { get; set; }

        /// <summary>
        /// The same text round-trip, for the general cursor color.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlElement("CursorColor")]
        public string CursorColorText
        {
            get
            {
                var cvt = System.ComponentModel.TypeDescriptor.GetConverter(CursorColor.GetType());
                return cvt.ConvertToString(CursorColor);
            }
            set
            {
                var cvt = System.ComponentModel.TypeDescriptor.GetConverter(CursorColor.GetType());
                CursorColor = (System.Drawing.Color)cvt.ConvertFromString(value);
            }
        }

        /// <summary>
        /// XmlSerializer needs this parameterless constructor. Its defaults are a horizontal
        /// layout, comparison off with a span of 1 week, a white background, gray rule lines at the
        /// Dot interval, black time axis text, scale index 0, a 9-point font in the default family,
        /// and thin cursors in blue for A, green for B and red for the general cursor.
        /// </summary>
        public TrendAreaConfig()
            : this(Orientation.Horizontal, false, 1, CompareSpanUnitType.Week, System.Drawing.Color.White, System.Drawing.Color.Gray, System.Drawing.Color.Black, NorroRio.ProjectARC.Controls.TrendGraph.RuleInterval.Dot, 0, new System.Drawing.Font(Definition.DefaultFontFamily, 9F), SeriesThickness.Thin, System.Drawing.Color.Blue, SeriesThickness.Thin, System.Drawing.Color.Green, SeriesThickness.Thin, System.Drawing.Color.Red)
        {
        }
        /// <summary>
        /// Assigns each argument as given with no validation; the font passed should be non-null,
        /// since FontText reads its type whenever the object is serialized.
        /// </summary>
        public TrendAreaConfig(Orientation orientation, bool showCompare, int compareSpan, CompareSpanUnitType compareSpanUnit, System.Drawing.Color backColor, System.Drawing.Color ruleColor, System.Drawing.Color axisTimeForeColor, NorroRio.ProjectARC.Controls.TrendGraph.RuleInterval ruleInterval, int axisScaleIndex, System.Drawing.Font font, SeriesThickness cursorASize, System.Drawing.Color cursorAColor, SeriesThickness cursorBSize, System.Drawing.Color cursorBColor, SeriesThickness cursorSize, System.Drawing.Color cursorColor)
        {
            this.Orientation = orientation;
            this.ShowCompare = showCompare;
            this.CompareSpan = compareSpan;
            this.CompareSpanUnit = compareSpanUnit;
            this.BackColor = backColor;
            this.RuleColor = ruleColor;
            this.AxisTimeForeColor = axisTimeForeColor;
            this.RuleInterval = ruleInterval;
            this.AxisScaleIndex = axisScaleIndex;
            this.Font = font;
            this.CursorASize = cursorASize;
            this.CursorAColor = cursorAColor;
            this.CursorBSize = cursorBSize;
            this.CursorBColor = cursorBColor;
            this.CursorSize = cursorSize;
            this.CursorColor = cursorColor;
        }
    }
}
