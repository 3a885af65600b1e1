using System;

namespace NorroRio.ExcelInterop
{
    /// <summary>
    /// Excel のワークシートを表します。行・列番号は Excel と同じく 1 から数えます。
    /// </summary>
    public interface IExcelWorksheet : IDisposable
    {
        /// <summary>
        /// 指定されたセルを左上として値を書き込みます。数値に読める文字列は数値として書き込みます。
        /// </summary>
        void SetValue(int row, int column, object[,] values);

        /// <summary>
        /// 指定された範囲の値を取得します。配列の添字は 1 から始まります。
        /// </summary>
        object[,] GetValue(int top, int left, int rows, int columns);

        /// <summary>
        /// 使用範囲を取得します。
        /// </summary>
        ExcelRange GetUsedRange();

        /// <summary>
        /// 指定された範囲に表示形式を設定します。
        /// </summary>
        /// <param name="row">先頭行</param>
        /// <param name="column">先頭列名 ("A" など)</param>
        /// <param name="rows">行数</param>
        /// <param name="columns">列数</param>
        /// <param name="format">表示形式</param>
        void SetNumberFormatLocal(int row, string column, int rows, int columns, string format);

        /// <summary>
        /// グラフを追加します。位置と大きさはポイントで指定します。
        /// </summary>
        IExcelChart AddChart(int left, int top, int width, int height);

        /// <summary>
        /// シートを複製し、指定された名前を付けます。
        /// </summary>
        IExcelWorksheet Copy(string name);

        /// <summary>
        /// シートを削除します。
        /// </summary>
        void Delete();
    }

    /// <summary>
    /// セル範囲 (行・列番号は 1 から) を表します。
    /// </summary>
    public class ExcelRange
    {
        public int Top { get; private set; }
        public int Left { get; private set; }
        public int Rows { get; private set; }
        public int Columns { get; private set; }

        public ExcelRange(int top, int left, int rows, int columns)
        {
            Top = top;
            Left = left;
            Rows = rows;
            Columns = columns;
        }
    }

    /// <summary>
    /// グラフの系列が参照するセル範囲 (行・列番号は 1 から) を表します。
    /// </summary>
    public class CellRange
    {
        public int Column1 { get; private set; }
        public int Column2 { get; private set; }
        public int Row1 { get; private set; }
        public int Row2 { get; private set; }

        public CellRange(int column1, int column2, int row1, int row2)
        {
            Column1 = column1;
            Column2 = column2;
            Row1 = row1;
            Row2 = row2;
        }
    }
}
