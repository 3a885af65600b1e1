/*
 * Holds display settings for a trend graph: TrendAxisScaleRecord describes one value axis and
 * picks its major tick spacing, while TrendAreaConfig describes the plotting area. Both are shaped
 * for XmlSerializer. Their Color and Font properties are excluded with XmlIgnore and instead
 * written as strings through companion Text properties that round-trip through TypeDescriptor
 * converters. Each constructor assigns every property a default, so any element absent from the
 * XML keeps that default after deserialization.
 */
using System;
using System.Xml;
using System.Xml.Serialization;


using NorroRio.Communication;
using NorroRio.ProjectARC.Recorder.Recording;

namespace NorroRio.ProjectARC.Recorder
{
    public class TrendAxisScaleRecord
    {
        public bool Visible { get; set; }
        public Controls.TrendGraph.AxisDirection Direction { get; set; }
        public bool IsLogarithmic { get; set; }
        public decimal Minimum { get; set; }
        public decimal Maximum { get; set; }
        public string Unit { get; set; }
        public Controls.TrendGraph.ScaleDivide Divide { get; set; }

        /// <summary>
        /// XmlIgnore keeps XmlSerializer from handling the Color itself; BackColorText carries the
        /// value under the element name BackColor instead.
        /// </summary>
        [XmlIgnore]
        public System.Drawing.Color BackColor { get; set; }
        [XmlIgnore]
        public System.Drawing.Color AxisColor { get; set; }
        [XmlIgnore]
        public System.Drawing.Color ForeColor { get; set; }
        [XmlIgnore]
        public System.Drawing.Font Font { get; set; }

        /// <summary>
        /// The getter turns the current color into text with the converter for its runtime type,
        /// and the setter parses that text back into BackColor. This lets a value read from XML
        /// restore the color, while the XML tag keeps the plain name BackColor.
        /// </summary>
        [XmlElement("BackColor")]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public string BackColorText
        {
            get { var converter = System.ComponentModel.TypeDescriptor.GetConverter(BackColor.GetType()); return converter.ConvertToString(BackColor); }
            set { var converter = System.ComponentModel.TypeDescriptor.GetConverter(BackColor.GetType()); BackColor = (System.Drawing.Color)converter.ConvertFromString(value); }
        }

        [XmlElement("AxisColor")]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public string AxisColorText
        {
            get { var converter = System.ComponentModel.TypeDescriptor.GetConverter(AxisColor.GetType()); return converter.ConvertToString(AxisColor); }
            set { var converter = System.ComponentModel.TypeDescriptor.GetConverter(AxisColor.GetType()); AxisColor = (System.Drawing.Color)converter.ConvertFromString(value); }
        }

        [XmlElement("ForeColor")]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public string ForeColorText
        {
            get { var converter = System.ComponentModel.TypeDescriptor.GetConverter(ForeColor.GetType()); return converter.ConvertToString(ForeColor); }
            set { var converter = System.ComponentModel.TypeDescriptor.GetConverter(ForeColor.GetType()); ForeColor = (System.Drawing.Color)converter.ConvertFromString(value); }
        }

        [XmlElement("Font")]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public string FontText
        {
            // The converter is looked up from the current Font's type, so Font must already hold a
            // font when this is read or written. The constructor ensures that by assigning a
            // default font before the deserializer calls the setter.
            get { var converter = System.ComponentModel.TypeDescriptor.GetConverter(Font.GetType()); return converter.ConvertToString(Font); }
            set { var converter = System.ComponentModel.TypeDescriptor.GetConverter(Font.GetType()); Font = (System.Drawing.Font)converter.ConvertFromString(value); }
        }

        /// <summary>
        /// XmlSerializer needs this parameterless constructor; it produces the defaults of axis
        /// index 0.
        /// </summary>
        public TrendAxisScaleRecord()
            : this(0)
        {
        }

        public TrendAxisScaleRecord(int axisIndex)
        {
            // Only the first axis starts visible; for example, axisIndex 1 or 2 gives Visible
            // false with all other defaults identical.
            Visible = axisIndex == 0;
            Direction = Controls.TrendGraph.AxisDirection.Right;
            IsLogarithmic = false;
            Minimum = 0;
            Maximum = 1000;
            Unit = string.Empty;
            Divide = Controls.TrendGraph.ScaleDivide.None;
            BackColor = System.Drawing.Color.White;
            AxisColor = System.Drawing.Color.Gray;
            ForeColor = System.Drawing.Color.Black;
            // Each record gets its own 9-point Font instance in the default family.
            Font = new System.Drawing.Font(Definition.DefaultFontFamily, 9);
        }

