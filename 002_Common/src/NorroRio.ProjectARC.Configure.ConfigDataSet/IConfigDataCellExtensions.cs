/*
 * Builds the printed text of a cell from its value: a DataMap entry for the value wins, otherwise
 * the value is formatted with the cell's DisplayFormat.
 */
using System;
using System.Windows.Forms;
using System.Linq.Expressions;

namespace NorroRio.ProjectARC.Configure.ConfigDataSet
{
    /// <summary>
    /// <see cref="IConfigDataCell"/> インターフェイスの拡張メソッドを提供します。
    /// </summary>
    public static class IConfigDataCellExtensions
    {
        /// <summary>
        /// 印刷用言語の文字列表記を取得する
        /// </summary>
        /// <param name="cell">対象セル</param>
        /// <returns>印刷用言語の文字列表記</returns>
        public static string GetPrintValue(this IConfigDataCell cell)
        {
            var value = cell.GetValue();
            if (cell.DataMap != null && cell.DataMap.Contains(value))
            {
                return Convert.ToString(cell.DataMap[value]);
            }
            else
            {
                // Numbers, dates and enums are IFormattable and use DisplayFormat with the current
                // culture, since the provider is null; an empty DisplayFormat gives the general
                // format.
                var format = value as IFormattable;
                if (format != null)
                {
                    return format.ToString(cell.DisplayFormat, null);
                }
                else
                {
                    return value.ToString();
                }
            }
        }
    }
}
