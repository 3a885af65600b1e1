/*
 * Pairs a reference number with an error message and formats them through a resource template. The
 * template receives a newline, the number and the message as arguments 0, 1 and 2.
 */
using System;

namespace NorroRio.ProjectARC.Configure
{
    public class ErrorReferenceNoRecord
    {
        public int ReferenceNo { get; set; }
        public string ErrorMessage { get; set; }

        /// <summary>
        /// Defaults to reference number -1 and an empty message.
        /// </summary>
        public ErrorReferenceNoRecord() : this(-1, string.Empty) { }
        public ErrorReferenceNoRecord(int referenceNo, string errorMessage)
        {
            this.ReferenceNo = referenceNo;
            this.ErrorMessage = errorMessage;
        }

        public string GetMessageText()
        {
            return string.Format(
                NorroRio.ProjectARC.Configure.Properties.Resources.ErrorReferenceNoRecord_MessageFormat,
                Environment.NewLine,
                this.ReferenceNo,
                this.ErrorMessage);
        }
    }
}
