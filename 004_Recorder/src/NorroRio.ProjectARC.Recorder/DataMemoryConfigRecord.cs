/*
 * Holds one group's data memory settings: folder, file name, interval, recording mode, time
 * window, file splitting and file name suffix. The parameterless constructor exists for XML
 * serialization and fills defaults through the two-argument one, with the documents folder and an
 * empty file name. GetMemoryInterval turns the interval value and unit into a TimeSpan. Validate
 * checks the settings in order against the current license and reports the first problem as a
 * resource message.
 */
using System;
using System.ComponentModel;
using System.Linq;
using NorroRio.ProjectARC.License;
using NorroRio.ProjectARC.Recorder.Properties;

namespace NorroRio.ProjectARC.Recorder
{
    /// <summary>
    /// データメモリ記録設定（１つのグループ分）
    /// </summary>
    public class DataMemoryConfigRecord
    {
        /// <summary>
        /// 保存先フォルダ
        /// </summary>
        public string DirectoryName { get; set; }

        /// <summary>
        /// ファイル名
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// 記録間隔の値
        /// </summary>
        public int IntervalValue { get; set; }

        /// <summary>
        /// 記録間隔の単位
        /// </summary>
        public IntervalUnitType IntervalUnit { get; set; }

        /// <summary>
        /// 記録動作モード
        /// </summary>
        public MemoryMode MemoryMode { get; set; }

        /// <summary>
        /// 時刻指定での記録開始時刻
        /// </summary>
        public DateTime MemoryStartTime { get; set; }

        /// <summary>
        /// 時刻指定での記録終了時刻
        /// </summary>
        public DateTime MemoryEndTime { get; set; }

        /// <summary>
        /// ファイル分割方法
        /// </summary>
        public FileSplitType FileSplitType { get; set; }

        /// <summary>
        /// 毎月分割する日時
        /// </summary>
        public DateTime MonthSetDateTime { get; set; }

        /// <summary>
        /// 毎日分割する時刻
        /// </summary>
        public DateTime EveryDaySetDateTime { get; set; }

        /// <summary>
        /// ファイルを分割するデータ数（データ点数×記録回数）
        /// </summary>
        public decimal DataCount { get; set; }

        /// <summary>
        /// ファイル名に付け加える文字列の種別
        /// </summary>
        public SuffixType SuffixType { get; set; }

        /// <summary>
        /// コンストラクタ（XML シリアライズ用）
        /// </summary>
        public DataMemoryConfigRecord()
            : this(DirectoryHierarchy.MyDocumentsDirectory, string.Empty)
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="directoryName">保存先フォルダ</param>
        /// <param name="fileName">ファイル名</param>
        public DataMemoryConfigRecord(string directoryName, string fileName)
        {
            // Defaults are a 1-second interval, manual mode, a 00:00 to 23:59 window today,
            // splitting by a data count of 1080000 and a sequence-number suffix.
            DirectoryName = directoryName;
            FileName = fileName;
            IntervalValue = 1;
            IntervalUnit = IntervalUnitType.Second;
            MemoryMode = MemoryMode.Manual;
            MemoryStartTime = DateTime.Today;
            MemoryEndTime = DateTime.Today.AddHours(23).AddMinutes(59);
            FileSplitType = FileSplitType.DataCount;
            // Midnight on the first day of the current month.
            MonthSetDateTime = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            EveryDaySetDateTime = DateTime.Today;
            DataCount = 1080000;
            SuffixType = SuffixType.SequenceNumber;
        }

        /// <summary>
        /// 記録間隔を取得します。
        /// </summary>
        public TimeSpan GetMemoryInterval()
        {
            // IntervalValue 5 with Minute gives 5 minutes, and the value is not checked here.
            switch (IntervalUnit)
            {
                case IntervalUnitType.Date:
                    return TimeSpan.FromDays(IntervalValue);
                case IntervalUnitType.Hour:
                    return TimeSpan.FromHours(IntervalValue);
                case IntervalUnitType.Minute:
                    return TimeSpan.FromMinutes(IntervalValue);
                case IntervalUnitType.Second:
                    return TimeSpan.FromSeconds(IntervalValue);
                default:
                    // An unit value outside the four cases, for example one cast from a number,
                    // throws instead of returning a default.
                    throw new InvalidEnumArgumentException("IntervalUnit", (int)IntervalUnit, IntervalUnit.GetType());
            }
        }

        /// <summary>
        /// 記録間隔を取得します（<see cref="GetMemoryInterval"/>と同じ）。
        /// </summary>
        public TimeSpan GetIntarval()
        {
            // Returns the same result as GetMemoryInterval.
            return GetMemoryInterval();
        }

        /// <summary>
        /// 設定値でデータメモリを開始できるか検証します。
        /// </summary>
        /// <param name="message">検証に失敗したときのメッセージ</param>
        /// <returns>開始できるとき true</returns>
        public bool Validate(out string message)
        {
            // Starts empty so a successful check returns an empty message.
            message = string.Empty;

            // Checked first, so a record made by the parameterless constructor fails until
            // FileName is set.
            if (string.IsNullOrEmpty(FileName))
            {
                message = Resources.DataMemory_ValidateFailed_FileNameIsEmpty;
                return false;
            }

            // LicenseUtil always reports the unlicensed type, so these checks use the unlicensed
            // limits.
            var license = LicenseUtil.Info.Type;
            // IsDefined runs before the license calls, and the short-circuiting || skips them for
            // undefined units; the value must be in the unit's supported list, and the data count
            // matters only when splitting by count.
            if (!Enum.IsDefined(typeof(IntervalUnitType), IntervalUnit)
                || !IntervalUnit.GetLicenseEnabled(license)
                || !IntervalUnit.GetSupportInterval(license).Contains(IntervalValue)
                || !Enum.IsDefined(typeof(MemoryMode), MemoryMode)
                || !Enum.IsDefined(typeof(FileSplitType), FileSplitType)
                || !Enum.IsDefined(typeof(SuffixType), SuffixType)
                || (FileSplitType == FileSplitType.DataCount && DataCount <= 0))
            {
                message = Resources.DataMemoryConfigRecord_InvalidValueProperty;
                return false;
            }

            // Only the time of day is compared, so a 08:00 start and a 08:00 end on different
            // dates are still rejected.
            if (MemoryMode == MemoryMode.SetTime && MemoryStartTime.TimeOfDay == MemoryEndTime.TimeOfDay)
            {
                message = Resources.DataMemoryConfigForm_EqualTime;
                return false;
            }

            // Reached only when every check has passed.
            return true;
        }
    }
}
