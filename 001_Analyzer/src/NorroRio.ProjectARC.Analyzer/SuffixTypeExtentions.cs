/*
 * Maps each SuffixType to a display name and to a suffix string for daily or monthly report
 * output. Name lookups read localized strings from the project resources, and suffix builders
 * format either a sequence number or a date. The day and month variants differ only for
 * DateTimeDay, which uses a day-level name and format for daily output and a month-level one for
 * monthly output. Any value outside the three defined members throws InvalidEnumArgumentException.
 */
using System;
using System.ComponentModel;

namespace NorroRio.ProjectARC.Analyzer
{
    /// <summary>
    /// サフィックス種別ごとのヘルパー拡張メソッドを管理するクラス。
    /// </summary>
    public static class SuffixTypeExtentions
    {
        /// <summary>
        /// 日単位の帳票出力のサフィックス種別名を取得する。
        /// </summary>
        /// <param name="suffixType"></param>
        /// <returns></returns>
        public static string GetDayReportName(this SuffixType suffixType)
        {
            switch (suffixType)
            {
                case SuffixType.None: return Properties.Resources.SuffixType_None;
                case SuffixType.SequenceNumber: return Properties.Resources.SuffixType_SequentialNumber;
                case SuffixType.DateTimeDay: return Properties.Resources.SuffixType_DateTimeDay;
                // The int cast puts the undefined numeric value into the exception message.
                default: throw new InvalidEnumArgumentException("suffixType", (int)suffixType, suffixType.GetType());
            }
        }

        /// <summary>
        /// 月単位の帳票出力のサフィックス種別名を取得する。
        /// </summary>
        /// <param name="suffixType"></param>
        /// <returns></returns>
        public static string GetMonthReportName(this SuffixType suffixType)
        {
            switch (suffixType)
            {
                case SuffixType.None: return Properties.Resources.SuffixType_None;
                case SuffixType.SequenceNumber: return Properties.Resources.SuffixType_SequentialNumber;
                // For monthly reports DateTimeDay shows the month resource name, which matches the
                // yyyyMM format that CreateMonthSuffix uses.
                case SuffixType.DateTimeDay: return Properties.Resources.SuffixType_DateTimeMonth;
                default: throw new InvalidEnumArgumentException("suffixType", (int)suffixType, suffixType.GetType());
            }
        }

        /// <summary>
        /// 日単位のサフィックスを生成する。
        /// </summary>
        /// <param name="suffix"></param>
        /// <param name="number"></param>
        /// <param name="time"></param>
        /// <returns></returns>
        public static string CreateDaySuffix(this SuffixType suffix, int number, DateTime time)
        {
            switch (suffix)
            {
                case SuffixType.None: return string.Empty;
                // D3 zero-pads to at least three digits, so 7 becomes "007", 1234 stays "1234" and
                // -5 becomes "-005".
                case SuffixType.SequenceNumber: return number.ToString("D3");
                // Year, month and day digits with no separators, so each calendar day gives its
                // own suffix.
                case SuffixType.DateTimeDay: return time.ToString("yyyyMMdd");
                default: throw new InvalidEnumArgumentException("suffix", (int)suffix, suffix.GetType());
            }
        }

        /// <summary>
        /// 月単位のサフィックスを生成する。
        /// </summary>
        /// <param name="suffix"></param>
        /// <param name="number"></param>
        /// <param name="time"></param>
        /// <returns></returns>
        public static string CreateMonthSuffix(this SuffixType suffix, int number, DateTime time)
        {
            switch (suffix)
            {
                case SuffixType.None: return string.Empty;
                case SuffixType.SequenceNumber: return number.ToString("D3");
                // The day is dropped, so every time within one month gives the same suffix text.
                case SuffixType.DateTimeDay: return time.ToString("yyyyMM");
                default: throw new InvalidEnumArgumentException("suffix", (int)suffix, suffix.GetType());
            }
        }
    }
}
