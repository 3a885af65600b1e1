/*
 * Holds the list of serial port settings and lists their port names.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace NorroRio.ProjectARC.Operation
{
    public class SerialConfig
    {
        #region Properties

        public List<SerialPortConfig> SerialPorts { get; private set; }

        #endregion

        #region Constructors

        public SerialConfig() : this(new List<SerialPortConfig>()) { }

        public SerialConfig(List<SerialPortConfig> ports)
        {
            // Keeps the given list itself, so later changes made through either reference are
            // shared.
            SerialPorts = ports;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Builds a new list of names in port order. Duplicates are kept, and an empty config gives
        /// an empty result.
        /// </summary>
        public IEnumerable<string> GetPortConfigNames()
        {
            List<string> portNames = new List<string>();
            foreach (SerialPortConfig item in SerialPorts)
            {
                portNames.Add(item.PortName);
            }

            return portNames;
        }

        #endregion
    }
}
