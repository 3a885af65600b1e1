// Stand-in for MS Chart (System.Windows.Forms.DataVisualization.Charting): series, data points and their enums.
using System.Collections.ObjectModel;
using System.Drawing;

namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>Chart types the stand-in draws.</summary>
    public enum SeriesChartType
    {
        Column = 10,
        StackedColumn = 11,
    }

    /// <summary>Hatch styles of a series.</summary>
    public enum ChartHatchStyle
    {
        None = 0,
        BackwardDiagonal = 1,
    }

    /// <summary>Series of a chart.</summary>
    public class Series
    {
        public Series(string name)
        {
            Name = name;
            ChartType = SeriesChartType.Column;
            BorderWidth = 1;
            Points = new DataPointCollection(this);
        }

        internal Chart Chart { get; set; }

        public string Name { get; set; }

        public SeriesChartType ChartType { get; set; }

        public Color BorderColor { get; set; }

        public int BorderWidth { get; set; }

        public bool IsValueShownAsLabel { get; set; }

        public ChartHatchStyle BackHatchStyle { get; set; }

        public DataPointCollection Points { get; private set; }

        internal void Invalidate()
        {
            Chart?.Invalidate();
        }
    }

    /// <summary>Points of a series.</summary>
    public class DataPointCollection : Collection<DataPoint>
    {
        private readonly Series _series;

        internal DataPointCollection(Series series)
        {
            _series = series;
        }

        protected override void InsertItem(int index, DataPoint item)
        {
            base.InsertItem(index, item);
            _series.Invalidate();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            _series.Invalidate();
        }
    }

    /// <summary>Point of a series: an X value shown as its text and one Y value.</summary>
    public class DataPoint
    {
        public DataPoint(Series series)
        {
            Color = Color.SteelBlue;
        }

        public Color Color { get; set; }

        /// <summary>.NET format of the value label.</summary>
        public string LabelFormat { get; set; }

        internal string XValue { get; private set; }

        internal double YValue { get; private set; }

        public void SetValueXY(object xValue, params object[] yValue)
        {
            XValue = Convert.ToString(xValue);
            YValue = Convert.ToDouble(yValue[0]);
        }
    }
}
