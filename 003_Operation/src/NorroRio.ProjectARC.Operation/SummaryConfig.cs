/*
 * Holds display settings for a summary view in a form XmlSerializer can read and write: a sample
 * buffer size, foreground and background colors for information, warning and error lines, and a
 * font. The Color and Font values are excluded from XML. Instead they round-trip through string
 * properties that use the same element names, and each string property converts with the
 * TypeConverter for its value's type. The parameterless constructor supplies defaults, and a
 * deserialized file then overwrites them through those string setters.
 */
using NorroRio.ProjectARC.Operation.Properties;
using System.Drawing;
using System.ComponentModel;
using System.Xml.Serialization;

namespace NorroRio.ProjectARC.Operation
{
    /// <summary>
    /// 요약 정보 모델에 대한 XML 참조정보입니다.
    /// </summary>
    public class SummaryConfig
    {
        /// <summary>
        /// 최대샘플수를 가져오거나 설정합니다.
        /// </summary>
        public int BufferSampleCount { get; set; }

        /// <summary>
        /// System.Drawing 네임스페이스에 정의된 Color 구조체를 가져오거나 설정합니다.
        /// </summary>
        [XmlIgnore]
        public Color InformationLineForeColor { get; set; }

        /// <summary>
        /// 색상 텍스트 가져오거나 설정합니다.
        /// </summary>
        [XmlElement("InformationLineForeColor"), EditorBrowsable(EditorBrowsableState.Never)]
        public string InformationLineForeColorText
        {
            get 
            {
                // ColorConverter writes a color built with FromArgb as its components in the
                // current culture, for example 0, 0, 255 where the list separator is a comma.
                TypeConverter convert = TypeDescriptor.GetConverter(this.InformationLineForeColor.GetType());
                return convert.ConvertToString(this.InformationLineForeColor);
            }
            set 
            {
                // The converter is looked up from the current value's type, so reading text back
                // uses the same converter and the same current-culture format as the getter.
                TypeConverter convert = TypeDescriptor.GetConverter(this.InformationLineForeColor.GetType());
                // Text the converter cannot parse throws here, which makes deserialization of the
                // whole file fail.
                this.InformationLineForeColor = (Color)convert.ConvertFromString(value); 
            }
        }

        /// <summary>
        /// System.Drawing 네임스페이스에 정의된 Color 구조체를 가져오거나 설정합니다.
        /// </summary>
        [XmlIgnore]
        public Color InformationLineBackColor { get; set; }

        /// <summary>
        /// 색상 텍스트 가져오거나 설정합니다.
        /// </summary>
        [XmlElement("InformationLineBackColor"), EditorBrowsable(EditorBrowsableState.Never)]
        public string InformationLineBackColorText
        {
            get 
            {
                TypeConverter convert = TypeDescriptor.GetConverter(this.InformationLineBackColor.GetType());
                // Same conversion as the information foreground, applied to the information
                // background color.
                return convert.ConvertToString(this.InformationLineBackColor);
            }
            set 
            {
                TypeConverter convert = TypeDescriptor.GetConverter(this.InformationLineBackColor.GetType());
                this.InformationLineBackColor = (Color)convert.ConvertFromString(value); 
            }
        }

        /// <summary>
        /// System.Drawing 네임스페이스에 정의된 Color 구조체를 가져오거나 설정합니다.
        /// </summary>
        [XmlIgnore]
        public Color WarningLineForeColor { get; set; }

        /// <summary>
        /// 색상 텍스트 가져오거나 설정합니다.
        /// </summary>
        [XmlElement("WarningLineForeColor"), EditorBrowsable(EditorBrowsableState.Never)]
        public string WarningLineForeColorText
        {
            get 
            {
                TypeConverter convert = TypeDescriptor.GetConverter(this.WarningLineForeColor.GetType());
                // Same conversion, applied to the warning foreground color.
                return convert.ConvertToString(this.WarningLineForeColor);
            }
            set 
            {
                TypeConverter convert = TypeDescriptor.GetConverter(this.WarningLineForeColor.GetType());
                this.WarningLineForeColor = (Color)convert.ConvertFromString(value); 
            }
        }

        /// <summary>
        /// System.Drawing 네임스페이스에 정의된 Color 구조체를 가져오거나 설정합니다.
        /// </summary>
        [XmlIgnore]
        public Color WarningLineBackColor { get; set; }

        /// <summary>
        /// 색상 텍스트 가져오거나 설정합니다.
        /// </summary>
        [XmlElement("WarningLineBackColor"), EditorBrowsable(EditorBrowsableState.Never)]
        public string WarningLineBackColorText
        {
            get 
            {
                TypeConverter convert = TypeDescriptor.GetConverter(this.WarningLineBackColor.GetType());
                // Same conversion, applied to the warning background color.
                return convert.ConvertToString(this.WarningLineBackColor);
            }
            set 
            {
                TypeConverter convert = TypeDescriptor.GetConverter(this.WarningLineBackColor.GetType());
                this.WarningLineBackColor = (Color)convert.ConvertFromString(value); 
            }
        }

