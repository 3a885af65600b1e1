/*
 * Holds one device's connection settings and builds the objects that talk to it. Setting Model
 * asks each factory in DeviceManager.Factories in turn to validate the code, and the first factory
 * that accepts it creates Device. CreateCommunication reads PortConfig.CommType to pick a Serial,
 * USB or Ethernet channel. It takes the endpoint from the serial port config or from Address, and
 * gets a matching protocol from CreateProtocol. The Get methods turn the millisecond settings into
 * TimeSpan values.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

using NorroRio.Communication;
using NorroRio.Communication.Protocol;
using NorroRio.ProjectARC.Operation.Communication;
using NorroRio.ProjectARC.Operation.Properties;

namespace NorroRio.ProjectARC.Operation
{
    public class DeviceConfigRecord : ICommunicationConfig
    {
        #region Fields

        private string _model;

        #endregion

        #region Properties

        public string Model
        {
            get { return _model; }
            // The lookup runs on every assignment. A null or empty code, or a code that no factory
            // accepts, leaves Device as it was, and the factory's validation message is discarded.
            set
            {
                _model = value;
                if (!string.IsNullOrEmpty(_model))
                {
                    string message = string.Empty;
                    foreach (IDeviceFactory factory in DeviceManager.Factories)
                    {
                        if (factory.ValidateCode(_model, out message))
                        {
                            Device = factory.Create(_model);
                            break;
                        }
                    }
                }
            }
        }

        public IPortConfig PortConfig { get; set; }

        public IAddress Address { get; set; }

        /// <summary>
        /// Whole milliseconds, read through GetCommandInterval; DeviceDelay and UpdateCycle work
        /// the same way.
        /// </summary>
        public int CommandInterval { get; set; }

        public int DeviceDelay { get; set; }

        public int UpdateCycle { get; set; }

        public IDevice Device { get; set; }

        #endregion

        #region Constructors

        public DeviceConfigRecord() : this(string.Empty) { }

        /// <summary>
        /// Uses an empty name, a null port config and address, and zero for every interval, delay,
        /// timeout, retry count and cycle.
        /// </summary>
        public DeviceConfigRecord(string modelCode) : this(modelCode, string.Empty, null, null, 0, 0, 0, 0, 0) { }

        public DeviceConfigRecord(string model, string name,
                                        IPortConfig portConfig, IAddress address,
                                        int commandInterval, int deviceDelay, int timeout, int retryCount,
                                        int updateCycle)
        {
            // Assigning through the property runs the factory search once. The loop below searches
            // again and replaces that device with a fresh one so that the display name can be set
            // on it.
            Model = model;

            PortConfig = portConfig;
            Address = address;
            CommandInterval = commandInterval;
            DeviceDelay = deviceDelay;
            Timeout = timeout;
            RetryCount = retryCount;

            UpdateCycle = updateCycle;

            string message = string.Empty;
            foreach (IDeviceFactory factory in DeviceManager.Factories)
            {
                // The first accepting factory wins; if none accepts, the name is not stored
                // anywhere.
                if (factory.ValidateCode(_model, out message))
                {
                    Device = factory.Create(_model);
                    Device.DisplayName = name;
                    break;
                }
            }

        }

        #endregion

        #region Methods

        public int Timeout { get; set; }

        public int RetryCount { get; set; }

        /// <summary>
        /// Returns null when no port config is set. For COM the port config must be a
        /// SerialPortConfig, and for USB and Ethernet the Address must be a UsbAddress or
        /// EthernetAddress. Timeout and RetryCount go to each channel, and any other CommType
        /// throws ArgumentException.
        /// </summary>
        public ICommunication CreateCommunication()
        {
            if (PortConfig != null)
            {
                switch (PortConfig.CommType)
                {
                    case CommunicateType.COM:
                        SerialPortConfig serialPortConfig = PortConfig as SerialPortConfig;
                        return new Serial(serialPortConfig.GetPort(), CreateProtocol(PortConfig), serialPortConfig.PortName, 
                                            serialPortConfig.BaudRate, serialPortConfig.Parity, serialPortConfig.DataBits, serialPortConfig.StopBits, 
                                            Timeout, RetryCount);
                    case CommunicateType.USB:
                        UsbAddress usbAddress = Address as UsbAddress;
                        return new USB(CreateProtocol(PortConfig), 
                                        usbAddress.Address, 
                                        (uint)Timeout, RetryCount);
                    case CommunicateType.Ethernet:
                        EthernetAddress ethernetAddress = Address as EthernetAddress;
                        return new Ethernet(CreateProtocol(PortConfig), 
                                            ethernetAddress.IpAddress, ethernetAddress.PortNumber, 
                                            Timeout, RetryCount);
                    default:
                        throw new ArgumentException(Resources.Shared_ArgumentExceptionMessage);
                }
            }

            return null;
        }

        /// <summary>
        /// Serial ports use Modbus RTU when TransmissionMode is RTU and Modbus ASCII otherwise. USB
        /// gets USBProtocol and Ethernet gets Modbus TCP.
        /// </summary>
        private IProtocol CreateProtocol(IPortConfig portConfig)
        {
            switch (portConfig.CommType)
            {
                case CommunicateType.COM:
                    SerialPortConfig serialPortConfig = PortConfig as SerialPortConfig;
                    if (serialPortConfig.TransmissionMode == TransmissionMode.RTU)
                    {
                        return new ModbusRTUProtocol();
                    }
                    else
                    {
                        return new ModbusASCIIProtocol();
                    }
                case CommunicateType.USB:
                    return new USBProtocol();
                case CommunicateType.Ethernet:
                    return new ModbusTCPProtocol();
                default:
                    throw new ArgumentException(Resources.Shared_ArgumentExceptionMessage);
            }
        }

        /// <summary>
        /// A CommandInterval of 250 gives a TimeSpan of 0.25 seconds; the two methods below convert
        /// the same way.
        /// </summary>
        public TimeSpan GetCommandInterval()
        {
            return TimeSpan.FromMilliseconds(CommandInterval);

        }

        public TimeSpan GetDeviceDelay()
        {
            return TimeSpan.FromMilliseconds(DeviceDelay);
        }

        public TimeSpan GetUpdateCycle()
        {
            return TimeSpan.FromMilliseconds(UpdateCycle);
        }
        #endregion
    }
}
