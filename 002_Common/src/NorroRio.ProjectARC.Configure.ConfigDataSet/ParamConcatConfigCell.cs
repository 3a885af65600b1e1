/*
 * Shows one float parameter that the device holds as two 2-byte halves, each a child cell with its
 * own reference code. When either half changes, the float is rebuilt from the upper bytes followed
 * by the lower bytes, read as big-endian. The parameter counts as needing an update when either
 * half was edited.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace NorroRio.ProjectARC.Configure.ConfigDataSet
{
    public class ParamConcatConfigCell : ConfigDataCell<float>
    {
        public ParamUpperConfigCell UpperCell { get; private set; }

        public ParamLowerConfigCell LowerCell { get; private set; }

        public override bool IsUpdateByNeed
        {
            get
            {
                return UpperCell.IsAfterEdit() || LowerCell.IsAfterEdit();
            }
        }

        /// <summary>
        /// The base gets reference code -1 and converters that return an empty array and 0. The
        /// data bytes live in the two child halves, which are wired to recompute this value.
        /// </summary>
        public ParamConcatConfigCell(int upperRefNo, int lowerRefNo, NorroRio.Communication.DeviceFunction[] functionCode, Func<Control> createEditor, Func<float, bool> validate)
            : base(-1, functionCode, createEditor, validate, ConvertBytes, ConvertItem)
        {
            UpperCell = new ParamUpperConfigCell(this, upperRefNo, functionCode);
            UpperCell.ValueChanged += new EventHandler(ReferenceCell_ValueChanged);

            LowerCell = new ParamLowerConfigCell(this, lowerRefNo, functionCode);
            LowerCell.ValueChanged += new EventHandler(ReferenceCell_ValueChanged);
        }

        protected static byte[] ConvertBytes(float value)
        {
            return new byte[0];
        }

        protected static float ConvertItem(byte[] bytes)
        {
            return 0;
        }



        protected virtual float CalcConcatValue()
        {
            // A half with no value counts as two zero bytes. For example, upper 3F 80 and lower 00
            // 00 give 3F 80 00 00, which is 1.0.
            var u = (byte[])UpperCell.GetValue() ?? new byte[2];
            var l = (byte[])LowerCell.GetValue() ?? new byte[2];
            var r = u.Concat(l).ToArray();
            var result = CsBitConverter.ToSingle(r, 0, CsBitConverter.Endianness.BigEndian);
            return result;
        }

        protected virtual void ReferenceCell_ValueChanged(object sender, EventArgs e)
        {
            SetValue(CalcConcatValue());
        }
    }

}
