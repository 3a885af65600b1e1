/*
 * Carries one cell's command exchange: the cell, its reference number, the bytes to send and the
 * bytes received, plus a pattern number and a step number.
 */
using NorroRio.Communication;
using NorroRio.ProjectARC.Configure.ConfigDataSet;

namespace NorroRio.ProjectARC.Configure
{
    public class ProgramableCommandRecord : ICommandRecord
    {
        public int PatternNo { get; set; }
        public int StepNo { get; set; }
        public IConfigDataCell Cell { get; private set; }
        public int ReferenceNo { get; set; }
        public byte[] SendData { get; set; }
        /// <summary>
        /// No constructor sets this, so it stays null until assigned.
        /// </summary>
        public byte[] ReceiveData { get; set; }

        /// <summary>
        /// With only a cell given, reference number, pattern and step start at 0 and SendData
        /// starts as null.
        /// </summary>
        public ProgramableCommandRecord(IConfigDataCell cell)
            : this(cell, 0, null) { }
        public ProgramableCommandRecord(IConfigDataCell cell, int referenceNo, byte[] sendData)
            : this(cell, referenceNo, sendData, 0, 0) { }
        public ProgramableCommandRecord(IConfigDataCell cell, int referenceNo, byte[] sendData, int patternNo, int stepNo)
        {
            this.Cell = cell;
            this.ReferenceNo = referenceNo;
            this.SendData = sendData;
            this.PatternNo = patternNo;
            this.StepNo = stepNo;
        }

    }
}
