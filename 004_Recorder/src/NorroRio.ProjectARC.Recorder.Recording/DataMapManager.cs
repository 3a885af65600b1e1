/*
 * Turns one device's read results into DataEntry objects and writes them into the shared DataMap
 * singleton. Update selects the registered data records whose parameter appears in this read and
 * builds each entry with CreateDataEntry. CreateDataEntry settles the data status and then
 * evaluates up to four alarm configurations through GetAlarmStatus. Records of other devices are
 * left untouched because their parameters are missing from the dictionary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NorroRio.Communication;

namespace NorroRio.ProjectARC.Recorder.Recording
{
    /// <summary>
    /// 機器から読み込んだ値を登録データごとの<see cref="DataEntry"/>に変換し、<see cref="DataMap"/>へ格納します。
    /// </summary>
    public class DataMapManager
    {
        /// <summary>
        /// 登録データ設定
        /// </summary>
        private readonly EntryDataConfig _entryDataConfig;

        /// <summary>
        /// <see cref="DataMapManager"/>クラスの新しいインスタンスを生成します。
        /// </summary>
        /// <param name="entryDataConfig">登録データ設定</param>
        public DataMapManager(EntryDataConfig entryDataConfig)
        {
            _entryDataConfig = entryDataConfig;
        }

        /// <summary>
        /// 1 台の機器から読み込んだ値で、その機器の登録データを更新します。
        /// </summary>
        /// <param name="datas">パラメータごとの値（読込みに失敗したものは null）</param>
        /// <param name="primaries">変換に使う一次パラメータの値</param>
        public void Update(IDictionary<IParameterInfo, object> datas, IDictionary<IParameterInfo, object> primaries)
        {
            // Only records with a parameter, an index inside DataMap.DataCount and a value in this
            // read are kept, and ToDictionary throws if two kept records share a DataIndex.
            var entries = _entryDataConfig.EntryDatas
                .Where(r => r.RecordData != null && r.DataIndex < DataMap.DataCount && datas.ContainsKey(r.RecordData))
                .ToDictionary(r => r.DataIndex, r => CreateDataEntry(r, datas, primaries));

            // An empty result skips SetDatas, so reads that match no record leave the map alone.
            if (entries.Count > 0)
            {
                DataMap.Instance.SetDatas(entries);
            }
        }

        /// <summary>
        /// 登録データ１点分の<see cref="DataEntry"/>を作成します。
        /// </summary>
        private DataEntry CreateDataEntry(EntryDataConfigRecord record, IDictionary<IParameterInfo, object> datas, IDictionary<IParameterInfo, object> primaries)
        {
            // The lookup cannot miss because Update has already filtered by ContainsKey.
            var value = datas[record.RecordData];
            if (value == null)
            {
                // A failed read becomes a NaN entry with empty alarms.
                return DataEntry.GetInstance(DataStatus.DecisionMaking);
            }

            var data = Convert.ToDouble(value);
            var status = record.RecordData.GetStatus(value, primaries);
            // A DecisionMaking status from the parameter is upgraded to Normal only when the
            // number is finite, so NaN or infinity keeps the undecided status.
            if (status == DataStatus.DecisionMaking && !double.IsNaN(data) && !double.IsInfinity(data))
            {
                // 状態を値から判定する
                status = DataStatus.Normal;
            }

            // Abnormal data turns off the limit alarms but not device alarms.
            var isNormal = status == DataStatus.Normal;
            return new DataEntry(data, status,
                GetAlarmStatus(record.AlarmConfig1, data, isNormal, datas),
                GetAlarmStatus(record.AlarmConfig2, data, isNormal, datas),
                GetAlarmStatus(record.AlarmConfig3, data, isNormal, datas),
                GetAlarmStatus(record.AlarmConfig4, data, isNormal, datas));
        }

        /// <summary>
        /// 警報設定に従って警報状態を判定します。
        /// </summary>
        private AlarmStatus GetAlarmStatus(AlarmConfig alarmConfig, double data, bool isNormal, IDictionary<IParameterInfo, object> datas)
        {
            // A missing configuration or member gives an Empty alarm.
            if (alarmConfig == null || alarmConfig.AlarmMember == null)
            {
                return AlarmStatus.Empty;
            }

            switch (alarmConfig.AlarmMember.Type)
            {
                case AlarmType.UpperLimitAlarm:
                    // The limit is inclusive: with AlarmValue 100, a value of 100 raises the high
                    // alarm.
                    return isNormal ? AlarmStatus.Create(data >= (double)alarmConfig.AlarmValue, AlarmInfo.ComputerH) : AlarmStatus.Empty;

                case AlarmType.LowerLimitAlarm:
                    // Inclusive like the upper limit, so a value equal to AlarmValue raises the
                    // low alarm.
                    return isNormal ? AlarmStatus.Create(data <= (double)alarmConfig.AlarmValue, AlarmInfo.ComputerL) : AlarmStatus.Empty;

                case AlarmType.DeviceAlarm:
                    var alarmParam = alarmConfig.AlarmMember.ParameterInfo;
                    object occurred;
                    // A device alarm needs its flag parameter in the same read with a bool value,
                    // and anything else gives Empty.
                    if (alarmParam == null || !datas.TryGetValue(alarmParam, out occurred) || !(occurred is bool))
                    {
                        return AlarmStatus.Empty;
                    }

                    object alarmInfo = null;
                    if (alarmParam.StatusParam != null)
                    {
                        // The status parameter is optional and may be absent from this read.
                        datas.TryGetValue(alarmParam.StatusParam, out alarmInfo);
                    }

                    // Unknown is used when the status value is missing or is not an AlarmInfo.
                    return AlarmStatus.Create((bool)occurred, (alarmInfo as AlarmInfo) ?? AlarmInfo.Unknown);

                default:
                    // Alarm types without a case here produce no alarm.
                    return AlarmStatus.Empty;
            }
        }
    }
}
