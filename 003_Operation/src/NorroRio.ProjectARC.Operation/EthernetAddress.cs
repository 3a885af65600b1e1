/*
 * Addresses a device over Ethernet by IP address and port, and reports the Ethernet communication
 * type.
 */
using System.Xml.Serialization;

using NorroRio.Communication;

namespace NorroRio.ProjectARC.Operation
{
    public class EthernetAddress : IAddress
    {
        #region Properties

        public string IpAddress { get; set; }

        public int PortNumber { get; set; }

 
        #endregion

        #region Constructors

        public EthernetAddress() : this(string.Empty, 0) { }

        public EthernetAddress(string ipAddress, int portNumber)
        {
            IpAddress = ipAddress;
            PortNumber = portNumber;
        }

        #endregion

        #region Methods

        public string AddressName
        {
            // A port number of 502 gives an AddressName ending in ":502".
            get { return string.Format("{0}:{1}", IpAddress, PortNumber); }
        }

        public CommunicateType CommType
        {
            get { return CommunicateType.Ethernet; }
        }

        public byte GetSlaveAddress()
        {
            // The slave address is always 1, whatever IP address or port is set.
            return 0x01;
        }


        #endregion
    }
}
