/*
 * Defines a date-time config cell whose default is the clock time at the moment it is read, not a
 * stored value, for both the typed and the untyped default accessors.
 */
using System;
using System.Windows.Forms;
using NorroRio.Communication;

namespace NorroRio.ProjectARC.Configure.ConfigDataSet
{
    public class CurrentDateConfigCell : ConfigDataCell<DateTime>
    {
        public override DateTime DefaultValue
        {
            // The setter still stores into the base, but this getter never returns what was
            // stored.
            get { return DateTime.Now; }
            set { base.DefaultValue = value; }
        }

        public CurrentDateConfigCell(int refCode, DeviceFunction[] functionCode,
            Func<Control> createEditor, Func<DateTime, bool> validate,
            Func<DateTime, byte[]> convertBytes, Func<byte[], DateTime> convertItem)
            : base(refCode, functionCode, createEditor, validate, convertBytes, convertItem)
        {
        }

        public override object GetDefaultValue()
        {
            // Each call yields a fresh timestamp, so two calls can differ.
            return DateTime.Now;
        }
    }
}
