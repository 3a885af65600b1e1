namespace NorroRio.ExcelInterop
{
    // Excel の列挙値をそのままの値で写した列挙型です。

    /// <summary>
    /// 保存するファイル形式を表します (XlFileFormat)。
    /// </summary>
    public enum XlFileFormatWrapper
    {
        /// <summary>Excel 97-2003 ブック (.xls)</summary>
        xlExcel8 = 56,
        /// <summary>Excel ブック (.xlsx)</summary>
        xlOpenXMLWorkbook = 51,
    }

    /// <summary>
    /// グラフの種類を表します (XlChartType)。
    /// </summary>
    public enum XlChartTypeWrap
    {
        /// <summary>折れ線</summary>
        xlLine = 4,
    }

    /// <summary>
    /// 軸の種類を表します (XlAxisType)。
    /// </summary>
    public enum XlAxisTypeWrap
    {
        /// <summary>項目軸</summary>
        xlCategory = 1,
        /// <summary>数値軸</summary>
        xlValue = 2,
    }

    /// <summary>
    /// 軸のグループを表します (XlAxisGroup)。
    /// </summary>
    public enum XlAxisGroupWrap
    {
        /// <summary>主軸</summary>
        xlPrimary = 1,
        /// <summary>第 2 軸</summary>
        xlSecondary = 2,
    }

    /// <summary>
    /// 軸の目盛の種類を表します (XlScaleType)。
    /// </summary>
    public enum XlScaleTypeWrap
    {
        /// <summary>線形</summary>
        xlScaleLinear = -4132,
        /// <summary>対数</summary>
        xlScaleLogarithmic = -4133,
    }

    /// <summary>
    /// 凡例の位置を表します (XlLegendPosition)。
    /// </summary>
    public enum XlLegendPositionWrap
    {
        xlLegendPositionBottom = -4107,
        xlLegendPositionCustom = -4161,
        xlLegendPositionLeft = -4131,
        xlLegendPositionRight = -4152,
        xlLegendPositionTop = -4160,
    }

    /// <summary>
    /// マーカーの形を表します (XlMarkerStyle)。
    /// </summary>
    public enum XlMarkerStyleWrap
    {
        /// <summary>
        /// None is -4142 here, as in XlColorIndexWrap and XlUnderlineStyleWrap; the enums are
        /// separate types, so the equal values do not clash.
        /// </summary>
        xlMarkerStyleNone = -4142,
        xlMarkerStyleSquare = 1,
        xlMarkerStyleDiamond = 2,
        xlMarkerStyleTriangle = 3,
        /// <summary>
        /// X is negative while the other shapes are small positive numbers; each value follows
        /// Excel, not the order of this list.
        /// </summary>
        xlMarkerStyleX = -4168,
        xlMarkerStyleStar = 5,
        xlMarkerStyleCircle = 8,
        xlMarkerStylePlus = 9,
    }

    /// <summary>
    /// 色のインデックスを表します (XlColorIndex)。
    /// </summary>
    public enum XlColorIndexWrap
    {
        /// <summary>色なし</summary>
        xlColorIndexNone = -4142,
        /// <summary>自動</summary>
        xlColorIndexAutomatic = -4105,
    }

    /// <summary>
    /// 下線の種類を表します (XlUnderlineStyle)。
    /// </summary>
    public enum XlUnderlineStyleWrap
    {
        xlUnderlineStyleNone = -4142,
        xlUnderlineStyleSingle = 2,
    }

    /// <summary>
    /// 線の種類を表します (MsoLineStyle)。
    /// </summary>
    public enum MsoLineStyleWrap
    {
        msoLineSingle = 1,
    }

    /// <summary>
    /// 破線の種類を表します (MsoLineDashStyle)。
    /// </summary>
    public enum MsoLineDashStyleWrap
    {
        /// <summary>
        /// These are Office MsoLineDashStyle numbers; the gaps between them are intended and must
        /// not be closed up.
        /// </summary>
        msoLineSolid = 1,
        msoLineRoundDot = 3,
        msoLineDash = 4,
        msoLineDashDot = 5,
        msoLineDashDotDot = 6,
    }

    /// <summary>
    /// グラフ要素の表示設定を表します (MsoChartElementType)。
    /// </summary>
    public enum MsoChartElementTypeWrap
    {
        /// <summary>主項目軸を表示する</summary>
        msoElementPrimaryCategoryAxisShow = 349,
    }
}
