/*
 * Wraps a converter, supplied at construction, that turns raw bytes received from a device into an
 * AlarmInfo. The typed GetData calls it directly. The IParameterInfo overload ignores the primary
 * data dictionary and delegates to the typed one.
 */
using System;
using System.Collections.Generic;

using NorroRio.Communication;

namespace NorroRio.ProjectARC.Recorder.Recording
{
    public class AlarmStatusParameterInfo : IParameterInfo
    {
        // メンバ　
        readonly private Func<byte[], AlarmInfo> _converter = null;

        // プロパティ　
        public string Name { get; private set; }
        public int ReferenceNo { get; private set; }
        public DeviceFunction SupportedFunction { get; private set; }
        // DataTypeを追加　
        public Type DataType { get { return typeof(AlarmInfo); } }

        // 起動処理　
        public AlarmStatusParameterInfo(string name, int referenceNo, DeviceFunction supportedFunction, Func<byte[], AlarmInfo> converter)
        {
            Name = name;
            ReferenceNo = referenceNo;
            SupportedFunction = supportedFunction;

            _converter = converter;
        }

        // デバイスの受信データをAlarmInfoに変換するスキームを、本クラスのインスタンス化時に与えることで、要件に適合させる　
        public AlarmInfo GetData(byte[] receiveData)
        {
            // Whatever the converter returns or throws passes straight to the caller, with no
            // handling here.
            return _converter(receiveData);
        }

        public object GetData(byte[] receiveData, IDictionary<IParameterInfo, object> primaryDatas)
        {
            return GetData(receiveData);
        }
    }
}
