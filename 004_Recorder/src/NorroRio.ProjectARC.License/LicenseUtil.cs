/*
 * Exposes one LicenseInfo built once during static initialization, so every read of Info returns
 * the same unlicensed instance.
 */
namespace NorroRio.ProjectARC.License
{
    /// <summary>
    /// 使用中のライセンスの情報を提供します。ライセンスキーがないので、常にライセンスなしの版として動作します。
    /// </summary>
    public static class LicenseUtil
    {
        private static readonly LicenseInfo _info = CreateUnlicensedInfo();

        /// <summary>
        /// ライセンス情報を取得します。
        /// </summary>
        public static LicenseInfo Info
        {
            get { return _info; }
        }

        /// <summary>
        /// ライセンスなしの版の情報を作成します。
        /// </summary>
        private static LicenseInfo CreateUnlicensedInfo()
        {
            // By position: 10 devices, no FTP download or device status, 50 datas, 10 groups, 10
            // datas per group, interval limit 10, 3600 trend and memory samples.
            return new LicenseInfo(
                LicenseType.Unlicensed,
                new OperationLicenseInfo(10, false, false),
                new RecorderLicenseInfo(50, 10, 10, 10, 3600, 3600),
                new AnalysisLicenseInfo(false));
        }
    }
}
