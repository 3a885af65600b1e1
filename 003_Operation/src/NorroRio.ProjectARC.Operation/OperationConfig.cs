/*
 * Holds device, serial-port, summary and automatic-collection settings, and converts them to and
 * from XML by hand through IXmlSerializable. WriteXml emits the serial ports, then the device
 * records, then the summary and collection sections. ReadXml walks the same fixed element order,
 * so the two methods must change together. A device record refers to its serial port only by name,
 * which ReadXml resolves against the ports it has just read. Loading a file never throws: a
 * missing or unreadable file gives defaults. A failed save surfaces as FieldAccessException.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Xml.Schema;
using System.Xml.Serialization;

using NorroRio.Communication;
using NorroRio.Extensions;
using NorroRio.IO;
using NorroRio.ProjectARC;
using NorroRio.ProjectARC.Extentions;
using NorroRio.ProjectARC.Operation.Properties;

namespace NorroRio.ProjectARC.Operation
{
    /// <summary>
    /// ReadXml fills the four section objects in place rather than creating them, so they must
    /// exist before it runs; the parameterless constructor supplies fresh ones.
    /// </summary>
    public class OperationConfig:IXmlSerializable
    {
        /// <summary>
        /// These setters let callers swap whole sections; ReadXml and WriteXml work on whatever
        /// instances are assigned at the time they run.
        /// </summary>
        public DeviceConfig DeviceConfig { get; set; }
        public SerialConfig SerialConfig { get; set; }
        public SummaryConfig SummaryConfig { get; set; }
        public AutoCollectionConfig AutoCollectionConfig { get; set; }

        /// <summary>
        /// Every section starts from its own defaults, and a section that ReadXml finds absent
        /// keeps these values.
        /// </summary>
        public OperationConfig() : this(new DeviceConfig(), new SerialConfig(), new SummaryConfig(), new AutoCollectionConfig()) { }

        /// <summary>
        /// The arguments are stored as given with no null checks; WriteXml dereferences all four
        /// sections, so a null section makes it throw.
        /// </summary>
        public OperationConfig(DeviceConfig deviceConfig, SerialConfig serialConfig, SummaryConfig summaryConfig, AutoCollectionConfig autoCollectionConfig)
        {
            this.DeviceConfig = deviceConfig;
            this.SerialConfig = serialConfig;
            this.SummaryConfig = summaryConfig;
            this.AutoCollectionConfig = autoCollectionConfig;
        }
        #region Implementation of IXmlSerializable

        /// <summary>
        /// 出力スキーマ定義の取得(未使用)
        /// <summary>
        /// <returns>null</returns> 
        public XmlSchema GetSchema()
        {
            // No schema is supplied, which is the usual return for IXmlSerializable
            // implementations.
            return null;
        }

        /// <summary>
        /// Expects the reader on the OperationConfig element, which WriteXml never writes itself
        /// because the caller provides that wrapper. Children are read with paired ReadStartElement
        /// and ReadEndElement calls in a fixed order, so a renamed, missing or reordered element
        /// throws XmlException instead of being skipped.
        /// </summary>
        public void ReadXml(System.Xml.XmlReader reader)
        {
            reader.ReadStartElement("OperationConfig");

            // The body is parsed only when the wrapper has child content; otherwise every section
            // keeps its constructor values.
            if (reader.NodeType != System.Xml.XmlNodeType.EndElement)
            {
                //SerialConfig
                while (reader.IsStartElement("SerialConfig"))
                {
                    // Each consecutive SerialConfig element becomes one port, appended to
                    // SerialPorts in file order, and its six children must appear exactly in the
                    // order below.
                    SerialPortConfig portConfig = new SerialPortConfig();

                    reader.ReadStartElement("SerialConfig");

                    reader.ReadStartElement("PortName");
                    // The trimmed port name is the key that PortConfig entries of device records
                    // are matched against further down.
                    portConfig.PortName = reader.ReadContentAsString().Trim();
                    reader.ReadEndElement();

                    reader.ReadStartElement("TransmissionMode");
                    // Enums are stored as text, so the text WriteXml produces with GetName must be
                    // something ConvertTo turns back into the same member.
                    portConfig.TransmissionMode = reader.ReadContentAsString().ConvertTo<TransmissionMode>();
                    reader.ReadEndElement();

                    reader.ReadStartElement("BaudRate");
                    // Non-integer text makes ReadContentAsInt throw, which aborts the whole read;
                    // ReadOperationConfigFile then falls back to a default config.
                    portConfig.BaudRate = reader.ReadContentAsInt();
                    reader.ReadEndElement();

                    reader.ReadStartElement("DataBits");
                    portConfig.DataBits = reader.ReadContentAsInt();
                    reader.ReadEndElement();

                    reader.ReadStartElement("Parity");
                    portConfig.Parity = reader.ReadContentAsString().ConvertTo<Parity>();
                    reader.ReadEndElement();

                    reader.ReadStartElement("StopBits");
                    portConfig.StopBits = reader.ReadContentAsString().ConvertTo<StopBits>();
                    reader.ReadEndElement();

                    reader.ReadEndElement();

                    this.SerialConfig.SerialPorts.Add(portConfig);
                }

                // Device records are replaced, not merged: the list is emptied before reading,
                // whereas serial ports are only appended to.
                this.DeviceConfig.DeviceRecords.RemoveAll(item => true);

                while (reader.IsStartElement("DeviceConfig"))
                {
                    // A DeviceConfig element without content yields a null record that is still
                    // added, mirroring WriteXml, which writes an empty element for a null entry,
                    // so list positions survive a round trip.
                    DeviceConfigRecord record = null;

                    if (reader.IsEmptyElement == false)
                    {
                        reader.ReadStartElement("DeviceConfig");

                        reader.ReadStartElement("Model");
                        string model = reader.ReadContentAsString().Trim();
                        reader.ReadEndElement();

                        reader.ReadStartElement("Name");
                        string name = reader.ReadContentAsString().Trim();
                        reader.ReadEndElement();

                        IPortConfig portConfig = null;

                        // A PortConfig with children carries a port name and type. An empty or
                        // absent one goes to the else branch and leaves portConfig null.
                        if (reader.IsStartElement("PortConfig") && !reader.IsEmptyElement)
                        {
                            Predicate<SerialPortConfig> pridicate = null;
                            reader.ReadStartElement("PortConfig");

                            reader.ReadStartElement("Name");
                            string portConfigName = reader.ReadContentAsString().Trim();
                            reader.ReadEndElement();

                            reader.ReadStartElement("CommType");
                            CommunicateType commType = reader.ReadContentAsString().ConvertTo<CommunicateType>();
                            reader.ReadEndElement();

                            reader.ReadEndElement();

                            switch (commType)
                            {
                                // Serial ports are looked up by name among the SerialConfig
                                // entries read above, so those elements must precede the device
                                // records. Find returns null when no name matches, and names are
                                // compared with the current culture's rules.
                                case CommunicateType.Serial:
                                    if (pridicate == null) 
                                    {
                                        pridicate = (item) => string.Equals(item.Name, portConfigName, StringComparison.CurrentCulture);
                                    }
                                    portConfig = this.SerialConfig.SerialPorts.Find(pridicate);
                                    break;
                                // For Usb and Ethernet only the type is kept; the stored name is
                                // dropped and a new default port config is built. A type outside
                                // these three leaves portConfig null.
                                case CommunicateType.Usb:
                                    portConfig = new UsbPortConfig();
                                    break;
                                case CommunicateType.Ethernet:
                                    portConfig = new EthernetPortConfig();
                                    break;
                            }
                        }
                        else
                        {
                            // This consumes an empty PortConfig element in one call; if the
                            // element is missing entirely, ReadStartElement throws here.
                            reader.ReadStartElement("PortConfig");
                        }

                        // Address holds the address text and its type, and the switch below
                        // converts the text according to that type.
                        reader.ReadStartElement("Address");

                        reader.ReadStartElement("AddressName");
                        string addressName = reader.ReadContentAsString().Trim();
                        reader.ReadEndElement();

                        reader.ReadStartElement("CommType");
                        CommunicateType addressCommType = reader.ReadContentAsString().ConvertTo<CommunicateType>();
                        reader.ReadEndElement();

                        reader.ReadEndElement();

                        IAddress deviceAddress = null;

                        switch (addressCommType)
                        {
                            // Serial and Usb addresses must be plain integer text; int.Parse
                            // throws on anything else, including text that trims to empty.
                            case CommunicateType.Serial:
                                deviceAddress = new SerialAddress(int.Parse(addressName));
                                break;
                            case CommunicateType.Usb:
                                deviceAddress = new UsbAddress(int.Parse(addressName));
                                break;
                            case CommunicateType.Ethernet:
                                // Ethernet addresses are host:port text split at colons, so
                                // "host:5000" gives host "host" and port 5000. Text without a
                                // colon makes ipAndPort[1] throw IndexOutOfRangeException. An
                                // unlisted type leaves deviceAddress null.
                                var ipAndPort = addressName.Split(':');
                                deviceAddress = new EthernetAddress(ipAndPort[0], int.Parse(ipAndPort[1]));
                                break;
                        }

                        // The five timing values are read in this element order, but the record
                        // constructor takes them as interval, delay, timeout, retries, cycle, so
                        // keep the argument mapping in step when editing either.
                        reader.ReadStartElement("RetryCount");
                        int retryCount = reader.ReadContentAsInt();
                        reader.ReadEndElement();

                        reader.ReadStartElement("Timeout");
                        int timeOut = reader.ReadContentAsInt();
                        reader.ReadEndElement();

                        reader.ReadStartElement("CommandInterval");
                        int commandInterval = reader.ReadContentAsInt();
                        reader.ReadEndElement();

                        reader.ReadStartElement("DeviceDelay");
                        int deviceDelay = reader.ReadContentAsInt();
                        reader.ReadEndElement();

                        reader.ReadStartElement("UpdateCycle");
                        int updateCycle = reader.ReadContentAsInt();
                        reader.ReadEndElement();

                        reader.ReadEndElement();

                        record = new DeviceConfigRecord(model, name, portConfig, deviceAddress, commandInterval, deviceDelay, timeOut, retryCount, updateCycle);
                    }
                    else
                    {
                        // An empty DeviceConfig element has no separate end tag, so one
                        // ReadStartElement consumes it entirely.
                        reader.ReadStartElement("DeviceConfig");
                    }

                    this.DeviceConfig.DeviceRecords.Add(record);
                }

                // SummaryConfig is optional; when the element is absent, the existing
                // SummaryConfig values stay. Colours and the font style are kept as text and read
                // back trimmed.
                if (reader.IsStartElement("SummaryConfig") && !reader.IsEmptyElement)
                {
                    reader.ReadStartElement("SummaryConfig");

                    reader.ReadStartElement("BufferSampleCount");
                    this.SummaryConfig.BufferSampleCount = reader.ReadContentAsInt();
                    reader.ReadEndElement();

                    reader.ReadStartElement("InformationLineForeColor");
                    this.SummaryConfig.InformationLineForeColorText = reader.ReadContentAsString().Trim();
                    reader.ReadEndElement();

                    reader.ReadStartElement("InformationLineBackColor");
                    this.SummaryConfig.InformationLineBackColorText = reader.ReadContentAsString().Trim();
                    reader.ReadEndElement();

                    reader.ReadStartElement("WarningLineForeColor");
                    this.SummaryConfig.WarningLineForeColorText = reader.ReadContentAsString().Trim();
                    reader.ReadEndElement();

                    reader.ReadStartElement("WarningLineBackColor");
                    this.SummaryConfig.WarningLineBackColorText = reader.ReadContentAsString().Trim();
                    reader.ReadEndElement();

                    reader.ReadStartElement("ErrorLineForeColor");
                    this.SummaryConfig.ErrorLineForeColorText = reader.ReadContentAsString().Trim();
                    reader.ReadEndElement();

                    reader.ReadStartElement("ErrorLineBackColor");
                    this.SummaryConfig.ErrorLineBackColorText = reader.ReadContentAsString().Trim();
                    reader.ReadEndElement();

                    reader.ReadStartElement("FontStyle");
                    this.SummaryConfig.FontStyleText = reader.ReadContentAsString().Trim();
                    reader.ReadEndElement();

                    reader.ReadEndElement();
                }

                // AutoCollectionConfig is optional in the same way. Its paths and credentials are
                // read as trimmed text, and its four enum fields are read through ConvertTo.
                if (reader.IsStartElement("AutoCollectionConfig") && !reader.IsEmptyElement)
                {
                    reader.ReadStartElement("AutoCollectionConfig");

                    reader.ReadStartElement("FTPAddress");
                    this.AutoCollectionConfig.FTPAddress = reader.ReadContentAsString().Trim(); ;
                    reader.ReadEndElement();

                    reader.ReadStartElement("FTPRootDirectory");
                    this.AutoCollectionConfig.FTPRootDirectory = reader.ReadContentAsString().Trim(); ;
                    reader.ReadEndElement();

                    reader.ReadStartElement("UserName");
                    this.AutoCollectionConfig.UserName = reader.ReadContentAsString().Trim(); ;
                    reader.ReadEndElement();

                    reader.ReadStartElement("Password");
                    this.AutoCollectionConfig.Password = reader.ReadContentAsString().Trim(); ;
                    reader.ReadEndElement();

                    reader.ReadStartElement("IntervalType");
                    this.AutoCollectionConfig.IntervalType = reader.ReadContentAsString().ConvertTo<IntervalType>();
                    reader.ReadEndElement();

                    reader.ReadStartElement("AcquisitionCondition");
                    this.AutoCollectionConfig.AcquisitionCondition = reader.ReadContentAsString().ConvertTo<AcquisitionCondition>();
                    reader.ReadEndElement();

                    reader.ReadStartElement("SaveDirectory");
                    this.AutoCollectionConfig.SaveDirectory = reader.ReadContentAsString().Trim();
                    reader.ReadEndElement();

                    reader.ReadStartElement("SaveCondition");
                    this.AutoCollectionConfig.SaveCondition = reader.ReadContentAsString().ConvertTo<SaveCondition>();
                    reader.ReadEndElement();

                    reader.ReadStartElement("SuffixType");
                    this.AutoCollectionConfig.SuffixType = reader.ReadContentAsString().ConvertTo<CollectionSuffixType>();
                    reader.ReadEndElement();
                }

                reader.ReadEndElement();
            }
        }

        /// <summary>
        /// Writes only the children of the wrapper element, in the order ReadXml expects. That
        /// means every serial port, then every device record, then one SummaryConfig and one
        /// AutoCollectionConfig, both always written in full.
        /// </summary>
        public void WriteXml(System.Xml.XmlWriter writer)
        {
            // Ports come first so that, on reading, device records can find their port by name
            // among ports that are already loaded.
            foreach (SerialPortConfig portConfig in this.SerialConfig.SerialPorts)
            {
                writer.WriteStartElement("SerialConfig");

                writer.WriteStartElement("PortName");
                // Null or empty text is replaced by Definition.Space so the element always carries
                // a value; ReadXml trims every string it reads.
                writer.WriteValue(string.IsNullOrEmpty(portConfig.PortName) ? Definition.Space : portConfig.PortName);
                writer.WriteEndElement();

                writer.WriteStartElement("TransmissionMode");
                // GetName writes the enum as text, the form ReadXml converts back with ConvertTo.
                writer.WriteValue(portConfig.TransmissionMode.GetName());
                writer.WriteEndElement();

                writer.WriteStartElement("BaudRate");
                writer.WriteValue(portConfig.BaudRate);
                writer.WriteEndElement(); //BaudRate

                writer.WriteStartElement("DataBits");
                writer.WriteValue(portConfig.DataBits);
                writer.WriteEndElement(); //DataBits

                writer.WriteStartElement("Parity");
                writer.WriteValue(portConfig.Parity.GetName());
                writer.WriteEndElement(); //Parity

                writer.WriteStartElement("StopBits");
                writer.WriteValue(portConfig.StopBits.GetName());
                writer.WriteEndElement(); //StopBits

                writer.WriteEndElement();
            }

            foreach (var record in this.DeviceConfig.DeviceRecords)
            {
                // A null record still produces a DeviceConfig element, left empty, so ReadXml can
                // restore it as a null entry at the same position.
                writer.WriteStartElement("DeviceConfig");

                if (record != null)
                {
                    writer.WriteStartElement("Model");
                    writer.WriteValue(!string.IsNullOrEmpty(record.Model) ? record.Model : Definition.Space);
                    writer.WriteEndElement();

                    writer.WriteStartElement("Name");
                    // The Name element takes the device's DisplayName, which ReadXml passes to the
                    // record constructor as its name; without a device a placeholder is written.
                    writer.WriteValue(record.Device != null ? record.Device.DisplayName : Definition.Space);
                    writer.WriteEndElement();

                    // PortConfig is always written but left empty when the record has no port,
                    // which ReadXml reads back as no port.
                    writer.WriteStartElement("PortConfig");

                    // Only the port's name and type are stored. On reading, serial ports are
                    // re-linked by this name, and other types get fresh default configs.
                    if (record.PortConfig != null)
                    {
                        writer.WriteStartElement("Name");
                        writer.WriteValue(!string.IsNullOrEmpty(record.PortConfig.Name) ? record.PortConfig.Name : Definition.Space);
                        writer.WriteEndElement();

                        writer.WriteStartElement("CommType");
                        writer.WriteValue(record.PortConfig.CommType.GetName());
                        writer.WriteEndElement();
                    }

                    writer.WriteEndElement();

                    writer.WriteStartElement("Address");

                    writer.WriteStartElement("AddressName");
                    // Every non-null record must have an Address here. An empty AddressName is
                    // written as a single space, which ReadXml trims to empty text that int.Parse
                    // rejects for Serial and Usb addresses.
                    writer.WriteValue(!string.IsNullOrEmpty(record.Address.AddressName) ? record.Address.AddressName : " ");
                    writer.WriteEndElement();

                    writer.WriteStartElement("CommType");
                    writer.WriteValue(record.Address.CommType.GetName());
                    writer.WriteEndElement();

                    writer.WriteEndElement();

                    // The timing values are written in the same element order ReadXml reads them:
                    // retries, timeout, interval, delay, cycle.
                    writer.WriteStartElement("RetryCount");
                    writer.WriteValue(record.RetryCount);
                    writer.WriteEndElement();

                    writer.WriteStartElement("Timeout");
                    writer.WriteValue(record.Timeout);
                    writer.WriteEndElement();

                    writer.WriteStartElement("CommandInterval");
                    writer.WriteValue(record.CommandInterval);
                    writer.WriteEndElement();

                    writer.WriteStartElement("DeviceDelay");
                    writer.WriteValue(record.DeviceDelay);
                    writer.WriteEndElement();

                    writer.WriteStartElement("UpdateCycle");
                    writer.WriteValue(record.UpdateCycle);
                    writer.WriteEndElement();
                }

                writer.WriteEndElement();
            }

            // SummaryConfig is written unconditionally, with placeholders for empty colour and
            // font texts, so ReadXml always finds a complete section.
            writer.WriteStartElement("SummaryConfig");
            {
                writer.WriteStartElement("BufferSampleCount");
                writer.WriteValue(this.SummaryConfig.BufferSampleCount);
                writer.WriteEndElement();

                writer.WriteStartElement("InformationLineForeColor");
                writer.WriteValue(!string.IsNullOrEmpty(this.SummaryConfig.InformationLineForeColorText) ? this.SummaryConfig.InformationLineForeColorText : Definition.Space);
                writer.WriteEndElement();

                writer.WriteStartElement("InformationLineBackColor");
                writer.WriteValue(!string.IsNullOrEmpty(this.SummaryConfig.InformationLineBackColorText) ? this.SummaryConfig.InformationLineBackColorText : Definition.Space);
                writer.WriteEndElement();

                writer.WriteStartElement("WarningLineForeColor");
                writer.WriteValue(!string.IsNullOrEmpty(this.SummaryConfig.WarningLineForeColorText) ? this.SummaryConfig.WarningLineForeColorText : Definition.Space);
                writer.WriteEndElement();

                writer.WriteStartElement("WarningLineBackColor");
                writer.WriteValue(!string.IsNullOrEmpty(this.SummaryConfig.WarningLineBackColorText) ? this.SummaryConfig.WarningLineBackColorText : Definition.Space);
                writer.WriteEndElement();

                writer.WriteStartElement("ErrorLineForeColor");
                writer.WriteValue(!string.IsNullOrEmpty(this.SummaryConfig.ErrorLineForeColorText) ? this.SummaryConfig.ErrorLineForeColorText : Definition.Space);
                writer.WriteEndElement();

                writer.WriteStartElement("ErrorLineBackColor");
                writer.WriteValue(!string.IsNullOrEmpty(this.SummaryConfig.ErrorLineBackColorText) ? this.SummaryConfig.ErrorLineBackColorText : Definition.Space);
                writer.WriteEndElement();

                writer.WriteStartElement("FontStyle");
                writer.WriteValue(!string.IsNullOrEmpty(this.SummaryConfig.FontStyleText) ? this.SummaryConfig.FontStyleText : Definition.Space);
                writer.WriteEndElement();
            }
            writer.WriteEndElement();

            // AutoCollectionConfig follows the same pattern: text fields are written as they are,
            // with placeholders when empty, and enums are written as GetName text.
            writer.WriteStartElement("AutoCollectionConfig");
            {
                writer.WriteStartElement("FTPAddress");
                writer.WriteValue(!string.IsNullOrEmpty(this.AutoCollectionConfig.FTPAddress) ? this.AutoCollectionConfig.FTPAddress : Definition.Space);
                writer.WriteEndElement();

                writer.WriteStartElement("FTPRootDirectory");
                writer.WriteValue(!string.IsNullOrEmpty(this.AutoCollectionConfig.FTPRootDirectory) ? this.AutoCollectionConfig.FTPRootDirectory : Definition.Space);
                writer.WriteEndElement();

                writer.WriteStartElement("UserName");
                writer.WriteValue(!string.IsNullOrEmpty(this.AutoCollectionConfig.UserName) ? this.AutoCollectionConfig.UserName : Definition.Space);
                writer.WriteEndElement();

                writer.WriteStartElement("Password");
                writer.WriteValue(!string.IsNullOrEmpty(this.AutoCollectionConfig.Password) ? this.AutoCollectionConfig.Password : Definition.Space);
                writer.WriteEndElement();

                writer.WriteStartElement("IntervalType");
                writer.WriteValue(this.AutoCollectionConfig.IntervalType.GetName());
                writer.WriteEndElement();

                writer.WriteStartElement("AcquisitionCondition");
                writer.WriteValue(this.AutoCollectionConfig.AcquisitionCondition.GetName());
                writer.WriteEndElement();

                writer.WriteStartElement("SaveDirectory");
                writer.WriteValue(!string.IsNullOrEmpty(this.AutoCollectionConfig.SaveDirectory) ? this.AutoCollectionConfig.SaveDirectory : Definition.Space);
                writer.WriteEndElement();

                writer.WriteStartElement("SaveCondition");
                writer.WriteValue(this.AutoCollectionConfig.SaveCondition.GetName());
                writer.WriteEndElement();

                writer.WriteStartElement("SuffixType");
                writer.WriteValue(this.AutoCollectionConfig.SuffixType.GetName());
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        #endregion
        /// <summary>
        /// Loads settings from filePath and always returns a usable object. A missing file gives a
        /// new default OperationConfig without attempting to read.
        /// </summary>
        public static OperationConfig ReadOperationConfigFile(string filePath)
        {
            var config = new OperationConfig();

            try
            {
                if (File.Exists(filePath))
                {
                    config = XmlFileSerializer.Deserialize<OperationConfig>(filePath, FileMode.Open, false);
                }
            }
            catch (Exception)
            {
                // Any failure while deserialising, such as malformed XML or an element out of
                // order, yields defaults, and the cause is discarded.
                config = new OperationConfig();
            }

            return config;
        }

        /// <summary>
        /// Saves this object to filePath, creating the parent directory when it is missing and
        /// passing FileMode.Create to the serializer.
        /// </summary>
        public void WriteFile(string filePath)
        {
            try
            {
                string directory = Path.GetDirectoryName(filePath);

                if (!Directory.Exists(directory))
                {
                    Directory.CreateDirectory(directory);
                }

                XmlFileSerializer.Serialize(filePath, this, FileMode.Create, false);
            }
            catch (Exception excep)
            {
                // Any failure, including directory creation, is rethrown as FieldAccessException.
                // It carries only the original message formatted into a resource string, with no
                // inner exception attached.
                throw new FieldAccessException(string.Format(Resources.Shared_FailedFileWriteFormat, excep.Message));
            }
        }
    }
}
