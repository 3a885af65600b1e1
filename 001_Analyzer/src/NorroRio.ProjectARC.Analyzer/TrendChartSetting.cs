/*
 * Holds the display settings for one trend series: visibility, scale index, marker and line style,
 * color and size, and four alarm levels that each have a priority, marker style, color and width.
 * Each Color property is excluded from XML and mirrored by a string property under the same
 * element name, so XmlSerializer stores colors as text through the Color TypeConverter. The
 * numbered constructor picks default colors by cycling through six preset colors by data number.
 * The parameterless constructor delegates with 1, which gives XmlSerializer the public
 * parameterless constructor it needs.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Xml.Serialization;
using NorroRio.ProjectARC.Controls.TrendGraph;
using System.ComponentModel.Design;
using NorroRio.ProjectARC.Analyzer.Properties;

namespace NorroRio.ProjectARC.Analyzer
{
    /// <summary>
    /// トレンド画像簡易表示設定データ
    /// </summary>
    public class TrendSeriesConfigRecord
    {
        /// <summary>
        /// データ番号
        /// </summary>
        public int DataNumber { get; set; }

        /// <summary>
        /// データ名
        /// </summary>
        public string DataName { get; set; }

        /// <summary>
        /// 表示／非表示
        /// </summary>
        public bool Visible { get; set; }

        /// <summary>
        /// 表示倍率
        /// </summary>
        public int AxisScaleIndex { get; set; }

        /// <summary>
        /// データの表示方法
        /// </summary>
        public MarkerStyle DotStyle { get; set; }
        /// <summary>
        /// データマーカーの色
        /// </summary>
        [XmlIgnore()]
        public Color DotColor { get; set; }
        /// <summary>
        /// データマーカーの色 
        /// </summary>
        [XmlElement("DotColor")]
        [EditorBrowsable(EditorBrowsableState.Never)]        
        public string DotColorText
        {
            // The converter is looked up from the value's runtime type, which is always Color
            // here; ColorConverter gives a known color's name such as "Red", and otherwise its
            // components, such as "255, 0, 0".
            get
            {
                TypeConverter converter = TypeDescriptor.GetConverter(DotColor.GetType());
                return converter.ConvertToString(DotColor);
            }
            set
            {
                // Parses with the same converter the getter uses, so text written on save reads
                // back to the same color on load; the current value is read only for its type.
                TypeConverter converter = TypeDescriptor.GetConverter(DotColor.GetType());
                DotColor = (Color)converter.ConvertFromString(value);
            }
        }

        /// <summary>
        /// データマーカの太さ
        /// </summary>
        public MarkerSizeType DotSize { get; set; }

        /// <summary>
        /// データラインの表示方法
        /// </summary>
        public SeriesStyle LineStyle { get; set; }
        /// <summary>
        /// データライン色
        /// </summary>
        [XmlIgnore()]
        public Color LineColor { get; set; }
        /// <summary>
        /// データライン色
        /// </summary>
        [XmlElement("LineColor")]
        [EditorBrowsable(EditorBrowsableState.Never)]        
        public string LineColorText
        {
            // Same Color-to-text conversion as DotColorText, applied to the line color.
            get
            {
                TypeConverter converter = TypeDescriptor.GetConverter(LineColor.GetType());
                return converter.ConvertToString(LineColor);
            }
            set
            {
                // Parses the saved line color text back through the same converter.
                TypeConverter converter = TypeDescriptor.GetConverter(LineColor.GetType());
                LineColor = (Color)converter.ConvertFromString(value);
            }
        }
        /// <summary>
        /// データラインの太さ
        /// </summary>
        public SeriesThickness LineWidth { get; set; }

        /// <summary>
        /// TrendPriorityLevel1の優先レベル
        /// </summary>
        public PriorityLevel Alarm1PriorityLevel { get; set; }

        /// <summary>
        /// TrendPriorityLevel1表示時のデータマーカーの強調表示
        /// </summary>
        public MarkerStyle Alarm1Style { get; set; }
        /// <summary>
        /// TrendPriorityLevel1表示時のデータマーカーの色
        /// </summary>
        [XmlIgnore()]
        public Color Alarm1Color { get; set; }
        /// <summary>
        /// TrendPriorityLevel1表示時のデータマーカーの色
        /// </summary>
        [XmlElement("Alarm1Color")]
        [EditorBrowsable(EditorBrowsableState.Never)]        
        public string Alarm1ColorText
        {
            // Same conversion for the first alarm level's marker color.
            get
            {
                TypeConverter converter = TypeDescriptor.GetConverter(Alarm1Color.GetType());
                return converter.ConvertToString(Alarm1Color);
            }
            set
            {
                TypeConverter converter = TypeDescriptor.GetConverter(Alarm1Color.GetType());
                Alarm1Color = (Color)converter.ConvertFromString(value);
            }
        }
        /// <summary>
        /// TrendPriorityLevel1表示時のデータマーカーの太さ 
        /// </summary>
        public MarkerSizeType Alarm1Width { get; set; }

        /// <summary>
        /// TrendPriorityLevel2の優先レベル
        /// </summary>
        public PriorityLevel Alarm2PriorityLevel { get; set; }

        /// <summary>
        /// TrendPriorityLevel2表示時のデータマーカーの強調表示
        /// </summary>
        public MarkerStyle Alarm2Style { get; set; }
        /// <summary>
        /// TrendPriorityLevel2表示時のデータマーカーの色
        /// </summary>
        [XmlIgnore()]
        public Color Alarm2Color             { get; set; }
        /// <summary>
        /// TrendPriorityLevel2表示時のデータマーカーの色
        /// </summary>
        [XmlElement("Alarm2Color")]
        [EditorBrowsable(EditorBrowsableState.Never)]        
        public string Alarm2ColorText
        {
            // Same conversion for the second alarm level's marker color.
            get
            {
                TypeConverter converter = TypeDescriptor.GetConverter(Alarm2Color.GetType());
                return converter.ConvertToString(Alarm2Color);
            }
            set
            {
                TypeConverter converter = TypeDescriptor.GetConverter(Alarm2Color.GetType());
                Alarm2Color = (Color)converter.ConvertFromString(value);
            }
        }
        /// <summary>
        /// TrendPriorityLevel2表示時のデータマーカーの太さ 
        /// </summary>
        public MarkerSizeType Alarm2Width { get; set; }

        /// <summary>
        /// TrendPriorityLevel3の優先レベル
        /// </summary>
        public PriorityLevel Alarm3PriorityLevel { get; set; }

        /// <summary>
        /// TrendPriorityLevel3表示時のデータマーカーの強調表示
        /// </summary>
        public MarkerStyle Alarm3Style { get; set; }
        /// <summary>
        /// TrendPriorityLevel3表示時のデータマーカーの色
        /// </summary>
        [XmlIgnore()]
        public Color Alarm3Color             { get; set; }
        /// <summary>
        /// TrendPriorityLevel3表示時のデータマーカーの色
        /// </summary>
        [XmlElement("Alarm3Color")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string Alarm3ColorText
        {
            // Same conversion for the third alarm level's marker color.
            get
            {
                TypeConverter converter = TypeDescriptor.GetConverter(Alarm3Color.GetType());
                return converter.ConvertToString(Alarm3Color);
            }
            set
            {
                TypeConverter converter = TypeDescriptor.GetConverter(Alarm3Color.GetType());
                Alarm3Color = (Color)converter.ConvertFromString(value);
            }
        }
        /// <summary>
        /// TrendPriorityLevel3表示時のデータマーカーの太さ 
        /// </summary>
        public MarkerSizeType Alarm3Width { get; set; }

        /// <summary>
        /// TrendPriorityLevel4の優先レベル
        /// </summary>
        public PriorityLevel Alarm4PriorityLevel { get; set; }

        /// <summary>
        /// TrendPriorityLevel4表示時のデータマーカーの強調表示
        /// </summary>
        public MarkerStyle Alarm4Style { get; set; }
        /// <summary>
        /// TrendPriorityLevel4表示時のデータマーカーの色
        /// </summary>
        [XmlIgnore()]
        public Color Alarm4Color { get; set; }
        /// <summary>
        /// TrendPriorityLevel4表示時のデータマーカーの色
        /// </summary>
        [XmlElement("Alarm4Color")]
        [EditorBrowsable(EditorBrowsableState.Never)]        
        public string Alarm4ColorText
        {
            // Same conversion for the fourth alarm level's marker color.
            get
            {
                TypeConverter converter = TypeDescriptor.GetConverter(Alarm4Color.GetType());
                return converter.ConvertToString(Alarm4Color);
            }
            set
            {
                TypeConverter converter = TypeDescriptor.GetConverter(Alarm4Color.GetType());
                Alarm4Color = (Color)converter.ConvertFromString(value);
            }
        }
        /// <summary>
        /// TrendPriorityLevel4表示時のデータマーカーの太さ 
        /// </summary>
        public MarkerSizeType Alarm4Width { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public TrendSeriesConfigRecord()
            : this(1)
        {
            // The body is empty because every default comes from the chained constructor with data
            // number 1, which therefore gets the first preset color.
            return;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="dataNumber">データ番号</param>
        public TrendSeriesConfigRecord(int dataNumber)
        {
            // The index is (dataNumber - 1) modulo 6, so numbers 1 and 7 share the first color and
            // 8 gets the second; dataNumber must be at least 1, because C# gives a negative
            // remainder for 0 or less and the index would fall outside the array.
            Color color = _defaultColors[(dataNumber - 1) % _defaultColors.Length];

            DataNumber = dataNumber;

            // Only series 1 to 50 start out visible; series 51 and later start hidden.
            Visible = dataNumber <= 50;
            AxisScaleIndex = 0;

            DotStyle = MarkerStyle.Nothing;
            // The marker and the line share one color by default, so both parts of a series match.
            DotColor = color;
            DotSize = MarkerSizeType.Narrow1;

            LineStyle = SeriesStyle.Line;
            LineColor = color;
            LineWidth = SeriesThickness.Thickness2;

            // Priorities run in reverse of the alarm numbers: Alarm1 gets PriorityLevel4, and so
            // on down to Alarm4, which gets PriorityLevel1.
            Alarm1PriorityLevel = PriorityLevel.PriorityLevel4;
            Alarm1Style = MarkerStyle.Nothing;
            // Every alarm level starts out red, with no marker style and the narrowest marker
            // size.
            Alarm1Color = Color.Red;
            Alarm1Width = MarkerSizeType.Narrow1;

            Alarm2PriorityLevel = PriorityLevel.PriorityLevel3;
            Alarm2Style = MarkerStyle.Nothing;
            Alarm2Color = Color.Red;
            Alarm2Width = MarkerSizeType.Narrow1;

            Alarm3PriorityLevel = PriorityLevel.PriorityLevel2;
            Alarm3Style = MarkerStyle.Nothing;
            Alarm3Color = Color.Red;
            Alarm3Width = MarkerSizeType.Narrow1;

            Alarm4PriorityLevel = PriorityLevel.PriorityLevel1;
            Alarm4Style = MarkerStyle.Nothing;
            Alarm4Color = Color.Red;
            Alarm4Width = MarkerSizeType.Narrow1;
        }

        /// <summary>
        /// 既定色
        /// </summary>
        protected static readonly Color[] _defaultColors = new Color[]
        {
            Color.FromArgb(255,0,0),
            Color.FromArgb(0,0,0),
            Color.FromArgb(0,0,255),
            Color.FromArgb(0,255,0),
            Color.FromArgb(128,64,0),
            Color.FromArgb(128,0,255)
        };
    }
}
