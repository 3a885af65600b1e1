// System
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Drawing;
using System.Drawing.Design;

using ProjectARCExtentions = NorroRio.ProjectARC.Extentions; // Alias

namespace NorroRio.ProjectARC.Analyzer
{
    /// <summary>リストビューの見た目について管理するクラスをあらわします。</summary>
    public class ListViewConfig : ICompress
    {
        /// <summary>Gets or sets 数値間隔を使用するかどうかを取得、または設定します。</summary>
        /// <value>数値間隔を使用する場合は true ; それ以外は false。</value>
        public bool IsUseInterval { get; set; }

        /// <summary>Gets or sets 数値間隔を取得、または設定します。</summary>
        /// <value>数値間隔。</value>
        public decimal Interval { get; set; }

        /// <summary>Gets or sets 奇数行の前景色を取得、または設定します。</summary>
        /// <value>奇数行の前景色。</value>
        [XmlIgnore]
        public Color UnevenLineForeColor { get; set; }

        /// <summary>Gets or sets 奇数行の前景色を XML 形式のテキストで取得、または設定します。</summary>
        /// <value>奇数行の前景色を表現した XML 形式のテキスト。</value>
        [XmlElement("UnevenLineForeColor")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string UnevenLineForeColorText
        {
            // XmlSerializer skips the XmlIgnore'd Color, so this string is what reaches the XML,
            // under the element name UnevenLineForeColor. The getter asks the TypeDescriptor
            // converter registered for Color to render the current value as text.
            get
            {
                // The converter is found from the runtime type of the current value. Color is a
                // struct, so this lookup never meets a null.
                var converter = TypeDescriptor.GetConverter(UnevenLineForeColor.GetType());
                return converter.ConvertToString(UnevenLineForeColor);
            }

            // XmlSerializer calls this setter while reading a file. Text the Color converter
            // cannot parse throws here, and ReadFile then falls back to a default instance.
            set
            {
                var converter = TypeDescriptor.GetConverter(UnevenLineForeColor.GetType());
                UnevenLineForeColor = (Color)converter.ConvertFromString(value);
            }
        }

        /// <summary>Gets or sets 奇数行の背景色を取得、または設定します。</summary>
        /// <value>奇数行の背景色。</value>
        [XmlIgnore]
        public Color UnevenLineBackColor { get; set; }

        /// <summary>Gets or sets 奇数行の背景色を XML 形式のテキストで取得、または設定します。</summary>
        /// <value>奇数行の背景色を表現した XML 形式のテキスト。</value>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlElement("UnevenLineBackColor")]
        public string UnevenLineBackColorText
        {
            // Same text round trip as UnevenLineForeColorText, applied to UnevenLineBackColor.
            get
            {
                var converter = TypeDescriptor.GetConverter(UnevenLineBackColor.GetType());
                return converter.ConvertToString(UnevenLineBackColor);
            }

            set
            {
                var converter = TypeDescriptor.GetConverter(UnevenLineBackColor.GetType());
                UnevenLineBackColor = (Color)converter.ConvertFromString(value);
            }
        }

        /// <summary>Gets or sets 偶数行の前景色を取得、または設定します。</summary>
        /// <value>偶数行の前景色。</value>
        [XmlIgnore]
        public Color EvenLineForeColor { get; set; }

        /// <summary>Gets or sets 偶数行の前景色を XML 形式のテキストで取得、または設定します。</summary>
        /// <value>偶数行の前景色を表現した XML 形式のテキスト。</value>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlElement("EvenLineForeColor")]
        public string EvenLineForeColorText
        {
            // Same text round trip for EvenLineForeColor, stored under the element
            // EvenLineForeColor.
            get
            {
                var converter = TypeDescriptor.GetConverter(EvenLineForeColor.GetType());
                return converter.ConvertToString(EvenLineForeColor);
            }

            set
            {
                var converter = TypeDescriptor.GetConverter(EvenLineForeColor.GetType());
                EvenLineForeColor = (Color)converter.ConvertFromString(value);
            }
        }

        /// <summary>Gets or sets 偶数行の背景色を取得、または設定します。</summary>
        /// <value>偶数行の背景色。</value>
        [XmlIgnore]
        public Color EvenLineBackColor { get; set; }

        /// <summary>Gets or sets 偶数行の背景色を XML 形式のテキストで取得、または設定します。</summary>
        /// <value>偶数行の背景色を表現した XML 形式のテキスト。</value>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlElement("EvenLineBackColor")]
        public string EvenLineBackColorText
        {
            // Same text round trip for EvenLineBackColor.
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

        /// <summary>Gets or sets 表示フォントを取得、または設定します。</summary>
        /// <value>表示フォント。</value>
        [XmlIgnore]
        public Font FontStyle { get; set; }

        /// <summary>Gets or sets 表示フォントを XML 形式のテキストで取得、または設定します。</summary>
        /// <value>表示フォントを表現した XML 形式のテキスト。</value>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlElement("FontStyle")]
        public string FontStyleText
        {
            // Unlike the Color wrappers, this one depends on a reference. The converter is looked
            // up through FontStyle.GetType(), so FontStyle must be non-null when the text is read
            // or written.
            get
            {
                var converter = TypeDescriptor.GetConverter(FontStyle.GetType());
                return converter.ConvertToString(FontStyle);
            }

            set
            {
                // During deserialization XmlSerializer first builds the object with the
                // parameterless constructor, which supplies a 9-point default font. That gives
                // this lookup an instance to work from before the stored text replaces it.
                var converter = TypeDescriptor.GetConverter(FontStyle.GetType());
                FontStyle = (Font)converter.ConvertFromString(value);
            }
        }

        /// <summary>ListViewConfig クラスの新しいインスタンスを初期化します。</summary>
        public ListViewConfig()
            : this(false, 1, Color.Black, Color.White, Color.Black, Color.White, new Font(Definition.DefaultFontFamily, 9f))
        {
        }

        /// <summary>ListViewConfig クラスの新しいインスタンスを初期化します。</summary>
        /// <param name="isUseInterval">数値間隔を使用する場合は true ; それ以外は false。</param>
        /// <param name="interval">数値間隔。</param>
        /// <param name="unevenLineForeColor">奇数行の前景色。</param>
        /// <param name="unevenLineBackColor">奇数行の背景色。</param>
        /// <param name="evenLineForeColor">偶数行の前景色。</param>
        /// <param name="evenLineBackColor">偶数行の背景色。</param>
        /// <param name="fontStyle">表示フォント。</param>
        public ListViewConfig(bool isUseInterval, decimal interval, Color unevenLineForeColor, Color unevenLineBackColor, Color evenLineForeColor, Color evenLineBackColor, Font fontStyle)
        {
            // The parameterless constructor lands here with IsUseInterval false, Interval 1, black
            // text on white for both uneven and even lines, and a 9-point
            // Definition.DefaultFontFamily font. Values are stored as given, without range or null
            // checks.
            IsUseInterval = isUseInterval;
            Interval = interval;
            UnevenLineForeColor = unevenLineForeColor;
            UnevenLineBackColor = unevenLineBackColor;
            EvenLineForeColor = evenLineForeColor;
            EvenLineBackColor = evenLineBackColor;
            FontStyle = fontStyle;
        }

        /// <summary>リストビュー設定ファイルからデータを取得します。</summary>
        /// <param name="filePath">リストビュー設定ファイルのパス。</param>
        /// <returns>リストビュー設定。</returns>
        public static ListViewConfig ReadFile(string filePath)
        {
            // Starting from defaults means a missing file still yields a usable configuration
            // rather than null.
            ListViewConfig listConfig = new ListViewConfig();
            try
            {
                // ファイルが存在しない場合、デフォルト値を使用する。
                if (System.IO.File.Exists(filePath))
                {
                    // The whole object is replaced by the deserialized one, so any element absent
                    // from the file keeps the value the parameterless constructor gave it.
                    listConfig = NorroRio.IO.XmlFileSerializer.Deserialize<ListViewConfig>(filePath, System.IO.FileMode.Open, false);
                }
            }
            catch (Exception)
            {
                // 読込処理で何らかの異常が発生した場合は、デフォルト値を使用する。
                listConfig = new ListViewConfig();
            }

            // Every path returns a non-null instance, and the caller cannot tell a file that was
            // read from a fallback to defaults.
            return listConfig;
        }

        /// <summary>リストビュー設定ファイルにデータを保存します。</summary>
        /// <param name="filePath">リストビュー設定のパス。</param>
        public void WriteFile(string filePath)
        {
            try
            {
                // The folder part of the path is created when missing, so Serialize with
                // FileMode.Create only has to make the file. FileMode.Create replaces an existing
                // file.
                var folderPath = System.IO.Path.GetDirectoryName(filePath);
                if (!System.IO.Directory.Exists(folderPath))
                {
                    System.IO.Directory.CreateDirectory(folderPath);
                }

                NorroRio.IO.XmlFileSerializer.Serialize<ListViewConfig>(filePath, this, System.IO.FileMode.Create, false);
            }
            catch (System.Exception ex)
            {
                // Any failure, from folder creation or from serialization, surfaces as
                // FieldAccessException. Its message is the resource format filled with the
                // original message text, and the original exception object is not kept.
                throw new System.FieldAccessException(string.Format(Properties.Resources.Shared_FailedFileWriteFormat, ex.Message));
            }
        }

        /// <summary>リストビュー設定のデータを指定したストリームにシリアル化します。</summary>
        /// <param name="stream">シリアル化した設定データの書き込み対象となるストリーム。</param>
        public void Serialize(System.IO.Stream stream)
        {
            // Writes the same XML shape as WriteFile, with colors and font carried by the Text
            // properties, to a stream the caller supplies and owns.
            System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(ListViewConfig));
            // ファイル書き込み
            serializer.Serialize(stream, this);
        }

        /// <summary>指定したストリームの内容をリストビュー設定のデータに逆シリアル化します。</summary>
        /// <param name="stream">逆シリアル化する設定データを格納したストリーム。</param>
        public void Deserialize(System.IO.Stream stream)
        {
            // Reads into a temporary instance and then copies its seven values into this one, so
            // references already held to this object see the loaded settings.
            System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(ListViewConfig));

            // ファイル読み込み
            var data = (ListViewConfig)serializer.Deserialize(stream);
            // This copy list must match the serialized properties. A property added to the class
            // but not copied here would be read and then dropped.
            IsUseInterval = data.IsUseInterval;
            Interval = data.Interval;
            UnevenLineForeColor = data.UnevenLineForeColor;
            UnevenLineBackColor = data.UnevenLineBackColor;
            EvenLineForeColor = data.EvenLineForeColor;
            EvenLineBackColor = data.EvenLineBackColor;
            FontStyle = data.FontStyle;
        }
    }
}
