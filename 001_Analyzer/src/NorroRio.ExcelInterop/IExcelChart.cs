/*
 * Defines the chart model callers work with: a chart exposes its title, legend, plot area, series
 * and axes as separate objects. ExcelChart reads their settings when it writes the chart. Colours
 * use Color.Empty for no setting, and for an empty colour the implementation writes nothing.
 */
using System;
using System.Drawing;

namespace NorroRio.ExcelInterop
{
    /// <summary>
    /// ワークシート上のグラフを表します。
    /// </summary>
    public interface IExcelChart : IDisposable
    {
        XlChartTypeWrap Type { get; set; }
        bool HasTitle { get; set; }
        bool HasLegend { get; set; }
        IExcelPlotArea PlotArea { get; }

        IExcelTitle GetTitle();
        IExcelLegend GetLegend();
        /// <summary>
        /// Each call adds a new series; the order of calls is the plot order within the series'
        /// axis group.
        /// </summary>
        IExcelSeries AddSeries();
        bool GetHasAxis(XlAxisTypeWrap type, XlAxisGroupWrap group);
        /// <summary>
        /// The same type and group pair returns the same axis object, so its settings accumulate.
        /// </summary>
        IExcelAxis GetAxis(XlAxisTypeWrap type, XlAxisGroupWrap group);
        void SetElement(MsoChartElementTypeWrap element);
    }

    /// <summary>
    /// グラフのプロットエリアを表します。
    /// </summary>
    public interface IExcelPlotArea
    {
        Color BackColor { get; set; }
    }

    /// <summary>
    /// グラフのタイトルを表します。
    /// </summary>
    public interface IExcelTitle : IDisposable
    {
        string Text { get; set; }
    }

    /// <summary>
    /// グラフの凡例を表します。
    /// </summary>
    public interface IExcelLegend : IDisposable
    {
        XlLegendPositionWrap Position { get; set; }
        IExcelFont Font { get; }
    }

    /// <summary>
    /// グラフの系列を表します。
    /// </summary>
    public interface IExcelSeries : IDisposable
    {
        string Name { get; set; }
        XlAxisGroupWrap AxisGroup { get; set; }
        MsoLineStyleWrap LineStyle { get; set; }
        MsoLineDashStyleWrap LineDashStyle { get; set; }
        Color LineForeColor { get; set; }
        float LineWeight { get; set; }
        XlMarkerStyleWrap MarkerStyle { get; set; }
        int MarkerSize { get; set; }
        float MarkerWeight { get; set; }
        Color MarkerForeColor { get; set; }
        Color MarkerBackColor { get; set; }
        XlColorIndexWrap MarkerBackColorIndex { get; set; }

        /// <summary>
        /// Ranges are 1-based. The implementation casts the sheet to ExcelWorksheet, so other
        /// implementations cannot be passed.
        /// </summary>
        void SetValues(IExcelWorksheet sheet, CellRange range);
        void SetXValues(IExcelWorksheet sheet, CellRange range);
    }

    /// <summary>
    /// グラフの軸を表します。
    /// </summary>
    public interface IExcelAxis : IDisposable
    {
        XlScaleTypeWrap ScaleType { get; set; }
        double MinimumScale { get; set; }
        double MaximumScale { get; set; }
        IExcelFont Font { get; }
        Color LineColor { get; set; }
        /// <summary>
        /// When set, MajorRuluColor adds major gridlines to value axes.
        /// </summary>
        Color MajorRuluColor { get; set; }
        Color MinorRuluColor { get; set; }
    }

    /// <summary>
    /// 文字の書式を表します。
    /// </summary>
    public interface IExcelFont
    {
        string Name { get; set; }
        double Size { get; set; }
        Color Color { get; set; }
        bool Bold { get; set; }
        bool Italic { get; set; }
        bool Strikethrough { get; set; }
        XlUnderlineStyleWrap Underline { get; set; }
    }
}
