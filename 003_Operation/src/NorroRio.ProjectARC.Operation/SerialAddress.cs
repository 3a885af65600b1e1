/*
 * Addresses a device on a serial line by a numeric slave address, and reports the COM
 * communication type.
 */
using System.Xml.Serialization;

using NorroRio.Communication;

namespace NorroRio.ProjectARC.Operation
{
    public class SerialAddress : IAddress
    {
        #region Properties

        public int Address { get; set; } 

        #endregion

        #region Constructors

        public SerialAddress() : this(0) { }

        public SerialAddress(int address)
        {
            Address = address;
        }

        #endregion

        #region Methods

        public string AddressName
        {
            get { return Address.ToString(); }
        }

        public CommunicateType CommType
        {
            get { return CommunicateType.COM; }
        }

        public byte GetSlaveAddress()
        {
            // The int is narrowed to a byte. In an unchecked context only the low 8 bits remain,
            // so an Address of 300 gives 44.
            return (byte)Address;
        }

        #endregion
    }
}