        /// <summary>
        /// System.Drawing 네임스페이스에 정의된 Color 구조체를 가져오거나 설정합니다.
        /// </summary>
        [XmlIgnore]
        public Color ErrorLineForeColor { get; set; }

        /// <summary>
        /// 색상 텍스트 가져오거나 설정합니다.
        /// </summary>
        [XmlElement("ErrorLineForeColor"), EditorBrowsable(EditorBrowsableState.Never)]
        public string ErrorLineForeColorText
        {
            get 
            {
                TypeConverter convert = TypeDescriptor.GetConverter(this.ErrorLineForeColor.GetType());
                // Same conversion, applied to the error foreground color.
                return convert.ConvertToString(this.ErrorLineForeColor);
            }
            set 
            {
                TypeConverter convert = TypeDescriptor.GetConverter(this.ErrorLineForeColor.GetType());
                this.ErrorLineForeColor = (Color)convert.ConvertFromString(value); 
            }
        }

        /// <summary>
        /// System.Drawing 네임스페이스에 정의된 Color 구조체를 가져오거나 설정합니다.
        /// </summary>
        [XmlIgnore]
        public Color ErrorLineBackColor { get; set; }

        /// <summary>
        /// 색상 텍스트 가져오거나 설정합니다.
        /// </summary>
        [XmlElement("ErrorLineBackColor"), EditorBrowsable(EditorBrowsableState.Never)]
        public string ErrorLineBackColorText
        {
            get 
            {
                TypeConverter convert = TypeDescriptor.GetConverter(this.ErrorLineBackColor.GetType());
                // Same conversion, applied to the error background color.
                return convert.ConvertToString(this.ErrorLineBackColor);
            }
            set 
            {
                TypeConverter convert = TypeDescriptor.GetConverter(this.ErrorLineBackColor.GetType());
                this.ErrorLineBackColor = (Color)convert.ConvertFromString(value); 
            }
        }

        /// <summary>
        /// 폰트를 나타냅니다.
        /// </summary>
        [XmlIgnore]
        public Font FontStyle { get; set; }

        /// <summary>
        /// 폰트 텍스트를 가져오거나 설정합니다.
        /// </summary>
        [XmlElement("FontStyle"), EditorBrowsable(EditorBrowsableState.Never)]
        public string FontStyleText
        {
            get
            {
                // The converter comes from the runtime type of FontStyle, so FontStyle must be
                // non-null whenever this text is read or written; the parameterless constructor
                // sets a font.
                TypeConverter convert = TypeDescriptor.GetConverter(this.FontStyle.GetType());
                // FontConverter writes the font's family, size and related details as one string
                // in the current culture.
                return convert.ConvertToString(this.FontStyle);
            }
            set
            {
                TypeConverter convert = TypeDescriptor.GetConverter(this.FontStyle.GetType());
                // Deserializing creates a new Font from the text and replaces the previous one.
                this.FontStyle = (Font)convert.ConvertFromString(value);
            }
        }


        /// <summary>
        /// <see cref="SummaryConfig"/>의 새 인스턴스를 초기화합니다.
        /// </summary>
        public SummaryConfig()
            : this(500, Color.FromArgb(0, 0, 255), Color.FromArgb(255, 255, 255), Color.FromArgb(255, 128, 0), Color.FromArgb(255, 255, 255), Color.FromArgb(255, 0, 0), Color.FromArgb(255, 255, 255), new Font(Definition.DefaultFontFamily, 9f))
        {
        }

        /// <summary>
        /// <see cref="SummaryConfig"/>의 새 인스턴스를 초기화합니다.
        /// </summary>
        public SummaryConfig(int bufferSampleCount, Color informationLineForeColor, Color informationLineBackColor, Color warningLineForeColor, Color warningLineBackColor, Color errorLineForeColor, Color errorLineBackColor, Font fontStyle)
        {
            // The parameterless constructor calls this with 500 samples, backgrounds of (255, 255,
            // 255), foregrounds of (0, 0, 255), (255, 128, 0) and (255, 0, 0) for information,
            // warning and error, and a 9-point font; XmlSerializer uses that constructor before it
            // applies stored values.
            this.BufferSampleCount = bufferSampleCount;
            this.InformationLineForeColor = informationLineForeColor;
            this.InformationLineBackColor = informationLineBackColor;
            this.WarningLineForeColor = warningLineForeColor;
            this.WarningLineBackColor = warningLineBackColor;
            this.ErrorLineForeColor = errorLineForeColor;
            this.ErrorLineBackColor = errorLineBackColor;
            // The Font reference is stored as given, so the caller and this config share the same
            // object.
            this.FontStyle = fontStyle;
        }
    }
}
