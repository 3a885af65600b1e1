/*
 * Holds the display settings for a trend legend: position, type, orientation, which parts are
 * shown, and its colors and font. It is shaped for XmlSerializer. The Color and Font properties
 * are marked XmlIgnore and are written instead through paired string properties, which convert
 * them with the type's TypeConverter and are hidden from the editor. XmlSerializer builds the
 * object through the parameterless constructor and then sets only the elements present, so
 * anything absent from the XML keeps the defaults set there.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace NorroRio.ProjectARC.Analyzer
{
    /// <summary>
    /// 凡例表示形態コードクラスを表します。
    /// </summary>
    public class TrendLegendConfig
    {
        /// <summary>
        /// 表示位置
        /// </summary>
        public ViewPositionType Direction { get; set; }

        /// <summary>
        /// データ有効性表示種別
        /// </summary>
        public LegendType Type { get; set; }

        /// <summary>
        /// 項目方向
        /// </summary>
        public Orientation Orientation { get; set; }

        /// <summary>
        /// データ番号を表示するかしないか
        /// </summary>
        public bool ShowDataNumber { get; set; }

        /// <summary>
        /// データ色を表示するかしないか
        /// </summary>
        public bool ShowLegendLine { get; set; }

        /// <summary>
        /// カーソルデータを表示するかしないか
        /// </summary>
        public bool ShowCursorData { get; set; }

        /// <summary>
        /// ALLデータを表示するかしないか
        /// </summary>
        public bool ShowAllData { get; set; }

        /// <summary>
        /// AB間カーソルデータを表示するかしないか
        /// </summary>
        public bool ShowCursorABData { get; set; }

        /// <summary>
        /// 単位を表示するかしないか
        /// </summary>
        public bool ShowUnit { get; set; }

        /// <summary>
        /// 目盛数値を表示するかしないか
        /// </summary>
        public bool ShowScaleNumber { get; set; }

        /// <summary>
        /// アラーム有効状態を表示するかしないか
        /// </summary>
        public bool ShowAlarmStatus { get; set; }

        /// <summary>
        /// 背景色
        /// </summary>
        [XmlIgnore()]
        public Color BackColor { get; set; }

        /// <summary>
        /// 背景色を取得または設定します。
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlElement("BackColor")]
        public string BackColorText
        {
            get
            {
                // The converter is found from the value's runtime type, for Color the
                // ColorConverter; without an explicit culture the conversion uses the current
                // culture.
                var converter = TypeDescriptor.GetConverter(BackColor.GetType());
                return converter.ConvertToString(BackColor);
            }
            set
            {
                // The setter also converts with the current culture and casts the result to Color,
                // so the text must be in a form the ColorConverter accepts.
                var converter = TypeDescriptor.GetConverter(BackColor.GetType());
                BackColor = (Color)converter.ConvertFromString(value);
            }
        }

        /// <summary>
        /// 凡例の文字色
        /// </summary>
        [XmlIgnore()]
        public Color ForeColor { get; set; }

        /// <summary>
        /// 凡例の文字色を取得または設定します。
        /// </summary>
        [XmlElement("ForeColor")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string ForeColorText
        {
            get
            {
                // Same conversion as BackColorText, applied to the text color.
                var converter = TypeDescriptor.GetConverter(ForeColor.GetType());
                return converter.ConvertToString(ForeColor);
            }
            set
            {
                var converter = TypeDescriptor.GetConverter(ForeColor.GetType());
                ForeColor = (Color)converter.ConvertFromString(value);
            }
        }

        /// <summary>
        /// フォント
        /// </summary>
        [XmlIgnore()]
        public Font Font { get; set; }

        /// <summary>
        /// フォントを取得または設定します。
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlElement("Font")]
        public string FontText
        {
            get
            {
                // Font.GetType() needs a non-null Font, otherwise this throws
                // NullReferenceException; the constructor default covers a new instance.
                var converter = TypeDescriptor.GetConverter(Font.GetType());
                return converter.ConvertToString(Font);
            }
            set
            {
                // The setter reads the existing Font to find its converter, so it relies on the
                // constructor's default Font being in place when XmlSerializer assigns this
                // element.
                var converter = TypeDescriptor.GetConverter(Font.GetType());
                // The FontConverter parses the text into a new Font object that replaces the
                // previous one.
                Font = (Font)converter.ConvertFromString(value);
            }
        }

        /// <summary>
        /// カーソルの背景色
        /// </summary>
        [XmlIgnore()]
        public Color CursorBackColor { get; set; }

        /// <summary>
        /// カーソルデータ領域の背景色を取得または設定します。
        /// </summary>
        [XmlElement("CursorBackColor")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string CursorBackColorText
        {
            get
            {
                // Same conversion pattern, applied to the cursor data area background.
                var converter = TypeDescriptor.GetConverter(CursorBackColor.GetType());
                return converter.ConvertToString(CursorBackColor);
            }
            set
            {
                var converter = TypeDescriptor.GetConverter(CursorBackColor.GetType());
                CursorBackColor = (Color)converter.ConvertFromString(value);
            }
        }

        /// <summary>
        /// カーソルの文字色
        /// </summary>
        [XmlIgnore()]
        public Color CursorForeColor { get; set; }

        /// <summary>
        /// カーソルデータ領域の文字植を取得または設定します。
        /// </summary>
        [XmlElement("CursorForeColor")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string CursorForeColorText
        {
            get
            {
                var converter = TypeDescriptor.GetConverter(CursorForeColor.GetType());
                return converter.ConvertToString(CursorForeColor);
            }
            set
            {
                // The cursor text color is restored from its string form with the same converter
                // and culture rules.
                var converter = TypeDescriptor.GetConverter(CursorForeColor.GetType());
                CursorForeColor = (Color)converter.ConvertFromString(value);
            }
        }

        /// <summary>
        /// ALLの背景色
        /// </summary>
        [XmlIgnore()]
        public Color AllBackColor { get; set; }

        /// <summary>
        /// ALLデータ領域の背景色を取得または設定します。
        /// </summary>
        [XmlElement("AllBackColor")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string AllBackColorText
        {
            get
            {
                // Same pattern for the background of the ALL data area.
                var converter = TypeDescriptor.GetConverter(AllBackColor.GetType());
                return converter.ConvertToString(AllBackColor);
            }
            set
            {
                var converter = TypeDescriptor.GetConverter(AllBackColor.GetType());
                AllBackColor = (Color)converter.ConvertFromString(value);
            }
        }

        /// <summary>
        /// ALLの文字色
        /// </summary>
        [XmlIgnore()]
        public Color AllForeColor { get; set; }

        /// <summary>
        /// ALLデータ領域の文字色を取得または設定します。
        /// </summary>
        [XmlElement("AllForeColor")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string AllForeColorText
        {
            get
            {
                var converter = TypeDescriptor.GetConverter(AllForeColor.GetType());
                return converter.ConvertToString(AllForeColor);
            }
            set
            {
                // The ALL area text color is parsed back through the ColorConverter in the current
                // culture.
                var converter = TypeDescriptor.GetConverter(AllForeColor.GetType());
                AllForeColor = (Color)converter.ConvertFromString(value);
            }
        }

        /// <summary>
        /// インスタンスを生成します。
        /// </summary>
        public TrendLegendConfig()
        {
            // 初期値
            Direction = ViewPositionType.Right;
            // Every legend part starts visible, the layout is horizontal, and the legend is placed
            // on the right.
            Type = LegendType.AnalysisData;
            Orientation = Orientation.Horizontal;
            ShowDataNumber = true;
            ShowLegendLine = true;
            ShowCursorData = true;
            ShowAllData = true;
            ShowCursorABData = true;
            ShowUnit = true;
            ShowScaleNumber = true;
            ShowAlarmStatus = true;
            BackColor = Color.White;
            ForeColor = Color.Black;
            // The Font constructor used here takes its size in points, so this gives 9 pt text in
            // the shared default family.
            Font = new Font(Definition.DefaultFontFamily, 9);
            // Fully opaque, with the green channel higher than red and blue, which gives a pale
            // green tint for the cursor area.
            CursorBackColor = Color.FromArgb(255, 240, 255, 240);
            CursorForeColor = Color.Black;
            // Fully opaque, with blue at 255 and green at 248, which gives a pale blue tint for
            // the ALL area.
            AllBackColor = Color.FromArgb(255, 240, 248, 255);
            AllForeColor = Color.Black;
        }
    }
}