        /// <summary>
        /// Chooses the spacing of major divisions from the axis range. Logarithmic axes always get
        /// 100. Otherwise the absolute span is compared against ascending limits in a 1-2-5
        /// pattern, and the first limit it does not exceed decides the step. The step is 10 up to
        /// 200, and from the 500 limit upward it is one tenth of the limit.
        /// </summary>
        public decimal GetMajorSpan()
        {
            if (IsLogarithmic)
            {
                return 100;
            }

            // Abs makes the result the same whichever of Minimum and Maximum is larger. For
            // example, Minimum 0 and Maximum 1000 give span 1000, which fails the 200 and 500
            // checks and returns 100, i.e. ten divisions.
            var span = Math.Abs(Maximum - Minimum);
            // Any span up to 200, including zero, uses step 10, so a 0..200 axis gets 20 divisions
            // and 0..150 gets 15.
            if (span <= 200)
            {
                return 10;
            }

            // Spans just over 200 up to 500 use step 50; for example, 0..300 gives six divisions.
            if (span <= 500)
            {
                return 50;
            }

            if (span <= 1000)
            {
                return 100;
            }

            if (span <= 2000)
            {
                return 200;
            }

            if (span <= 5000)
            {
                return 500;
            }

            if (span <= 10000)
            {
                return 1000;
            }

            if (span <= 20000)
            {
                return 2000;
            }

            if (span <= 50000)
            {
                return 5000;
            }

            if (span <= 100000)
            {
                return 10000;
            }

            if (span <= 200000)
            {
                return 20000;
            }

            if (span <= 500000)
            {
                return 50000;
            }

            if (span <= 1000000)
            {
                return 100000;
            }

            if (span <= 2000000)
            {
                return 200000;
            }

            if (span <= 5000000)
            {
                return 500000;
            }

            if (span <= 10000000)
            {
                return 1000000;
            }

            if (span <= 20000000)
            {
                return 2000000;
            }

            if (span <= 50000000)
            {
                return 5000000;
            }

            if (span <= 100000000)
            {
                return 10000000;
            }

            if (span <= 200000000)
            {
                return 20000000;
            }

            if (span <= 500000000)
            {
                return 50000000;
            }

            // Every span above 500,000,000 uses this same step; for example, a span of
            // 2,000,000,000 gives four divisions.
            return 500000000;
        }
    }


    /// <summary>
    /// Settings for the whole trend plotting area: orientation, scrolling, comparison span, rule
    /// line interval and the selected axis scale index. Its colors and font use the same XML string
    /// companions as TrendAxisScaleRecord.
    /// </summary>
    public class TrendAreaConfig
    {
        public System.Windows.Forms.Orientation Orientation { get; set; }
        public ScrollMode ScrollMode { get; set; }
        public int ScrollSpan { get; set; }
        public ScrollSpanUnitType ScrollSpanUnit { get; set; }
        public bool ShowCompare { get; set; }
        public int CompareSpan { get; set; }
        public CompareSpanUnitType CompareSpanUnit { get; set; }
        public Controls.TrendGraph.RuleInterval RuleInterval { get; set; }
        public int AxisScaleIndex { get; set; }

        [XmlIgnore]
        public System.Drawing.Color BackColor { get; set; }
        [XmlIgnore]
        public System.Drawing.Color RuleColor { get; set; }
        [XmlIgnore]
        public System.Drawing.Color AxisTimeForeColor { get; set; }
        [XmlIgnore]
        public System.Drawing.Font Font { get; set; }

        /// <summary>
        /// The element keeps the name BackColor while the Color itself is ignored; the RuleColor,
        /// AxisTimeForeColor and Font companions below follow the same convert-to-string and
        /// parse-back pattern.
        /// </summary>
        [XmlElement("BackColor")]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public string BackColorText
        {
            get { var converter = System.ComponentModel.TypeDescriptor.GetConverter(BackColor.GetType()); return converter.ConvertToString(BackColor); }
            set { var converter = System.ComponentModel.TypeDescriptor.GetConverter(BackColor.GetType()); BackColor = (System.Drawing.Color)converter.ConvertFromString(value); }
        }

        [XmlElement("RuleColor")]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public string RuleColorText
        {
            get { var converter = System.ComponentModel.TypeDescriptor.GetConverter(RuleColor.GetType()); return converter.ConvertToString(RuleColor); }
            set { var converter = System.ComponentModel.TypeDescriptor.GetConverter(RuleColor.GetType()); RuleColor = (System.Drawing.Color)converter.ConvertFromString(value); }
        }

        [XmlElement("AxisTimeForeColor")]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public string AxisTimeForeColorText
        {
            get { var converter = System.ComponentModel.TypeDescriptor.GetConverter(AxisTimeForeColor.GetType()); return converter.ConvertToString(AxisTimeForeColor); }
            set { var converter = System.ComponentModel.TypeDescriptor.GetConverter(AxisTimeForeColor.GetType()); AxisTimeForeColor = (System.Drawing.Color)converter.ConvertFromString(value); }
        }

        [XmlElement("Font")]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public string FontText
        {
            // As in TrendAxisScaleRecord, the converter comes from the existing Font's type, so
            // Font must not be null here.
            get { var converter = System.ComponentModel.TypeDescriptor.GetConverter(Font.GetType()); return converter.ConvertToString(Font); }
            set { var converter = System.ComponentModel.TypeDescriptor.GetConverter(Font.GetType()); Font = (System.Drawing.Font)converter.ConvertFromString(value); }
        }

        /// <summary>
        /// XmlSerializer relies on this parameterless constructor. These defaults remain for any
        /// element missing from the XML: horizontal, automatic scrolling over one hour, comparison
        /// hidden but preset to one date unit, and rules every minute.
        /// </summary>
        public TrendAreaConfig()
        {
            Orientation = System.Windows.Forms.Orientation.Horizontal;
            ScrollMode = ScrollMode.Auto;
            ScrollSpan = 1;
            ScrollSpanUnit = ScrollSpanUnitType.Hour;
            ShowCompare = false;
            CompareSpan = 1;
            CompareSpanUnit = CompareSpanUnitType.Date;
            RuleInterval = Controls.TrendGraph.RuleInterval.Minute;
            AxisScaleIndex = 0;
            BackColor = System.Drawing.Color.White;
            RuleColor = System.Drawing.Color.Gray;
            AxisTimeForeColor = System.Drawing.Color.Black;
            // Font must be assigned here because FontText's setter reads Font's type before
            // replacing it.
            Font = new System.Drawing.Font(Definition.DefaultFontFamily, 9);            
        }        
    }
}
