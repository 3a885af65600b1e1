/*
 * Collects error records and joins their formatted messages into one string in list order, with
 * nothing added between them. With no records, the result is an empty string.
 */
using System.Collections.Generic;

namespace NorroRio.ProjectARC.Configure
{
    public class ErrorReferenceNoInfo
    {
        public List<ErrorReferenceNoRecord> Records { get; set; }

        public ErrorReferenceNoInfo()
        {
            this.Records = new List<ErrorReferenceNoRecord>();
        }

        public string GetMessageText()
        {
            string mes = string.Empty;
            foreach (var rec in Records)
            {
                mes += rec.GetMessageText();
            }
            return mes;
        }
    }
}
