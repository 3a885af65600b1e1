/*
 * Holds two report-generation settings, one for daily and one for monthly reports, and round-trips
 * them through XML with XmlSerializer. The parameterless constructor fills in default template
 * paths under the application's startup folder. Serialize writes the whole object. Deserialize
 * reads a fresh instance and copies its two records onto this one.
 */
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace NorroRio.ProjectARC.Analyzer
{
    /// <summary>
    /// 帳票設定クラス。
    /// </summary>
    public class ReportConfig : ICompress
    {
        /// <summary>
        /// 日単位の帳票生成設定。
        /// </summary>
        public ReportConfigRecord DayReportConfigRecord { get; set; }

        /// <summary>
        /// 月単位の帳票生成設定。
        /// </summary>
        public ReportConfigRecord MonthReportConfigRecord { get; set; }

        /// <summary>
        /// デフォルトの情報でインスタンスを初期化する。
        /// </summary>
        public ReportConfig() : this(new ReportConfigRecord(), new ReportConfigRecord())
        {
            // Application.StartupPath ties the default to the running executable's folder, so the
            // daily template resolves to Template\DailyReportSample.xlsx beside it.
            DayReportConfigRecord.TemplateFilePath = Path.Combine(Application.StartupPath, "Template", "DailyReportSample.xlsx");
            MonthReportConfigRecord.TemplateFilePath = Path.Combine(Application.StartupPath, "Template", "MonthlyReportSample.xlsx");
        }

        /// <summary>
        /// 指定した情報でインスタンスを初期化する。
        /// </summary>
        /// <param name="dayReportConfigRecord">日単位の帳票生成設定。</param>
        /// <param name="monthReportConfigRecord">月単位の帳票生成設定。</param>
        public ReportConfig(ReportConfigRecord dayReportConfigRecord, ReportConfigRecord monthReportConfigRecord)
        {
            this.DayReportConfigRecord = dayReportConfigRecord;
            this.MonthReportConfigRecord = monthReportConfigRecord;
        }

        #region Method

        /// <summary>
        /// ストリームに対してこのインスタンスをシリアライズする。
        /// </summary>
        /// <param name="stream">シリアライズ先ストリーム。</param>
        public void Serialize(Stream stream)
        {
            XmlSerializer xml = new XmlSerializer(typeof(ReportConfig));
            xml.Serialize(stream, this);
        }

        /// <summary>
        /// ストリームから情報をデシリアライズする。
        /// </summary>
        /// <param name="stream">デシリアライズ元ストリーム。</param>
        public void Deserialize(Stream stream)
        {
            XmlSerializer xml = new XmlSerializer(typeof(ReportConfig));
            // XmlSerializer builds the object through the public parameterless constructor, so the
            // default template paths are set first and only values present in the stream overwrite
            // them.
            ReportConfig config = (ReportConfig)xml.Deserialize(stream);

            // Copying the records instead of returning the new object lets callers keep their
            // existing reference to this instance.
            this.DayReportConfigRecord = config.DayReportConfigRecord;
            this.MonthReportConfigRecord = config.MonthReportConfigRecord;
        }

        #endregion
    }
}
