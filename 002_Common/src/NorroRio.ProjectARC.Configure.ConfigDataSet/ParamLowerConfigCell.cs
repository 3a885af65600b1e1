/*
 * Holds the low two bytes of a float owned by a ParamConcatConfigCell. It has no editor and
 * accepts any value. Its outgoing bytes are derived from the parent's current float, and its edit
 * state comes from comparing its before value with its command value.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;


namespace NorroRio.ProjectARC.Configure.ConfigDataSet
{
    public class ParamLowerConfigCell : ConfigDataCell<byte[]>
    {
        protected ParamConcatConfigCell ConcatCell { get; private set; }

        /// <summary>
        /// Defers to the parent, so both halves are flagged together when either one was edited.
        /// </summary>
        public override bool IsUpdateByNeed { get { return ConcatCell.IsUpdateByNeed; } }

        public ParamLowerConfigCell(ParamConcatConfigCell concatCell, int refCode, NorroRio.Communication.DeviceFunction[] functionCode)
            : base(refCode, functionCode, CreateNullEditor, new Func<byte[], bool>(Validate), CreateConvertBytes(concatCell), ConvertItem)
        {
            this.ConcatCell = concatCell;
            this.DefaultValue = new byte[2] {
                    (byte)0x00, (byte)0x00
                };
        }

        protected static bool Validate(byte[] value)
        {
            return true;
        }

        protected static Control CreateNullEditor()
        {
            return null;
        }

        protected static Func<byte[], byte[]> CreateConvertBytes(ParamConcatConfigCell concatCell)
        {
            return new Func<byte[], byte[]>
            (
                r =>
                {
                    var f = (float)concatCell.GetValue();
                    // The argument r is ignored. On a little-endian machine, Reverse puts the
                    // bytes in big-endian order and the last two are kept: 1.5f gives 3F C0 00 00,
                    // so the result is 00 00.
                    return BitConverter.GetBytes(f).Reverse().Skip(2).Take(2).ToArray();
                }
            );
        }

        protected static byte[] ConvertItem(byte[] bytes)
        {
            return bytes;
        }

        public bool IsAfterEdit()
        {
            var before = GetBeforeValue() as byte[];
            var command = GetCommandValue();

            // A missing before value or command value counts as an edit.
            return before == null || command == null || !before.SequenceEqual<byte>(command);
        }

        public byte[] GetReferencedValue()
        {
            return GetCommandValue();
        }
    }
}
