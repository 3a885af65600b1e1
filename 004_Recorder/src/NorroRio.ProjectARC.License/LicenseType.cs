namespace NorroRio.ProjectARC.License
{
    /// <summary>
    /// ライセンスの種類を表します。
    /// </summary>
    public enum LicenseType
    {
        /// <summary>
        /// ライセンスなし
        /// </summary>
        Unlicensed,

        /// <summary>
        /// 試用ライセンス
        /// </summary>
        Trial,
    }
}
