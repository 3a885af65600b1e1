/*
 * Defines the kinds of analyzer data and two lookups on them: a localized display name from the
 * resources, and the horizontal text alignment from System.Drawing. Both lookups throw
 * InvalidEnumArgumentException for values outside the three members.
 */
using System.ComponentModel;
using System.Drawing;

namespace NorroRio.ProjectARC.Analyzer
{
    public enum DataKind
    {
        NumberData,

        Message,

        MarkerText,
    }

    public static class DataKindExtentions
    {
        /// <summary>表示名を取得します。</summary>
        public static string GetDisplayName(this DataKind dataKind)
        {
            switch (dataKind)
            {
                case DataKind.NumberData: return Properties.Resources.DataKind_NumberData;
                case DataKind.Message: return Properties.Resources.DataKind_Message;
                case DataKind.MarkerText: return Properties.Resources.DataKind_MarkerText;
            }

            throw new InvalidEnumArgumentException("dataKind", (int)dataKind, dataKind.GetType());
        }

        public static StringAlignment GetAlignment(this DataKind dataKind)
        {
            switch (dataKind)
            {
                // 数値データの場合は右寄せ
                case DataKind.NumberData: return StringAlignment.Far;
                // Message and marker text align to the near edge, which is the left side in
                // left-to-right layout.
                case DataKind.Message: return StringAlignment.Near;
                case DataKind.MarkerText: return StringAlignment.Near;
            }

            throw new InvalidEnumArgumentException("dataKind", (int)dataKind, dataKind.GetType());
        }
    }
}
