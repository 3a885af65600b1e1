/*
 * Defines a read-only byte-array cell whose command bytes come from a linked concatenation cell
 * rather than from its own value. The conversion delegate captures that linked cell, which also
 * decides whether this cell updates on demand. No editor is created and every value passes
 * validation.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using NorroRio.Communication;

namespace NorroRio.ProjectARC.Configure.ConfigDataSet
{
    public class ParamUpperConfigCell : ConfigDataCell<byte[]>
    {
        protected ParamConcatConfigCell ConcatCell { get; private set; }

        public override bool IsUpdateByNeed
        {
            get { return ConcatCell.IsUpdateByNeed; }
        }

        public ParamUpperConfigCell(ParamConcatConfigCell concatCell, int refCode, DeviceFunction[] functionCode)
            : base(refCode, functionCode, CreateNullEditor, Validate, CreateConvertBytes(concatCell), ConvertItem)
        {
            ConcatCell = concatCell;
            // Two bytes match the length the conversion lambda produces.
            DefaultValue = new byte[2];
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
            // The lambda ignores its input. On a little-endian machine, 1.0f gives 00 00 80 3F,
            // which is reversed to 3F 80 00 00, and the first two bytes 3F 80 are kept.
            return r =>
                   BitConverter.GetBytes((float)concatCell.GetValue())
                               .Reverse()
                               .Take(2)
                               .ToArray();
        }

        protected static byte[] ConvertItem(byte[] bytes)
        {
            return bytes;
        }

        public bool IsAfterEdit()
        {
            var value1 = GetBeforeValue() as byte[];
            var value2 = GetCommandValue();
            // A missing value on either side counts as an edit.
            return value1 == null || value2 == null || !value1.SequenceEqual(value2);
        }

        public byte[] GetReferencedValue()
        {
            return GetCommandValue();
        }
    }
}
