/*
 * Holds the settings of one data item: its number, name, unit, recording format and the names of
 * four alarms, with constructors that fill in defaults.
 */
using NorroRio.ProjectARC.Analyzer.Properties;

namespace NorroRio.ProjectARC.Analyzer
{
    public class DataConfigRecord
    {
        /// <summary>
        /// データ番号を設定、または取得します。
        /// </summary>
        public int DataNumber { get; set; }
        public int FieldsNumber { get; set; }

        /// <summary>
        /// データ名を設定、または取得します。
        /// </summary>
        public string DataName { get; set; }

        /// <summary>
        /// 単位を設定、または取得します。
        /// </summary>
        public string Unit { get; set; }

        /// <summary>
        /// データ記録フォーマットを設定、または取得します。
        /// </summary>
        public DataFormat Format { get; set; }

        /// <summary>
        /// 警報1名称を取得、または設定します。
        /// </summary>
        public string Alarm1Name { get; set; }

        /// <summary>
        /// 警報2名称を取得、または設定します。
        /// </summary>
        public string Alarm2Name { get; set; }

        /// <summary>
        /// 警報3名称を取得、または設定します。
        /// </summary>
        public string Alarm3Name { get; set; }

        /// <summary>
        /// 警報4名称を取得、または設定します。
        /// </summary>
        public string Alarm4Name { get; set; }

        /// <summary>
        /// Gives DataNumber 0 and FieldsNumber 0, with every other default taken from the
        /// two-number constructor.
        /// </summary>
        public DataConfigRecord()
            : this(0, 0)
        { 
        }
        /// <summary>
        /// Starts with an empty name and unit, Float format, and alarm names taken from the
        /// localized resources, so each alarm has a label before the user edits it.
        /// </summary>
        public DataConfigRecord(int dataNumber, int fieldsNumber)
            : this(dataNumber, fieldsNumber, string.Empty, string.Empty, DataFormat.Float, Resources.DataConfigRecord_Alarm1, Resources.DataConfigRecord_Alarm2, Resources.DataConfigRecord_Alarm3, Resources.DataConfigRecord_Alarm4)
        { 
        }
        /// <summary>
        /// Stores every argument as given with no checks, so null names or a negative number are
        /// kept as they are.
        /// </summary>
        public DataConfigRecord(int dataNumber, int fieldsNumber, string dataName, string unit, DataFormat format, string alarm1Name, string alarm2Name, string alarm3Name, string alarm4Name)
        {
            DataNumber = dataNumber;
            FieldsNumber = fieldsNumber;
            DataName = dataName;
            Unit = unit;
            Format = format;
            Alarm1Name = alarm1Name;
            Alarm2Name = alarm2Name;
            Alarm3Name = alarm3Name;
            Alarm4Name = alarm4Name;
        } 
    }
}
