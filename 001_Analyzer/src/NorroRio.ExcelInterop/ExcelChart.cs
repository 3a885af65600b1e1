/*
 * Collects line-chart settings through the title, legend, series, axis and plot-area objects it
 * hands to callers, and turns them into NPOI chart XML only when Write runs on an XSSF sheet.
 * Write builds one line chart with a category and value axis pair for each axis group that has
 * series. It then patches the generated CT_ elements with series, axis, legend and plot-area
 * formatting, through the Apply methods and the shared CreateLine and CreateFill helpers. Setters
 * may be called in any order before Write. Position and size are kept in points and converted to a
 * cell anchor with EMU offsets.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using NPOI.OpenXmlFormats.Dml;
using NPOI.OpenXmlFormats.Dml.Chart;
using CT_ShapeProperties = NPOI.OpenXmlFormats.Dml.Chart.CT_ShapeProperties;
using NPOI.SS.UserModel;
using NPOI.SS.UserModel.Charts;
using NPOI.SS.Util;
using NPOI.XSSF.UserModel;

namespace NorroRio.ExcelInterop
{
    /// <summary>
    /// 折れ線グラフの設定を集め、ブックの保存時に NPOI のグラフとして書き込みます。
    /// </summary>
    internal class ExcelChart : IExcelChart
    {
        /// <summary>
        /// 1 ポイントの EMU を表します。
        /// </summary>
        private const int EmuPerPoint = 12700;

        /// <summary>
        /// Position and size are in points as given by the caller; CreateAnchor turns them into
        /// cell indices plus EMU offsets at write time.
        /// </summary>
        private readonly int _left;
        private readonly int _top;
        private readonly int _width;
        private readonly int _height;
        private readonly ExcelTitle _title = new ExcelTitle();
        private readonly ExcelLegend _legend = new ExcelLegend();
        /// <summary>
        /// List order is the plot order within each axis group, and it is the index used to match
        /// each series to its generated ser element.
        /// </summary>
        private readonly List<ExcelSeries> _series = new List<ExcelSeries>();
        /// <summary>
        /// Axis settings are keyed by (type, group) and created on first GetAxis. Write reads only
        /// the value axis of each group that has series and the primary category axis.
        /// </summary>
        private readonly Dictionary<Tuple<XlAxisTypeWrap, XlAxisGroupWrap>, ExcelAxis> _axes = new Dictionary<Tuple<XlAxisTypeWrap, XlAxisGroupWrap>, ExcelAxis>();

        /// <summary>
        /// グラフを置くシートを表します。
        /// </summary>
        internal ISheet Sheet { get; private set; }

        public XlChartTypeWrap Type { get; set; }
        public bool HasTitle { get; set; }
        public bool HasLegend { get; set; }
        public IExcelPlotArea PlotArea { get; private set; }

        /// <summary>
        /// The defaults are a line chart with the legend shown and no title; nothing touches the
        /// workbook until Write.
        /// </summary>
        public ExcelChart(ISheet sheet, int left, int top, int width, int height)
        {
            Sheet = sheet;
            _left = left;
            _top = top;
            _width = width;
            _height = height;
            Type = XlChartTypeWrap.xlLine;
            HasLegend = true;
            PlotArea = new ExcelPlotArea();
        }

        public IExcelTitle GetTitle()
        {
            return _title;
        }

        public IExcelLegend GetLegend()
        {
            return _legend;
        }

        public IExcelSeries AddSeries()
        {
            var series = new ExcelSeries();
            _series.Add(series);
            return series;
        }

        public bool GetHasAxis(XlAxisTypeWrap type, XlAxisGroupWrap group)
        {
            // The axis type is not consulted. The primary group always reports an axis, and the
            // secondary group reports one only once some series uses it, which matches the groups
            // Write builds axes for.
            return group == XlAxisGroupWrap.xlPrimary || _series.Any(r => r.AxisGroup == XlAxisGroupWrap.xlSecondary);
        }

        public IExcelAxis GetAxis(XlAxisTypeWrap type, XlAxisGroupWrap group)
        {
            // Repeated calls with the same pair return the same ExcelAxis, so settings made
            // through separate calls accumulate.
            var key = Tuple.Create(type, group);
            if (!_axes.TryGetValue(key, out ExcelAxis axis))
            {
                axis = new ExcelAxis();
                _axes.Add(key, axis);
            }
            return axis;
        }

        public void SetElement(MsoChartElementTypeWrap element)
        {
            // 主項目軸は常に表示します
        }

        public void Dispose()
        {
        }

        /// <summary>
        /// 指定されたシートにグラフを書き込みます。
        /// </summary>
        internal void Write(XSSFSheet sheet)
        {
            // The anchor is computed from the sheet being written, using its current column widths
            // and row heights.
            var drawing = (XSSFDrawing)sheet.CreateDrawingPatriarch();
            var chart = (XSSFChart)drawing.CreateChart(CreateAnchor(sheet));
            // The title needs both HasTitle and non-empty text; the legend is written only when
            // HasLegend is set.
            if (HasTitle && !string.IsNullOrEmpty(_title.Text))
            {
                chart.SetTitle(_title.Text);
            }
            if (HasLegend)
            {
                chart.GetOrCreateLegend().Position = ToLegendPosition(_legend.Position);
            }

            var groups = new[] { XlAxisGroupWrap.xlPrimary, XlAxisGroupWrap.xlSecondary };
            // Groups are visited primary first, and only groups with at least one series get axes
            // and a plot, so a chart with no series gets neither.
            foreach (var group in groups.Where(g => _series.Any(r => r.AxisGroup == g)))
            {
                var primary = group == XlAxisGroupWrap.xlPrimary;
                // Both category axes sit at the bottom. The secondary value axis goes on the right
                // and crosses at the maximum category so it stays on the far side. Its category
                // axis is hidden, so only one category axis shows.
                var categoryAxis = chart.ChartAxisFactory.CreateCategoryAxis(AxisPosition.Bottom);
                var valueAxis = chart.ChartAxisFactory.CreateValueAxis(primary ? AxisPosition.Left : AxisPosition.Right);
                categoryAxis.CrossAxis(valueAxis);
                valueAxis.CrossAxis(categoryAxis);
                valueAxis.Crosses = primary ? AxisCrosses.AutoZero : AxisCrosses.Max;
                categoryAxis.IsVisible = primary;

                var data = chart.ChartDataFactory.CreateLineChartData<double, double>();
                var groupSeries = _series.Where(r => r.AxisGroup == group).ToList();
                foreach (var series in groupSeries)
                {
                    // A null Name becomes an empty title.
                    data.AddSeries(series.XValues, series.Values).SetTitle(series.Name ?? string.Empty);
                }
                chart.Plot(data, categoryAxis, valueAxis);

                // The newest lineChart element is read as the one Plot just created. Its ser
                // entries are matched to groupSeries by index, so both must keep the same order.
                var lineChart = chart.GetCTChart().plotArea.lineChart.Last();
                for (int index = 0; index < groupSeries.Count; index++)
                {
                    groupSeries[index].Apply(lineChart.ser[index]);
                }
                ExcelAxis axis;
                // Only this group's value-axis settings are applied, to the last valAx, read as
                // the one created for this group.
                if (_axes.TryGetValue(Tuple.Create(XlAxisTypeWrap.xlValue, group), out axis))
                {
                    axis.Apply(valueAxis, chart.GetCTChart().plotArea.valAx.Last());
                }
            }

            // The first catAx belongs to the primary group when that group has series, otherwise
            // to the hidden secondary one. Only the line colour from the primary category settings
            // is written to it.
            var category = chart.GetCTChart().plotArea.catAx.FirstOrDefault();
            ExcelAxis categoryConfig;
            if (category != null && _axes.TryGetValue(Tuple.Create(XlAxisTypeWrap.xlCategory, XlAxisGroupWrap.xlPrimary), out categoryConfig))
            {
                // CreateLine returns null for an empty colour, which leaves spPr unset and the
                // default line.
                category.spPr = CreateLine(categoryConfig.LineColor, 0);
            }
            // An empty BackColor leaves the plot area with its default fill.
            if (!PlotArea.BackColor.IsEmpty)
            {
                chart.GetCTChart().plotArea.spPr = new CT_ShapeProperties { solidFill = CreateFill(PlotArea.BackColor) };
            }
        }

        /// <summary>
        /// ポイントで指定された位置と大きさからアンカーを作成します。
        /// </summary>
        private IClientAnchor CreateAnchor(XSSFSheet sheet)
        {
            // Column widths come in pixels and times 0.75 give points (72 points per 96 pixels).
            // Rows missing from the sheet use the default row height. The end corner comes from
            // left+width and top+height.
            int col1, col2, row1, row2;
            int dx1 = ToOffset(_left, r => sheet.GetColumnWidthInPixels(r) * 0.75, out col1);
            int dx2 = ToOffset(_left + _width, r => sheet.GetColumnWidthInPixels(r) * 0.75, out col2);
            int dy1 = ToOffset(_top, r => sheet.GetRow(r)?.HeightInPoints ?? sheet.DefaultRowHeightInPoints, out row1);
            int dy2 = ToOffset(_top + _height, r => sheet.GetRow(r)?.HeightInPoints ?? sheet.DefaultRowHeightInPoints, out row2);
            return new XSSFClientAnchor(dx1, dy1, dx2, dy2, col1, row1, col2, row2);
        }

        /// <summary>
        /// ポイント位置を、行または列の番号とその中の EMU オフセットに変換します。
        /// </summary>
        private static int ToOffset(double points, Func<int, double> size, out int index)
        {
            // Walks indices from 0, subtracting each size until the remaining points fit inside
            // one; the remainder becomes the EMU offset. Each step takes at least 1 point, so
            // zero-size rows or columns still advance. Example: 100 points over 48-point columns
            // gives 52 at index 1, then 4 at index 2; 4 < 48 stops, so index is 2 and the offset
            // is 4*12700 = 50800.
            index = 0;
            while (points >= Math.Max(1, size(index)))
            {
                points -= Math.Max(1, size(index));
                index++;
            }
            return (int)(points * EmuPerPoint);
        }

        private static LegendPosition ToLegendPosition(XlLegendPositionWrap position)
        {
            // Right and every other unmatched value map to Right.
            switch (position)
            {
                case XlLegendPositionWrap.xlLegendPositionBottom:
                    return LegendPosition.Bottom;
                case XlLegendPositionWrap.xlLegendPositionLeft:
                    return LegendPosition.Left;
                case XlLegendPositionWrap.xlLegendPositionTop:
                    return LegendPosition.Top;
                default:
                    return LegendPosition.Right;
            }
        }

        /// <summary>
        /// 単色の塗りつぶしを作成します。
        /// </summary>
        internal static CT_SolidColorFillProperties CreateFill(Color color)
        {
            // Only the R, G and B bytes are written; the alpha channel is dropped.
            return new CT_SolidColorFillProperties { srgbClr = new CT_SRgbColor { val = new[] { color.R, color.G, color.B } } };
        }

        /// <summary>
        /// 線の書式を作成します。色が空のときは null を返します。
        /// </summary>
        internal static CT_ShapeProperties CreateLine(Color color, float weight)
        {
            // Weight is in points, and 0 or less leaves the width unset. Example: 1.5 gives w =
            // 19050 EMU. Callers check for null before touching ln or solidFill.
            if (color.IsEmpty)
            {
                return null;
            }
            var line = new CT_LineProperties { solidFill = CreateFill(color) };
            if (0 < weight)
            {
                line.w = (int)(weight * EmuPerPoint);
                line.wSpecified = true;
            }
            return new CT_ShapeProperties { ln = line };
        }
    }

    /// <summary>
    /// グラフの系列です。
    /// </summary>
    internal class ExcelSeries : IExcelSeries
    {
        /// <summary>
        /// These values are only stored; Apply reads the line and marker settings when the chart is
        /// written, and Write reads Name and AxisGroup.
        /// </summary>
        public string Name { get; set; }
        public XlAxisGroupWrap AxisGroup { get; set; } = XlAxisGroupWrap.xlPrimary;
        public MsoLineStyleWrap LineStyle { get; set; } = MsoLineStyleWrap.msoLineSingle;
        public MsoLineDashStyleWrap LineDashStyle { get; set; } = MsoLineDashStyleWrap.msoLineSolid;
        public Color LineForeColor { get; set; }
        public float LineWeight { get; set; }
        public XlMarkerStyleWrap MarkerStyle { get; set; } = XlMarkerStyleWrap.xlMarkerStyleNone;
        public int MarkerSize { get; set; } = 5;
        public float MarkerWeight { get; set; }
        public Color MarkerForeColor { get; set; }
        public Color MarkerBackColor { get; set; }
        public XlColorIndexWrap MarkerBackColorIndex { get; set; } = XlColorIndexWrap.xlColorIndexAutomatic;

        /// <summary>
        /// 値の範囲を表します。
        /// </summary>
        internal IChartDataSource<double> Values { get; private set; }

        /// <summary>
        /// 項目の範囲を表します。
        /// </summary>
        internal IChartDataSource<double> XValues { get; private set; }

        public void SetValues(IExcelWorksheet sheet, CellRange range)
        {
            // The sheet is cast to ExcelWorksheet to reach its NPOI sheet, so any other
            // IExcelWorksheet throws InvalidCastException.
            Values = DataSources.FromNumericCellRange(((ExcelWorksheet)sheet).Sheet, ToAddress(range));
        }

        public void SetXValues(IExcelWorksheet sheet, CellRange range)
        {
            XValues = DataSources.FromNumericCellRange(((ExcelWorksheet)sheet).Sheet, ToAddress(range));
        }

        public void Dispose()
        {
        }

        /// <summary>
        /// 線とマーカーの書式を系列に書き込みます。
        /// </summary>
        internal void Apply(CT_LineSer series)
        {
            // The dash is set only when a line colour exists, because otherwise CreateLine returns
            // null and there is no ln to hold it.
            series.spPr = ExcelChart.CreateLine(LineForeColor, LineWeight);
            if (series.spPr != null)
            {
                series.spPr.ln.prstDash = new CT_PresetLineDashProperties { val = ToDash(LineDashStyle), valSpecified = true };
            }
            // A marker element is always written. Its size is clamped to 2..72 before the byte
            // cast, so 100 becomes 72 and 0 becomes 2.
            series.marker = new CT_Marker
            {
                symbol = new CT_MarkerStyle { val = ToMarker(MarkerStyle) },
                size = new CT_MarkerSize { val = (byte)Math.Max(2, Math.Min(72, MarkerSize)) },
                spPr = ExcelChart.CreateLine(MarkerForeColor, MarkerWeight),
            };
            // The fill hangs on the spPr that CreateLine creates only for a non-empty
            // MarkerForeColor. Without an outline colour, a None colour index or an empty
            // MarkerBackColor, the marker stays unfilled.
            if (series.marker.spPr != null && MarkerBackColorIndex != XlColorIndexWrap.xlColorIndexNone && !MarkerBackColor.IsEmpty)
            {
                series.marker.spPr.solidFill = ExcelChart.CreateFill(MarkerBackColor);
            }
        }

        /// <summary>
        /// Converts the 1-based CellRange to NPOI's 0-based address, whose arguments are rows
        /// first. Example: Row1=2, Row2=10, Column1=Column2=3 becomes rows 1 to 9 of column 2.
        /// </summary>
        private static CellRangeAddress ToAddress(CellRange range)
        {
            return new CellRangeAddress(range.Row1 - 1, range.Row2 - 1, range.Column1 - 1, range.Column2 - 1);
        }

        private static ST_PresetLineDashVal ToDash(MsoLineDashStyleWrap style)
        {
            // Styles without a case, including solid, give a solid line.
            switch (style)
            {
                case MsoLineDashStyleWrap.msoLineRoundDot:
                    return ST_PresetLineDashVal.sysDot;
                case MsoLineDashStyleWrap.msoLineDash:
                    return ST_PresetLineDashVal.dash;
                case MsoLineDashStyleWrap.msoLineDashDot:
                    return ST_PresetLineDashVal.dashDot;
                case MsoLineDashStyleWrap.msoLineDashDotDot:
                    return ST_PresetLineDashVal.lgDashDotDot;
                default:
                    return ST_PresetLineDashVal.solid;
            }
        }

        private static ST_MarkerStyle ToMarker(XlMarkerStyleWrap style)
        {
            // Styles without a case, including none, give no marker symbol.
            switch (style)
            {
                case XlMarkerStyleWrap.xlMarkerStyleSquare:
                    return ST_MarkerStyle.square;
                case XlMarkerStyleWrap.xlMarkerStyleDiamond:
                    return ST_MarkerStyle.diamond;
                case XlMarkerStyleWrap.xlMarkerStyleTriangle:
                    return ST_MarkerStyle.triangle;
                case XlMarkerStyleWrap.xlMarkerStyleX:
                    return ST_MarkerStyle.x;
                case XlMarkerStyleWrap.xlMarkerStyleStar:
                    return ST_MarkerStyle.star;
                case XlMarkerStyleWrap.xlMarkerStyleCircle:
                    return ST_MarkerStyle.circle;
                case XlMarkerStyleWrap.xlMarkerStylePlus:
                    return ST_MarkerStyle.plus;
                default:
                    return ST_MarkerStyle.none;
            }
        }
    }

    /// <summary>
    /// グラフの軸です (文字の書式は保存されません)。
    /// </summary>
    internal class ExcelAxis : IExcelAxis
    {
        /// <summary>
        /// These values are only stored; Apply writes the scale type, limits, line colour and major
        /// gridline colour.
        /// </summary>
        public XlScaleTypeWrap ScaleType { get; set; } = XlScaleTypeWrap.xlScaleLinear;
        public double MinimumScale { get; set; }
        public double MaximumScale { get; set; }
        public IExcelFont Font { get; } = new ExcelFont();
        public Color LineColor { get; set; }
        public Color MajorRuluColor { get; set; }
        public Color MinorRuluColor { get; set; }

        public void Dispose()
        {
        }

        /// <summary>
        /// 目盛と線の色を数値軸に書き込みます。
        /// </summary>
        internal void Apply(IValueAxis axis, CT_ValAx valAx)
        {
            // A logarithmic scale sets base 10; other scale types leave the base as it is.
            if (ScaleType == XlScaleTypeWrap.xlScaleLogarithmic)
            {
                axis.LogBase = 10;
            }
            axis.Minimum = MinimumScale;
            axis.Maximum = MaximumScale;
            valAx.spPr = ExcelChart.CreateLine(LineColor, 0);
            // Major gridlines are added only when MajorRuluColor is set; an empty LineColor
            // likewise leaves the axis line at its default.
            var rule = ExcelChart.CreateLine(MajorRuluColor, 0);
            if (rule != null)
            {
                valAx.majorGridlines = new CT_ChartLines { spPr = rule };
            }
        }
    }

    /// <summary>
    /// グラフの凡例です (文字の書式は保存されません)。
    /// </summary>
    internal class ExcelLegend : IExcelLegend
    {
        public XlLegendPositionWrap Position { get; set; } = XlLegendPositionWrap.xlLegendPositionRight;
        public IExcelFont Font { get; } = new ExcelFont();

        public void Dispose()
        {
        }
    }

    /// <summary>
    /// グラフのタイトルです。
    /// </summary>
    internal class ExcelTitle : IExcelTitle
    {
        public string Text { get; set; }

        public void Dispose()
        {
        }
    }

    /// <summary>
    /// グラフのプロットエリアです。
    /// </summary>
    internal class ExcelPlotArea : IExcelPlotArea
    {
        public Color BackColor { get; set; }
    }

    /// <summary>
    /// 文字の書式です。
    /// </summary>
    internal class ExcelFont : IExcelFont
    {
        public string Name { get; set; }
        public double Size { get; set; }
        public Color Color { get; set; }
        public bool Bold { get; set; }
        public bool Italic { get; set; }
        public bool Strikethrough { get; set; }
        public XlUnderlineStyleWrap Underline { get; set; } = XlUnderlineStyleWrap.xlUnderlineStyleNone;
    }
}
