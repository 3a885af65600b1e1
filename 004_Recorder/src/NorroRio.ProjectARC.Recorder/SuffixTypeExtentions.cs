/*
 * Gives the localized display name for each SuffixType value by reading the generated resource
 * class, so the current UI culture decides the text. Six members are handled: a sequence number
 * and five date-time resolutions from month down to seconds.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace NorroRio.ProjectARC.Recorder
{
    public static class SuffixTypeExtentions
    {
        /// <summary>
        /// 付け加える文字列の種別に対する表示文字列を返す。
        /// </summary>
        /// <param name="suffixType">付け加える文字列の種別</param>
        /// <returns>付け加える文字列の種別表示文字列</returns>
        public static string GetDisplayName( this SuffixType suffixType )
        {
            switch( suffixType )
            {
                case SuffixType.SequenceNumber:
                    return Properties.Resources.SuffixType_SequentialNumber;

                // DateTimeFull has no resource of its own and is labelled with the
                // seconds-resolution text, the finest of the date-time options.
                case SuffixType.DateTimeFull:
                    return Properties.Resources.SuffixType_DateTimeSecond;

                case SuffixType.DateTimeMinute:
                    return Properties.Resources.SuffixType_DateTimeMinute;

                case SuffixType.DateTimeHour:
                    return Properties.Resources.SuffixType_DateTimeHour;

                case SuffixType.DateTimeDay:
                    return Properties.Resources.SuffixType_DateTimeDay;

                case SuffixType.DateTimeMonth:
                    return Properties.Resources.SuffixType_DateTimeMonth;

                // Any value outside the six handled members, for example an integer cast to
                // SuffixType, lands here and throws rather than returning null.
                default:
                    throw new InvalidEnumArgumentException( "suffixType", (int)suffixType, suffixType.GetType() );
            }
        }
    }
}
