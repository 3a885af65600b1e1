/*
 * Describes an alarm value for the recorder: AlarmParameterInfo turns a received byte array into a
 * bool through a converter chosen at construction, and AlarmInfo names alarm kinds by type number,
 * short name and display name. Both keep their values fixed after construction through private
 * setters.
 */
using System;
using System.Collections.Generic;
using NorroRio.Communication;
using NorroRio.ProjectARC.Recorder.Properties;

namespace NorroRio.ProjectARC.Recorder.Recording
{
    public class AlarmParameterInfo : IParameterInfo
    {
        private readonly Func<byte[], bool> _converter;
        public string Name { get; private set; }
        public int ReferenceNo { get; private set; }
        public DeviceFunction SupportedFunction { get; private set; }
        public Type DataType { get { return typeof(bool); } }
        public AlarmStatusParameterInfo StatusParam { get; private set; }

        /// <summary>
        /// The default converter reads only byte 0 of the array and gives true when it is non-zero,
        /// so {0x01} and {0xFF} both give true, while BitConverter throws when the array is null or
        /// empty.
        /// </summary>
        public AlarmParameterInfo(string name, int referenceNo, DeviceFunction supportedFunction,
            AlarmStatusParameterInfo statusParam)
            : this(name, referenceNo, supportedFunction, statusParam,
                r => BitConverter.ToBoolean(r, 0))
        { }
        public AlarmParameterInfo(string name, int referenceNo, DeviceFunction supportedFunction,
            AlarmStatusParameterInfo statusParam, Func<byte[], bool> converter)
        {
            Name = name;
            ReferenceNo = referenceNo;
            SupportedFunction = supportedFunction;
            StatusParam = statusParam;
            _converter = converter;
        }

        public bool GetData(byte[] receiveData)
        {
            return _converter(receiveData);
        }
        /// <summary>
        /// Untyped form for IParameterInfo callers: the result depends only on receiveData and
        /// comes back as a boxed bool.
        /// </summary>
        public object GetData(byte[] receiveData, IDictionary<IParameterInfo, object> primaryDatas)
        {
            return GetData(receiveData);
        }
    }

    public class AlarmInfo
    {
        public int Type { get; private set; }
        public string ShortName { get; private set; }
        public string Name { get; private set; }

        public AlarmInfo(int type, string shortName, string name)
        {
            Type = type;
            Name = name;
            ShortName = shortName;
        }

        #region constant
        /// <summary>
        /// Built-in kinds use negative Type values, -1 to -3, with names taken from resource
        /// strings.
        /// </summary>
        public static readonly AlarmInfo Unknown = new AlarmInfo(-1, "*", Resources.AlarmInfo_UnknownAlarm);
        public static readonly AlarmInfo ComputerH = new AlarmInfo(-2, "H", Resources.AlarmInfo_ComputerJudgmentUpperAlarm);
        public static readonly AlarmInfo ComputerL = new AlarmInfo(-3, "L", Resources.AlarmInfo_ComputerJudgmentLowerAlarm);
        #endregion
    }
}
