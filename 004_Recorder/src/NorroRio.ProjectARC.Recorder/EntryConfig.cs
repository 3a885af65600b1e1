/*
 * Loads and saves entry settings (numbered data records plus groups that reference them) as XML
 * through IXmlSerializable. ReadEntryConfigFile and WriteEntryConfigFile first store the recorder
 * list in a static field, then pass the work to XmlFileSerializer; ReadXml and WriteXml turn each
 * record's recorder into its position in that list and back, so both calls need lists in the same
 * order. ReadXml reads all EntryDataConfig elements before any EntryGroup, and groups link to
 * records by DataNumber. GetEntryDataAlarmMember builds each of a record's four alarm slots from
 * the stored type and name.
 */
namespace NorroRio.ProjectARC.Recorder
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Xml;
    using System.Xml.Schema;
    using System.Xml.Serialization;
    using NorroRio.Extensions;
    using NorroRio.IO;
    using NorroRio.ProjectARC.Extentions;
    using NorroRio.ProjectARC.Recorder.Properties;

    /// <summary>
    /// エントリー設定情報を扱うクラスです。
    /// </summary>
    public class EntryConfig : IXmlSerializable
    {
        /// <summary>
        /// 記録計の構成情報のリスト。
        /// </summary>
        private static IEnumerable<IRecorder> _deviceConfigList;

        /// <summary>
        /// エントリーグループ設定項目を取得または設定します。
        /// </summary>
        public EntryGroupConfig EntryGroup { get; set; }

        /// <summary>
        /// エントリーデータ設定項目を取得または設定します。
        /// </summary>
        public EntryDataConfig EntryData { get; set; }

        /// <summary>
        /// 定義情報を扱うオブジェクトを初期化します。
        /// </summary>
        public EntryConfig()
            : this(new EntryGroupConfig(10), new EntryDataConfig())
        {
        }

        /// <summary>
        /// 定義情報を扱うオブジェクトを初期化します。
        /// </summary>
        /// <param name="entryGroupConfig">エントリーグループ設定情報。</param>
        /// <param name="entryDataConfig">エントリーデータ設定情報。</param>
        public EntryConfig(EntryGroupConfig entryGroupConfig, EntryDataConfig entryDataConfig)
        {
            // Both parts are stored as given, with no null check; ReadXml adds records to
            // EntryData.EntryDatas and clears and refills EntryGroup.Groups, so both must be
            // non-null before deserialization reaches it.
            this.EntryGroup = entryGroupConfig;
            this.EntryData = entryDataConfig;
        }

        /// <summary>
        /// XML スキーマ作成方法を実装します。
        /// </summary>
        /// <returns>XML スキーマ情報</returns>
        public XmlSchema GetSchema()
        {
            // Returning null is allowed for IXmlSerializable; the element layout is defined only
            // by ReadXml and WriteXml.
            return null;
        }

        /// <summary>
        /// XMLファイルの読込方法を実装します。
        /// </summary>
        /// <param name="reader">XML の内容</param>
        public void ReadXml(XmlReader reader)
        {
            reader.ReadStartElement("EntryConfig");
            // If the node after the opening tag is an empty element, reading stops and the object
            // keeps its constructor defaults.
            if (reader.IsEmptyElement)
            {
                return;
            }

            // Each EntryDataConfig must list its children in the exact order WriteXml emits them,
            // because every ReadStartElement call expects one specific name and throws on any
            // other.
            while (reader.IsStartElement("EntryDataConfig"))
            {
                reader.ReadStartElement("EntryDataConfig");
                reader.ReadStartElement("DataNumber");
                int number = reader.ReadContentAsInt();
                reader.ReadEndElement();

                EntryDataConfigRecord result = new EntryDataConfigRecord(number);

                reader.ReadStartElement("DeviceRecordConfig");
                int deviceIndex = reader.ReadContentAsInt();
                // The stored number is a position in the static recorder list. A negative or
                // too-large index leaves DeviceRecordConfig null, and the record is later dropped
                // by the check before it is added.
                if (deviceIndex >= 0 && _deviceConfigList.Count() > deviceIndex)
                {
                    result.DeviceRecordConfig = _deviceConfigList.ElementAt(deviceIndex);
                }

                reader.ReadEndElement();

                reader.ReadStartElement("RecordData");
                // The parameter is looked up by its trimmed name among the recorder's
                // SupportedParameters. If no recorder was resolved or no name matches, RecordData
                // stays null.
                string recordName = reader.ReadContentAsString().Trim();
                if (result.DeviceRecordConfig != null)
                {
                    if (result.DeviceRecordConfig.SupportedParameters.Any(item => item.Name == recordName))
                    {
                        // When several parameters share the name, the first one in
                        // SupportedParameters is used.
                        result.RecordData = result.DeviceRecordConfig.SupportedParameters.First(item => item.Name == recordName);
                    }
                }

                reader.ReadEndElement();

                reader.ReadStartElement("DataName");
                result.DataName = reader.ReadContentAsString().Trim();
                reader.ReadEndElement();

                reader.ReadStartElement("DisplayUnit");
                result.DisplayUnit = reader.ReadContentAsString().Trim();
                reader.ReadEndElement();

                reader.ReadStartElement("DisplayFormat");
                // The stored text is the name that WriteXml wrote with GetName, and it is
                // converted back to the enum value here.
                result.DisplayFormat = reader.ReadContentAsString().ConvertTo<DataFormat>();
                reader.ReadEndElement();

                string alarmName1 = string.Empty;
                // The reader accepts either an element with a parameter name or an empty element;
                // in the second case alarmName1 stays empty.
                if (reader.IsStartElement("AlarmParamerterInfo1") && !reader.IsEmptyElement)
                {
                    reader.ReadStartElement("AlarmParamerterInfo1");
                    alarmName1 = reader.ReadContentAsString().Trim();
                    reader.ReadEndElement();
                }
                else
                {
                    // For an empty element, ReadStartElement consumes the whole tag, so no
                    // ReadEndElement follows on this branch.
                    reader.ReadStartElement("AlarmParamerterInfo1");
                }

                reader.ReadStartElement("AlarmType1");
                AlarmType alarmType1 = reader.ReadContentAsString().ConvertTo<AlarmType>();
                reader.ReadEndElement();

                reader.ReadStartElement("AlarmValue1");
                decimal alarmValue1 = reader.ReadContentAsDecimal();
                reader.ReadEndElement();

                // The member is built even when RecordData is null; for a device alarm this falls
                // back to a member with no parameter and type Non.
                var member1 = GetEntryDataAlarmMember(alarmType1, alarmName1, result.RecordData);
                result.AlarmConfig1 = new AlarmConfig(member1, alarmValue1);

                string alarmName2 = string.Empty;
                if (reader.IsStartElement("AlarmParamerterInfo2") && !reader.IsEmptyElement)
                {
                    reader.ReadStartElement("AlarmParamerterInfo2");
                    alarmName2 = reader.ReadContentAsString().Trim();
                    reader.ReadEndElement();
                }
                else
                {
                    reader.ReadStartElement("AlarmParamerterInfo2");
                }

                reader.ReadStartElement("AlarmType2");
                AlarmType alarmType2 = reader.ReadContentAsString().ConvertTo<AlarmType>();
                reader.ReadEndElement();

                reader.ReadStartElement("AlarmValue2");
                decimal alarmValue2 = reader.ReadContentAsDecimal();
                reader.ReadEndElement();

                var member2 = GetEntryDataAlarmMember(alarmType2, alarmName2, result.RecordData);
                result.AlarmConfig2 = new AlarmConfig(member2, alarmValue2);

                string alarmName3 = string.Empty;
                if (reader.IsStartElement("AlarmParamerterInfo3") && !reader.IsEmptyElement)
                {
                    reader.ReadStartElement("AlarmParamerterInfo3");
                    alarmName3 = reader.ReadContentAsString().Trim();
                    reader.ReadEndElement();
                }
                else
                {
                    reader.ReadStartElement("AlarmParamerterInfo3");
                }

                reader.ReadStartElement("AlarmType3");
                AlarmType alarmType3 = reader.ReadContentAsString().ConvertTo<AlarmType>();
                reader.ReadEndElement();

                reader.ReadStartElement("AlarmValue3");
                decimal alarmValue3 = reader.ReadContentAsDecimal();
                reader.ReadEndElement();

                var member3 = GetEntryDataAlarmMember(alarmType3, alarmName3, result.RecordData);
                result.AlarmConfig3 = new AlarmConfig(member3, alarmValue3);

                string alarmName4 = string.Empty;
                if (reader.IsStartElement("AlarmParamerterInfo4") && !reader.IsEmptyElement)
                {
                    reader.ReadStartElement("AlarmParamerterInfo4");
                    alarmName4 = reader.ReadContentAsString().Trim();
                    reader.ReadEndElement();
                }
                else
                {
                    reader.ReadStartElement("AlarmParamerterInfo4");
                }

                reader.ReadStartElement("AlarmType4");
                AlarmType alarmType4 = reader.ReadContentAsString().ConvertTo<AlarmType>();
                reader.ReadEndElement();

                reader.ReadStartElement("AlarmValue4");
                decimal alarmValue4 = reader.ReadContentAsDecimal();
                reader.ReadEndElement();

                var member4 = GetEntryDataAlarmMember(alarmType4, alarmName4, result.RecordData);
                result.AlarmConfig4 = new AlarmConfig(member4, alarmValue4);

                // Records without both a resolved recorder and a resolved parameter are not kept.
                // All of their elements have already been read, so the reader stays positioned for
                // the next record.
                if (result.DeviceRecordConfig != null && result.RecordData != null)
                {
                    this.EntryData.EntryDatas.Add(result);
                }

                // Closes the EntryDataConfig element, which leaves the reader on the next sibling
                // for the loop check.
                reader.ReadEndElement();
            }

            // Groups read from the file replace the existing list rather than being appended to
            // it.
            this.EntryGroup.Groups.RemoveAll(item => true);

            // Group elements are read only after all data records, because their Number children
            // are matched against EntryData.EntryDatas as it stands at this point.
            while (reader.IsStartElement("EntryGroup"))
            {
                EntryGroupConfigRecord groupConfig = null;
                if (!reader.IsEmptyElement)
                {
                    reader.ReadStartElement("EntryGroup");
                    reader.ReadStartElement("GroupIndex");
                    int groupIndex = reader.ReadContentAsInt();
                    reader.ReadEndElement();

                    reader.ReadStartElement("GroupName");
                    string groupName = reader.ReadContentAsString().Trim();
                    reader.ReadEndElement();
                    groupConfig = new EntryGroupConfigRecord(groupIndex, groupName);
                    // Child settings are initialized before the trend settings, the sound file and
                    // the record links are assigned below.
                    groupConfig.InitializeChildConfig();

                    reader.ReadStartElement("SampleCount");
                    int sampleCount = reader.ReadContentAsInt();
                    reader.ReadEndElement();

                    reader.ReadStartElement("Interval");
                    int interval = reader.ReadContentAsInt();
                    reader.ReadEndElement();

                    // The trend settings are built from the two integers read just above, for
                    // example SampleCount 100 and Interval 5.
                    groupConfig.TorendConfig = new TrendConfigRecord(sampleCount, interval);

                    // アラーム音声ファイル情報取得
                    reader.ReadStartElement("AlarmSoundFile");
                    groupConfig.AlarmSoundFile = reader.ReadContentAsString().Trim();
                    reader.ReadEndElement();

                    if (reader.IsStartElement("EntryData") && !reader.IsEmptyElement)
                    {
                        reader.ReadStartElement("EntryData");

                        // Each Number is a DataNumber. A negative value, or one matching no kept
                        // record, is skipped, so a group can end up with fewer links than the file
                        // lists.
                        while (reader.IsStartElement("Number"))
                        {
                            reader.ReadStartElement("Number");
                            int number = reader.ReadContentAsInt();
                            reader.ReadEndElement();
                            if (number >= 0)
                            {
                                // Find returns the first record with that number, so if two
                                // records share a number, only the first can be linked.
                                var target = this.EntryData.EntryDatas.Find(item => item.DataNumber == number);
                                if (target != null)
                                {
                                    groupConfig.EntryDatas.Add(target);
                                }
                            }
                        }

                        reader.ReadEndElement();
                    }
                    else
                    {
                        reader.ReadStartElement("EntryData");
                    }
                }
                else
                {
                    // An empty EntryGroup element is consumed whole and leaves groupConfig null.
                    reader.ReadStartElement("EntryGroup");
                }

                // A null group is still added, which keeps group positions stable; WriteXml writes
                // such a slot back as an empty EntryGroup element.
                this.EntryGroup.Groups.Add(groupConfig);

                reader.ReadEndElement();
            }
        }

        /// <summary>
        /// 指定した情報から、エントリー設定アラームメンバを構築します。
        /// </summary>
        /// <param name="type">アラーム種別。</param>
        /// <param name="name">アラーム解析名。</param>
        /// <param name="targetData">対象とする解析情報。</param>
        /// <returns>エントリー設定アラーム メンバ情報。</returns>
        EntryDataAlarmMember GetEntryDataAlarmMember(AlarmType type, string name, NorroRio.ProjectARC.Recorder.Recording.ParameterInfo targetData)
        {
            // This default (no parameter, type Non) is returned when a device alarm cannot be
            // resolved.
            EntryDataAlarmMember result = new EntryDataAlarmMember(null, AlarmType.Non);
            switch (type)
            {
                case AlarmType.Non:
                case AlarmType.UpperLimitAlarm:
                case AlarmType.LowerLimitAlarm:
                    // These types need no device parameter, so only the type is kept and the
                    // stored name is ignored.
                    result = new EntryDataAlarmMember(null, type);
                    break;
                case AlarmType.DeviceAlarm:
                    // A device alarm is resolved by an exact ordinal name match against the
                    // parameter's SupportedAlarms. Example: type DeviceAlarm with a name that is
                    // not listed returns the Non default, not a DeviceAlarm member.
                    if (targetData != null)
                    {
                        if (targetData.SupportedAlarms.Any(item => item.Name.CompareTo(name) == 0))
                        {
                            result = new EntryDataAlarmMember(targetData.SupportedAlarms.First(item => item.Name.CompareTo(name) == 0), type);
                        }
                    }

                    break;
                default:
                    // Any other enum value ends deserialization of the whole file with an
                    // exception.
                    throw new ArgumentException();
            }

            return result;
        }

        /// <summary>
        /// エントリー設定のXMLファイルの書込方法を実装します。
        /// </summary>
        /// <param name="writer">XMLの内容</param>
        public void WriteXml(XmlWriter writer)
        {
            // Records are written in list order, and every record needs non-null RecordData and
            // four non-null AlarmConfig objects with members, because their properties are read
            // without checks.
            foreach (var item in this.EntryData.EntryDatas)
            {
                writer.WriteStartElement("EntryDataConfig");

                writer.WriteStartElement("DataNumber");
                writer.WriteValue(item.DataNumber);
                writer.WriteEndElement();

                writer.WriteStartElement("DeviceRecordConfig");
                // The recorder is stored as its position in the static list. ReadXml maps this
                // back with ElementAt, so reordering the list between saving and loading attaches
                // records to other recorders.
                writer.WriteValue(_deviceConfigList.IndexOf(item.DeviceRecordConfig));
                writer.WriteEndElement();

                writer.WriteStartElement("RecordData");
                writer.WriteValue(item.RecordData.Name);
                writer.WriteEndElement();

                writer.WriteStartElement("DataName");
                // An empty or null name is replaced by Definition.Space, and ReadXml trims
                // whatever text it reads back.
                writer.WriteValue(!string.IsNullOrEmpty(item.DataName) ? item.DataName : Definition.Space);
                writer.WriteEndElement();

                writer.WriteStartElement("DisplayUnit");
                writer.WriteValue(!string.IsNullOrEmpty(item.DisplayUnit) ? item.DisplayUnit : Definition.Space);
                writer.WriteEndElement();

                writer.WriteStartElement("DisplayFormat");
                writer.WriteValue(item.DisplayFormat.GetName());
                writer.WriteEndElement();

                writer.WriteStartElement("AlarmParamerterInfo1");
                // The parameter name is written only for members that have a parameter, which on
                // reading yields an element with content. Otherwise no name is written, and
                // ReadXml treats the slot as having no name.
                writer.WriteValue(item.AlarmConfig1.AlarmMember.ParameterInfo != null ? item.AlarmConfig1.AlarmMember.ParameterInfo.Name : null);
                writer.WriteEndElement();

                writer.WriteStartElement("AlarmType1");
                writer.WriteValue(item.AlarmConfig1.AlarmMember.Type.GetName());
                writer.WriteEndElement();

                writer.WriteStartElement("AlarmValue1");
                writer.WriteValue(item.AlarmConfig1.AlarmValue);
                writer.WriteEndElement();

                writer.WriteStartElement("AlarmParamerterInfo2");
                writer.WriteValue(item.AlarmConfig2.AlarmMember.ParameterInfo != null ? item.AlarmConfig2.AlarmMember.ParameterInfo.Name : null);
                writer.WriteEndElement();

                writer.WriteStartElement("AlarmType2");
                writer.WriteValue(item.AlarmConfig2.AlarmMember.Type.GetName());
                writer.WriteEndElement();

                writer.WriteStartElement("AlarmValue2");
                writer.WriteValue(item.AlarmConfig2.AlarmValue);
                writer.WriteEndElement();

                writer.WriteStartElement("AlarmParamerterInfo3");
                writer.WriteValue(item.AlarmConfig3.AlarmMember.ParameterInfo != null ? item.AlarmConfig3.AlarmMember.ParameterInfo.Name : null);
                writer.WriteEndElement();

                writer.WriteStartElement("AlarmType3");
                writer.WriteValue(item.AlarmConfig3.AlarmMember.Type.GetName());
                writer.WriteEndElement();

                writer.WriteStartElement("AlarmValue3");
                writer.WriteValue(item.AlarmConfig3.AlarmValue);
                writer.WriteEndElement();

                writer.WriteStartElement("AlarmParamerterInfo4");
                writer.WriteValue(item.AlarmConfig4.AlarmMember.ParameterInfo != null ? item.AlarmConfig4.AlarmMember.ParameterInfo.Name : null);
                writer.WriteEndElement();

                writer.WriteStartElement("AlarmType4");
                writer.WriteValue(item.AlarmConfig4.AlarmMember.Type.GetName());
                writer.WriteEndElement();

                writer.WriteStartElement("AlarmValue4");
                writer.WriteValue(item.AlarmConfig4.AlarmValue);
                writer.WriteEndElement();

                writer.WriteEndElement();
            }

            // グループ情報を書き込む
            foreach (var i in this.EntryGroup.Groups)
            {
                writer.WriteStartElement("EntryGroup");
                // A null group is written as an empty EntryGroup element so its position is kept.
                if (i != null)
                {
                    writer.WriteStartElement("GroupIndex");
                    writer.WriteValue(i.GroupIndex);
                    writer.WriteEndElement();

                    // グループ名称
                    writer.WriteStartElement("GroupName");
                    writer.WriteValue(!string.IsNullOrEmpty(i.GroupName) ? i.GroupName : Definition.Space);
                    writer.WriteEndElement();

                    // サンプル数
                    writer.WriteStartElement("SampleCount");
                    writer.WriteValue(i.TorendConfig.SampleCount);
                    writer.WriteEndElement();

                    // 表示間隔
                    writer.WriteStartElement("Interval");
                    writer.WriteValue(i.TorendConfig.Interval);
                    writer.WriteEndElement();

                    // アラーム音声ファイル
                    writer.WriteStartElement("AlarmSoundFile");
                    writer.WriteValue(!string.IsNullOrEmpty(i.AlarmSoundFile) ? i.AlarmSoundFile : Definition.Space);
                    writer.WriteEndElement();

                    writer.WriteStartElement("EntryData");
                    // Null links are skipped and the rest are written in ascending DataNumber
                    // order. Example: records 7, 2 and 5 are written as 2, 5, 7.
                    foreach (var item in i.EntryDatas.Where(item => item != null).OrderBy(item => (item as EntryDataConfigRecord).DataNumber))
                    {
                        writer.WriteStartElement("Number");
                        writer.WriteValue((item as EntryDataConfigRecord).DataNumber);
                        writer.WriteEndElement();
                    }

                    writer.WriteEndElement();
                }

                writer.WriteEndElement();
            }
        }

        /// <summary>
        /// 指定したパスのエントリー設定ファイルを読み込みます。
        /// </summary>
        /// <param name="filePath">ファイルパス。</param>
        /// <param name="deviceConfigList">記録計の構成情報のリスト。</param>
        /// <returns>エントリー設定情報。</returns>
        public static EntryConfig ReadEntryConfigFile(string filePath, IEnumerable<IRecorder> deviceConfigList)
        {
            EntryConfig result = new EntryConfig();
            // The static list must be set before deserialization, because ReadXml resolves
            // recorder indices through it.
            _deviceConfigList = deviceConfigList;

            try
            {
                // A missing file is not an error; the default object created above is returned.
                if (File.Exists(filePath))
                {
                    result = XmlFileSerializer.Deserialize<EntryConfig>(filePath, FileMode.Open, false);
                    if (result.EntryData == null)
                    {
                        result.EntryData = new EntryDataConfig();
                    }

                    // A group list with fewer than 10 entries is replaced by a fresh
                    // EntryGroupConfig(10), which discards every group read from the file.
                    // Example: a file with 3 groups yields the default group settings.
                    if (result.EntryGroup == null || result.EntryGroup.Groups.Count < 10)
                    {
                        result.EntryGroup = new EntryGroupConfig(10);
                    }
                }
            }
            catch (Exception)
            {
                // Any failure while reading or parsing returns default settings instead of
                // throwing.
                result = new EntryConfig();
            }

            return result;
        }

        /// <summary>
        /// 指定したパスに指定した情報でエントリー設定ファイルを作ります。
        /// </summary>
        /// <param name="filePath">ファイルパス。</param>
        /// <param name="deviceConfigList">記録計の構成情報のリスト。</param>
        public void WriteEntryConfigFile(string filePath, IEnumerable<IRecorder> deviceConfigList)
        {
            // WriteXml reads this static field to turn each record's recorder into an index, so it
            // is set before serialization.
            _deviceConfigList = deviceConfigList;

            try
            {
                string directoryPath = Path.GetDirectoryName(filePath);
                if (!Directory.Exists(directoryPath))
                {
                    // The target folder is created when it does not exist yet, so the file can be
                    // written to a new location.
                    Directory.CreateDirectory(directoryPath);
                }

                XmlFileSerializer.Serialize(filePath, this, FileMode.Create, false);
            }
            catch (Exception ex)
            {
                // Any failure, including directory creation, is rethrown as FieldAccessException
                // with the original message inserted into a resource format string; the original
                // exception is not attached.
                throw new FieldAccessException(string.Format(Resources.EntryConfig_FailedFileWriteFormat, ex.Message));
            }
        }
    }
}
