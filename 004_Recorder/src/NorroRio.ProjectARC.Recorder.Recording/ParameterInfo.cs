/*
 * Describes one recorded parameter: its name, reference number, supported device function, value
 * type, alarms, and the other parameters it depends on. A converter delegate supplied at
 * construction turns received bytes into a value; it also gets the already-decoded values of other
 * parameters, keyed by their descriptor. A second delegate rates a decoded value as a DataStatus.
 * The shorter constructors chain to the full one, filling in empty alarm and dependency arrays and
 * a status function that returns DecisionMaking for any input.
 */
using System;
using System.Collections.Generic;
using NorroRio.Communication;

namespace NorroRio.ProjectARC.Recorder.Recording {
    public class ParameterInfo : IParameterInfo {
        public string Name { get; private set; }

        public int ReferenceNo { get; private set; }

        public DeviceFunction SupportedFunction { get; private set; }

        public Type DataType { get; private set; }

        public AlarmParameterInfo[] SupportedAlarms { get; private set; }

        public IParameterInfo[] PrimaryParams { get; private set; }

        /// <summary>
        /// Takes the raw bytes plus the values of other parameters already decoded and returns this
        /// parameter's value as an object.
        /// </summary>
        private readonly Func<byte[], IDictionary<IParameterInfo, object>, object> _converter;
        private readonly Func<object, IDictionary<IParameterInfo, object>, DataStatus> _getStatus;

        public ParameterInfo(string name, int referenceNo, DeviceFunction supportedFunction,
                             Type dataType, Func<byte[], IDictionary<IParameterInfo, object>, object> converter)
            : this(name, referenceNo, supportedFunction, dataType, new AlarmParameterInfo[0],
                   new ParameterInfo[0], converter) {}

        public ParameterInfo(string name, int referenceNo, DeviceFunction supportedFunction, Type dataType,
                             AlarmParameterInfo[] supportedAlarms, ParameterInfo[] primaryParams,
                             Func<byte[], IDictionary<IParameterInfo, object>, object> converter)
            : this(name, referenceNo, supportedFunction, dataType, supportedAlarms, primaryParams, converter,
                   DefaultGetStatus) {}

        public ParameterInfo(string name, int referenceNo, DeviceFunction supportedFunction, Type dataType,
                             AlarmParameterInfo[] supportedAlarms, ParameterInfo[] primaryParams,
                             Func<byte[], IDictionary<IParameterInfo, object>, object> converter,
                             Func<object, IDictionary<IParameterInfo, object>, DataStatus> getStatus) {
            Name = name;
            ReferenceNo = referenceNo;
            SupportedFunction = supportedFunction;
            DataType = dataType;
            SupportedAlarms = supportedAlarms;
            PrimaryParams = primaryParams;
            _converter = converter;
            _getStatus = getStatus;
        }

        /// <summary>
        /// Passes both arguments to the converter unchanged; nothing here checks the result against
        /// DataType.
        /// </summary>
        public object GetData(byte[] receiveData, IDictionary<IParameterInfo, object> primaryDatas) {
            return _converter.Invoke(receiveData, primaryDatas);
        }

        public DataStatus GetStatus(object data, IDictionary<IParameterInfo, object> primaryDatas) {
            return _getStatus.Invoke(data, primaryDatas);
        }

        /// <summary>
        /// Ignores both arguments.
        /// </summary>
        private static DataStatus DefaultGetStatus(object data, IDictionary<IParameterInfo, object> primaryDatas) {
            return DataStatus.DecisionMaking;
        }
    }
}
