/*
 * Stores how the trend legend is laid out and drawn, and makes it XML-serializable. XmlSerializer
 * cannot write Color and Font directly, so they are ignored and exposed instead through string
 * properties that convert with the type's TypeConverter. Deserialization first runs the
 * constructor, so elements absent from the XML keep the defaults set there.
 */
using System.Drawing;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Drawing.Drawing2D;

namespace NorroRio.ProjectARC.Recorder
{
    /// <summary>
    /// トレンド画面凡例設定定義情報を提供します。
    /// </summary>
    public class TrendLegendConfig
    {
        /// <summary>
        /// 表示データ名配置方向（縦/横）
        /// </summary>
        public ViewPositionType Direction { get; set; }

        /// <summary>
        /// データ番号表示
        /// </summary>
        public bool ShowDataNumber { get; set; }

        /// <summary>
        /// 凡例線
        /// </summary>
        public bool ShowLegendLine { get; set; }

        /// <summary>
        /// データ名
        /// </summary>
        public bool ShowDataName { get; set; }

        /// <summary>
        /// データ
        /// </summary>
        public bool ShowData { get; set; }

        /// <summary>
        /// 単位
        /// </summary>
        public bool ShowUnit { get; set; }

        /// <summary>
        /// 軸目盛ボード
        /// </summary>
        public bool ShowAxisScaleIndex { get; set; }

        /// <summary>
        /// トレンド状態表示
        /// </summary>
        public bool ShowAlarmStatus { get; set; }

        /// <summary>
        /// バックグラウンド色
        /// </summary>
        [XmlIgnore]
        public Color BackColor { get; set; }

        /// <summary>
        /// 文字色
        /// </summary>
        [XmlIgnore]
        public Color ForeColor { get; set; }

        /// <summary>
        /// フォント
        /// </summary>
        [XmlIgnore]
        public Font Font { get; set; }

        // シリアライズ/デシリアライズ用
        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlElement("BackColor")]
        public string BackColorText
        {
            get
            {
                // The converter is found from the current value's type; Color is a struct, so this
                // works even before any value is assigned. Known colours come out as their name,
                // for example White.
                var converter = TypeDescriptor.GetConverter(BackColor.GetType());
                return converter.ConvertToString(BackColor);
            }
            set
            {
                var converter = TypeDescriptor.GetConverter(BackColor.GetType());
                // Throws if the text is not a form ColorConverter can read, leaving the current
                // colour unchanged.
                BackColor = (Color)converter.ConvertFromString(value);
            }
        }

        // シリアライズ/デシリアライズ用
        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlElement("ForeColor")]
        public string ForeColorText
        {
            get
            {
                var converter = TypeDescriptor.GetConverter(ForeColor.GetType());
                return converter.ConvertToString(ForeColor);
            }
            set
            {
                var converter = TypeDescriptor.GetConverter(ForeColor.GetType());
                ForeColor = (Color)converter.ConvertFromString(value);
            }
        }

        // シリアライズ/デシリアライズ用
        [XmlElement("Font")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string FontText
        {
            get
            {
                // Font is a reference type, so this relies on Font not being null, and the
                // constructor supplies a default. The text holds the family name and point size.
                var converter = TypeDescriptor.GetConverter(Font.GetType());
                return converter.ConvertToString(Font);
            }
            set
            {
                var converter = TypeDescriptor.GetConverter(Font.GetType());
                // Replaces the Font object rather than changing the current one.
                Font = (Font)converter.ConvertFromString(value);
            }
        }

        /// <summary>
        /// インスタンスを作成します
        /// </summary>
        public TrendLegendConfig()
        {
            // Defaults place the legend on the right and show every item except the axis scale
            // index.
            Direction = ViewPositionType.Right;
            ShowDataNumber = true;
            ShowLegendLine = true;
            ShowDataName = true;
            ShowData = true;
            ShowUnit = true;
            ShowAxisScaleIndex = false;
            ShowAlarmStatus = true;
            BackColor = Color.White;
            ForeColor = Color.Black;
            // The default is 9 point in the shared default family, so FontText has a value to
            // convert.
            Font = new Font(Definition.DefaultFontFamily, 9f);
        }
    }
}
