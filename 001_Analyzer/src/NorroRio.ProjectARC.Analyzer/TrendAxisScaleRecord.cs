/*
 * Stores one trend axis's scale settings in a form XmlSerializer can write and read. The Color and
 * Font values sit in XmlIgnore properties, and a string property beside each carries the same
 * value as text under the original element name, converting through the type's TypeConverter in
 * both directions. The constructors fill in defaults by axis index, and GetMajorSpan derives the
 * main tick spacing from the scale range.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Drawing;

using NorroRio.ProjectARC.Controls.TrendGraph;

namespace NorroRio.ProjectARC.Analyzer
{
    public class TrendAxisScaleRecord
    {
        public bool Visible { get; set; }
        public AxisDirection Direction { get; set; }
        public bool IsLogarithmic { get; set; }
        public decimal Minimum { get; set; }
        public decimal Maximum { get; set; }
        public string Unit { get; set; }
        public ScaleDivide Divide { get; set; }

        /// <summary>
        /// XmlSerializer does not write Color itself, so the real value is ignored and
        /// BackColorText stores it as converter text under the element name BackColor; reading that
        /// element back sets BackColor through the setter.
        /// </summary>
        [XmlIgnore]
        public Color BackColor { get; set; }
        [XmlElement("BackColor")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string BackColorText
        {
            get
            {
                var converter = TypeDescriptor.GetConverter(BackColor.GetType());
                return converter.ConvertToString(BackColor);
            }
            set
            {
                var converter = TypeDescriptor.GetConverter(BackColor.GetType());
                BackColor = (Color)converter.ConvertFromString(value);
            }
        }
        [XmlIgnore]
        public Color AxisColor { get; set; }
        [XmlElement("AxisColor")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string AxisColorText
        {
            get
            {
                var converter = TypeDescriptor.GetConverter(AxisColor.GetType());
                return converter.ConvertToString(AxisColor);
            }
            set
            {
                var converter = TypeDescriptor.GetConverter(AxisColor.GetType());
                AxisColor = (Color)converter.ConvertFromString(value);
            }
        }

        [XmlIgnore]
        public Color ForeColor { get; set; }
        [XmlElement("ForeColor")]
        [EditorBrowsable(EditorBrowsableState.Never)]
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
        /// <summary>
        /// Font is a reference type, unlike Color, and both FontText accessors call
        /// this.Font.GetType(), so they need Font to be non-null. The constructors set a default
        /// Font, so when deserialization goes through the parameterless constructor first, the
        /// setter already has a value in place.
        /// </summary>
        [XmlIgnore]
        public Font Font { get; set; }
        [XmlElement("Font")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string FontText
        {
            get
            {
                var converter = TypeDescriptor.GetConverter(this.Font.GetType());
                return converter.ConvertToString(this.Font);
            }
            set
            {
                var converter = TypeDescriptor.GetConverter(this.Font.GetType());
                this.Font = (Font)converter.ConvertFromString(value);
            }
        }

        /// <summary>
        /// XmlSerializer uses this constructor, and it matches axis index 0, so a deserialized
        /// record starts visible until stored values overwrite the defaults.
        /// </summary>
        public TrendAxisScaleRecord()
            : this(0)
        {
        }

        public TrendAxisScaleRecord(int axisIndex)
        {
            // Only the first axis, index 0, is shown by default; every other index starts hidden.
            this.Visible = (axisIndex == 0) ? true : false;
            this.Direction = AxisDirection.Normal;
            this.IsLogarithmic = false;
            this.Minimum = 0;
            // The default range of 0 to 1000 makes GetMajorSpan return 100, which gives 10 main
            // divisions.
            this.Maximum = 1000;
            this.Unit = string.Empty;
            this.Divide = ScaleDivide.Custom;
            this.BackColor = Color.White;
            this.AxisColor = Color.Gray;
            this.ForeColor = Color.Black;
            this.Font = new Font(Definition.DefaultFontFamily, 9.0f);
        }

        /// <summary>
        /// スケールメインの目盛幅を返します。
        /// </summary>
        public decimal GetMajorSpan()
        {
            // A logarithmic scale ignores the range and always uses 100.
            if (IsLogarithmic)
            {
                return 100;
            }

            // Abs makes the result the same whichever bound is larger: Minimum 800 with Maximum
            // 300 gives a range of 500, the same as the reverse, so the span is 50.
            var range = Math.Abs(Maximum - Minimum);

            // Spans follow a 1-2-5 sequence. Each band's upper bound divided by its span gives 20
            // for this band and 10 for every later one, so up to a range of 500,000,000 there are
            // at most 20 main divisions. Example: a range of 750 fails the 200 and 500 tests and
            // lands in the 1000 band, giving 100, or 7.5 divisions. A range of 0, where Minimum
            // equals Maximum, also returns 10.
            if (range <= 200)
            {
                return 10;
            }
            else if (range <= 500)
            {
                return 50;
            }
            else if (range <= 1000)
            {
                return 100;
            }
            else if (range <= 2000)
            {
                return 200;
            }
            else if (range <= 5000)
            {
                return 500;
            }
            else if (range <= 10000)
            {
                return 1000;
            }
            else if (range <= 20000)
            {
                return 2000;
            }
            else if (range <= 50000)
            {
                return 5000;
            }
            else if (range <= 100000)
            {
                return 10000;
            }
            else if (range <= 200000)
            {
                return 20000;
            }
            else if (range <= 500000)
            {
                return 50000;
            }
            else if (range <= 1000000)
            {
                return 100000;
            }
            else if (range <= 2000000)
            {
                return 200000;
            }
            else if (range <= 5000000)
            {
                return 500000;
            }
            else if (range <= 10000000)
            {
                return 1000000;
            }
            else if (range <= 20000000)
            {
                return 2000000;
            }
            else if (range <= 50000000)
            {
                return 5000000;
            }
            else if (range <= 100000000)
            {
                return 10000000;
            }
            else if (range <= 200000000)
            {
                return 20000000;
            }
            else if (range <= 500000000)
            {
                return 50000000;
            }

            // Every range above 500,000,000 shares this span, so the number of divisions keeps
            // growing as the range widens.
            return 500000000;
        }
    }
}
