namespace NorroRio.ExcelInterop
{
    /// <summary>
    /// Excel ブックを扱うオブジェクトを作成します。
    /// </summary>
    public static class ExcelFileFactory
    {
        /// <summary>
        /// Excel ブックを扱うオブジェクトを作成します (NPOI で読み書きするので Excel 本体は不要です)。
        /// </summary>
        public static IExcelFile Create()
        {
            return new ExcelFile();
        }
    }
}
