/*
 * Holds display settings for one group's data table: which columns are shown, the table font, and
 * the fore and back colors for odd rows, even rows and alarm rows. The Font and Color properties
 * are excluded from XML serialization. Instead, they are stored through matching string properties
 * that convert with the value's TypeConverter, under the same element names. XmlSerializer builds
 * the object with the parameterless constructor, so any property missing from a file keeps the
 * constructor's defaults.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel.Design;
using System.Xml.Serialization;
using System.ComponentModel;

namespace NorroRio.ProjectARC
{
    /// <summary>
    /// パラメータ設定
    /// </summary>
    public class DataViewConfig
    {
        #region Public Properties
        /// <summary>
        /// データ番号の表示
        /// </summary>
        public bool IsDataNumberView { get; set; }

        /// <summary>
        /// 名称の表示
        /// </summary>
        public bool IsDataNameView { get; set; }

        /// <summary>
        /// アラーム1状態の表示
        /// </summary>
        public bool IsAlarm1StatusView { get; set; }

        /// <summary>
        /// アラーム2状態の表示
        /// </summary>
        public bool IsAlarm2StatusView { get; set; }

        /// <summary>
        /// アラーム3状態の表示
        /// </summary>
        public bool IsAlarm3StatusView { get; set; }

        /// <summary>
        /// アラーム4状態の表示
        /// </summary>
        public bool IsAlarm4StatusView { get; set; }

        /// <summary>
        /// 現在値の表示
        /// </summary>
        public bool IsDataValueView { get; set; }

        /// <summary>
        /// 単位の表示
        /// </summary>
        public bool IsUnitView { get; set; }
        #endregion Public Properties

        #region Xml Properties
        /// <summary>
        /// 表のフォント
        /// </summary>
        [XmlIgnore]
        public Font FontStyle { get; set; }

        /// <summary>
        /// 奇数行の文字の色
        /// </summary>
        [XmlIgnore]
        public Color UnevenLineForeColor { get; set; }

        /// <summary>
        /// 奇数行の背景色
        /// </summary>
        [XmlIgnore]
        public Color UnevenLineBackColor { get; set; }

        /// <summary>
        /// 偶数行の文字の色
        /// </summary>
        [XmlIgnore]
        public Color EvenLineForeColor { get; set; }

        /// <summary>
        /// 偶数行の背景色
        /// </summary>
        [XmlIgnore]
        public Color EvenLineBackColor { get; set; }

        /// <summary>
        /// アラーム時の文字の色
        /// </summary>
        [XmlIgnore]
        public Color AlarmForeColor { get; set; }

        /// <summary>
        /// アラーム時の背景色
        /// </summary>
        [XmlIgnore]
        public Color AlarmBackColor { get; set; }
        #endregion Xml Properties

        #region Xml
        /// <summary>
        /// Xmlシリアル化用フォントスタイルのテキスト
        /// </summary>
        [XmlElement("FontStyle")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string FontStyleText
        {
            get
            {
                // The converter is looked up from the current value's runtime type, so FontStyle
                // must not be null when this is read.
                var converter = TypeDescriptor.GetConverter(FontStyle.GetType());
                return converter.ConvertToString(FontStyle);
            }
            set
            {
                var converter = TypeDescriptor.GetConverter(FontStyle.GetType());
                // The converter is looked up from the existing font, which is why the constructor
                // must set FontStyle before XML assigns this property. Text the converter cannot
                // parse throws out of this setter.
                FontStyle = (Font)converter.ConvertFromString(value);
            }
        }

        /// <summary>
        /// Xmlシリアル化用奇数行の文字の色のテキスト
        /// </summary>
        [XmlElement("UnevenLineForeColor")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string UnevenLineForeColorText
        {
            get
            {
                // Color is a struct, so GetType cannot fail here. A named color such as
                // Color.Black is written as its name.
                var converter = TypeDescriptor.GetConverter(UnevenLineForeColor.GetType());
                return converter.ConvertToString(UnevenLineForeColor);
            }
            set
            {
                var converter = TypeDescriptor.GetConverter(UnevenLineForeColor.GetType());
                // The result is cast back to Color. Unparseable text throws from
                // ConvertFromString, and the current color is left unchanged.
                UnevenLineForeColor = (Color)converter.ConvertFromString(value);
            }
        }

        /// <summary>
        /// Xmlシリアル化用奇数行の背景色のテキスト
        /// </summary>
        [XmlElement("UnevenLineBackColor")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string UnevenLineBackColorText
        {
            get
            {
                // This uses the same conversion as the odd-row text color, applied to the odd-row
                // background.
                var converter = TypeDescriptor.GetConverter(UnevenLineBackColor.GetType());
                return converter.ConvertToString(UnevenLineBackColor);
            }
            set
            {
                var converter = TypeDescriptor.GetConverter(UnevenLineBackColor.GetType());
                UnevenLineBackColor = (Color)converter.ConvertFromString(value);
            }
        }

        /// <summary>
        /// Xmlシリアル化用偶数行の文字の色のテキスト
        /// </summary>
        [XmlElement("EvenLineForeColor")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string EvenLineForeColorText
        {
            get
            {
                // Even-row colors are stored separately from odd-row colors, so alternating rows
                // can differ. Both default to the same black on white.
                var converter = TypeDescriptor.GetConverter(EvenLineForeColor.GetType());
                return converter.ConvertToString(EvenLineForeColor);
            }
            set
            {
                var converter = TypeDescriptor.GetConverter(EvenLineForeColor.GetType());
                EvenLineForeColor = (Color)converter.ConvertFromString(value);
            }
        }

        /// <summary>
        /// Xmlシリアル化用偶数行の背景色のテキスト
        /// </summary>
        [XmlElement("EvenLineBackColor")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string EvenLineBackColorText
        {
            get
            {
                var converter = TypeDescriptor.GetConverter(EvenLineBackColor.GetType());
                return converter.ConvertToString(EvenLineBackColor);
            }
            set
            {
                var converter = TypeDescriptor.GetConverter(EvenLineBackColor.GetType());
                EvenLineBackColor = (Color)converter.ConvertFromString(value);
            }
        }
        /// <summary>
        /// Xmlシリアル化用アラーム時の文字の色のテキスト
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlElement("AlarmForeColor")]
        public string AlarmForeColorText
        {
            get
            {
                // Alarm colors are stored with the same converter round trip as the row colors.
                var converter = TypeDescriptor.GetConverter(AlarmForeColor.GetType());
                return converter.ConvertToString(AlarmForeColor);
            }
            set
            {
                var converter = TypeDescriptor.GetConverter(AlarmForeColor.GetType());
                AlarmForeColor = (Color)converter.ConvertFromString(value);
            }
        }

        /// <summary>
        /// Xmlシリアル化用アラーム時の背景色のテキスト
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlElement("AlarmBackColor")]
        public string AlarmBackColorText
        {
            get
            {
                var converter = TypeDescriptor.GetConverter(AlarmBackColor.GetType());
                return converter.ConvertToString(AlarmBackColor);
            }
            set
            {
                var converter = TypeDescriptor.GetConverter(AlarmBackColor.GetType());
                // Like every color setter here, this replaces the whole Color value parsed from
                // the element text.
                AlarmBackColor = (Color)converter.ConvertFromString(value);
            }
        }
        #endregion Xml

        #region Constructors

        public DataViewConfig()
        {
            // All eight column flags start true, so a new configuration, or one with missing
            // elements, shows every column.
            IsDataNumberView = true;
            IsDataNameView = true;
            IsAlarm1StatusView = true;
            IsAlarm2StatusView = true;
            IsAlarm3StatusView = true;
            IsAlarm4StatusView = true;
            IsDataValueView = true;
            IsUnitView = true;

            // The size 9 is in points, the unit these Font constructors use by default.
            FontStyle = new Font(Definition.DefaultFontFamily, 9);
            UnevenLineForeColor = Color.Black;
            UnevenLineBackColor = Color.White;
            EvenLineForeColor = Color.Black;
            EvenLineBackColor = Color.White;
            // Alarm rows differ from normal rows only in their red text; the background stays
            // white.
            AlarmForeColor = Color.Red;
            AlarmBackColor = Color.White;
        }
        #endregion Constructors
    }
}
