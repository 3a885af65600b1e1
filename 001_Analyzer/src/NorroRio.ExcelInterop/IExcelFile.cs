using System;

namespace NorroRio.ExcelInterop
{
    /// <summary>
    /// Excel ブックを表します。
    /// </summary>
    public interface IExcelFile : IDisposable
    {
        /// <summary>
        /// 空のシートを 1 枚持つ新しいブックを作成します。
        /// </summary>
        void CreateNew();

        /// <summary>
        /// 指定されたファイルのブックを開きます。
        /// </summary>
        void Open(string path);

        /// <summary>
        /// 指定されたインデックス (0 から) のシートを取得します。
        /// </summary>
        IExcelWorksheet GetWorkSheet(int index);

        /// <summary>
        /// ブックを開いたときの形式 (新規は .xlsx) で保存します。
        /// </summary>
        void Save(string path);

        /// <summary>
        /// ブックを指定された形式で保存します。
        /// </summary>
        void Save(string path, XlFileFormatWrapper format);

        /// <summary>
        /// 使用範囲を既定のプリンタに印刷します。
        /// </summary>
        /// <param name="allSheets">true: 全シート、false: 先頭シートのみ</param>
        void Print(bool allSheets);

        /// <summary>
        /// ブックを閉じます。
        /// </summary>
        void Close();
    }
}
