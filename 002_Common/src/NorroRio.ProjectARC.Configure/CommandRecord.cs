/*
 * Describes one unit of a device read or write: the cell concerned, its reference number, the
 * bytes to send and those received, whether it is a normal or special command, and the order in
 * which it runs. Constructors chain toward the five-argument form, filling unspecified parts with
 * zero, NormalCell or null.
 */
using NorroRio.ProjectARC.Configure.ConfigDataSet;

namespace NorroRio.ProjectARC.Configure
{
    /// <summary>
    /// 読み込みまたは書き込みの単位を保持するクラスです。
    /// </summary>
    public class CommandRecord
        : ICommandRecord
    {
        /// <summary>
        /// 値を保持するセル。
        /// </summary>
        public IConfigDataCell Cell{get; private set;}
        
        /// <summary>
        /// 参照NO。
        /// </summary>
        public int ReferenceNo{get;set;}
        
        /// <summary>
        /// コマンドの送信値。
        /// </summary>
        public byte[] SendData { get; set; }
        
        /// <summary>
        /// コマンドの受信値。
        /// </summary>
        public byte[] ReceiveData { get; set; }
        
        /// <summary>
        /// 通常のコマンドか特異なコマンドかを表す <see cref="CellType"/> メンバーを取得します。
        /// </summary>
        public CellType CellType { get; private set; }

        /// <summary>
        /// コマンドを実行する順序を取得します。
        /// </summary>
        public int Priority { get; private set; }
        
        /// <summary>
        /// 単一
        /// </summary>
        /// <param name="cell"></param>
        public CommandRecord(IConfigDataCell cell)
            : this(cell, (short)0)
        { }
        /// <summary>
        /// The short reference number widens to int; the record becomes a normal cell with no send
        /// data, and ReceiveData stays null until assigned.
        /// </summary>
        public CommandRecord(IConfigDataCell cell, short refNo)
            : this(cell, refNo, CellType.NormalCell, null)
        { }

        
        /// <summary>
        /// Priority defaults to 0.
        /// </summary>
        public CommandRecord(IConfigDataCell cell, int refNo, CellType type, byte[] send)
            : this(cell, refNo, type, 0, send)
        { }

        public CommandRecord(IConfigDataCell cell, int refNo, CellType type, int priority, byte[] send)
        {
            this.Cell = cell;
            this.ReferenceNo = refNo;
            this.CellType = type;
            this.Priority = priority;
            SendData = send;
        }
    }
}
