/*
 * Tracks up to four alarms per recorded data item from data-map updates and raises Update when the
 * tracked list changes. Instance_Update passes each alarm status of normal data to
 * UpdateAlarmInfoList, which adds, replaces, marks or removes the matching entry and logs a
 * summary record. An entry leaves the list only once it is both released and confirmed through
 * ConfirmAlarmSatus. One lock guards the list, and EntryConfig must be set before the first
 * data-map update.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using NorroRio.ProjectARC.Recorder.Recording;

namespace NorroRio.ProjectARC.Recorder
{
	public class AlarmManager
	{
		private const int Alarm1Number = 1;
		private const int Alarm2Number = 2;
		private const int Alarm3Number = 3;
		private const int Alarm4Number = 4;

		private static AlarmManager _instance = new AlarmManager();

		private readonly object _syncObject = new object();
		/// <summary>
		/// Holds at most one entry per pair of data index and alarm number, read and written only
		/// under _syncObject.
		/// </summary>
		private List<AlarmManageInfo> _alarmInfoList;

		private AlarmManager()
		{
			_alarmInfoList = new List<AlarmManageInfo>();

			DataMap.Instance.Update += Instance_Update;
		}

		public static AlarmManager Instance
		{
			get
			{
				return _instance;
			}
		}

		/// <summary>
		/// Returns a sorted copy taken under the lock, newest accrual date first, so callers can
		/// enumerate it while updates continue.
		/// </summary>
		public IEnumerable<AlarmManageInfo> AlarmInfoList
		{
			get
			{
				lock (_syncObject)
				{
					return _alarmInfoList.OrderByDescending(target => target.AccrualDate).ToList();
				}
			}
		}

		/// <summary>
		/// Instance_Update dereferences this on every update, so it must be assigned before DataMap
		/// raises Update.
		/// </summary>
		public EntryConfig EntryConfig
		{
			private get;
			set;
		}

		public event EventHandler<EventArgs> Update;

		protected virtual void OnUpdate(EventArgs e)
		{
			if (Update != null)
			{
				Update(this, e);
			}
		}

		/// <summary>
		/// Applies one alarm status to the entry keyed by data index and alarm number and returns
		/// true if the list changed; the caller must hold _syncObject. With no entry, an active
		/// status adds one and logs OCCUR. A released, unconfirmed entry that turns active again is
		/// replaced with a fresh one and the new date. A confirmed active entry that turns inactive
		/// is removed. An unconfirmed active one that turns inactive is only marked released. Any
		/// other combination, such as a still-active alarm, changes nothing.
		/// </summary>
		private bool UpdateAlarmInfoList(AlarmStatus alarmStatus, int entryDataIndex, int alarmNumber, DateTime accrualDate, string groupsName, EntryDataConfigRecord entryData, string dataValue)
		{
			var result = false;
			if (_alarmInfoList.Any(item => item.EntryDataIndex == entryDataIndex && item.AlarmNumber == alarmNumber))
			{
				var infoIndex = _alarmInfoList.FindIndex(item => item.EntryDataIndex == entryDataIndex && item.AlarmNumber == alarmNumber);
				var info = _alarmInfoList[infoIndex];

				if (!info.IsAccrual && !info.IsConfirmed && alarmStatus.Status)
				{
					_alarmInfoList.RemoveAt(infoIndex);
					_alarmInfoList.Add(new AlarmManageInfo(entryDataIndex, alarmNumber, accrualDate, false, true, alarmStatus.Info.ShortName, groupsName, entryData.DataName, dataValue));
					var deviceName = entryData.DeviceRecordConfig != null ? entryData.DeviceRecordConfig.DeviceName : string.Empty;
					var message = string.Format(Definition.AlarmAccrualMessageFormat, deviceName, entryData.DataName, alarmNumber);
					SummaryManager.Instance.AddRecord(EventType.OCCUR, Classification.ALARM, groupsName, message);
					result = true;
				}
				else if (info.IsAccrual && info.IsConfirmed && !alarmStatus.Status)
				{
					_alarmInfoList.RemoveAt(infoIndex);
					var deviceName1 = entryData.DeviceRecordConfig != null ? entryData.DeviceRecordConfig.DeviceName : string.Empty;
					var message1 = string.Format(Definition.AlarmConfirmedMessageFormat, deviceName1, entryData.DataName, alarmNumber);
					SummaryManager.Instance.AddRecord(EventType.RELEASE, Classification.ALARM, groupsName, message1);
					result = true;
				}
				else if (info.IsAccrual && !info.IsConfirmed && !alarmStatus.Status)
				{
					// The entry stays listed so it can still be confirmed; ConfirmAlarmSatus then
					// removes it.
					info.IsAccrual = false;
					var deviceName2 = entryData.DeviceRecordConfig != null ? entryData.DeviceRecordConfig.DeviceName : string.Empty;
					var message2 = string.Format(Definition.AlarmReleaseMessageFormat, deviceName2, entryData.DataName, alarmNumber);
					SummaryManager.Instance.AddRecord(EventType.RELEASE, Classification.ALARM, groupsName, message2);
					result = true;
				}
			}
			else
			{
				if (alarmStatus.Status)
				{
					_alarmInfoList.Add(new AlarmManageInfo(entryDataIndex, alarmNumber, accrualDate, false, true, alarmStatus.Info.ShortName, groupsName, entryData.DataName, dataValue));
					var deviceName3 = entryData.DeviceRecordConfig != null ? entryData.DeviceRecordConfig.DeviceName : string.Empty;
					var message3 = string.Format(Definition.AlarmAccrualMessageFormat, deviceName3, entryData.DataName, alarmNumber);
					SummaryManager.Instance.AddRecord(EventType.OCCUR, Classification.ALARM, groupsName, message3);
					result = true;
				}
			}
			return result;
		}

		/// <summary>
		/// A released entry is removed at once; an active one is marked confirmed so its later
		/// release removes it. Update fires inside the lock, only when an entry matched.
		/// </summary>
		public void ConfirmAlarmSatus(int entryDataIndex, int alarmNumber)
		{
			lock (_syncObject)
			{
				if (_alarmInfoList.Any(item => item.EntryDataIndex == entryDataIndex && item.AlarmNumber == alarmNumber))
				{
					var infoIndex = _alarmInfoList.FindIndex(item => item.EntryDataIndex == entryDataIndex && item.AlarmNumber == alarmNumber);
					var info = _alarmInfoList[infoIndex];
					if (!info.IsAccrual)
					{
						_alarmInfoList.RemoveAt(infoIndex);
					}
					else
					{
						info.IsConfirmed = true;
					}
					OnUpdate(EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// Raises no Update, so listeners keep their last view until the next change.
		/// </summary>
		public void ClearAlarmInfo()
		{
			lock (_syncObject)
			{
				_alarmInfoList.Clear();
			}
		}

		/// <summary>
		/// All alarms of every changed index share one timestamp, and Update is raised once, after
		/// the lock is released, if any check changed the list.
		/// </summary>
		private void Instance_Update(object sender, DataMapUpdateEventArgs e)
		{
			var isUpdate = false;

			lock (_syncObject)
			{
				var now = DateTime.Now;
				foreach (var targetIndex in e.Datas.Keys)
				{
					var entryData = this.EntryConfig.EntryData.EntryDatas.Find(item => item.DataIndex == targetIndex);
					var data = e.Datas[targetIndex];
					if (data.IsNormal)
					{
						// Groups A and C containing this index give "A, C"; an item in no group
						// gives an empty string.
						var groupsName = string.Join(", ", this.EntryConfig.EntryGroup.Groups.Where(r => r.EntryDatas.Any(r2 => r2.DataIndex == targetIndex)).Select(r => r.GroupName));

						if (UpdateAlarmInfoList(data.Alarm1, targetIndex, Alarm1Number, now, groupsName, entryData, data.ToString(entryData.DisplayFormat)))
						{
							if (!isUpdate)
							{
								isUpdate = true;
							}
						}

						if (UpdateAlarmInfoList(data.Alarm2, targetIndex, Alarm2Number, now, groupsName, entryData, data.ToString(entryData.DisplayFormat)))
						{
							if (!isUpdate)
							{
								isUpdate = true;
							}
						}

						if (UpdateAlarmInfoList(data.Alarm3, targetIndex, Alarm3Number, now, groupsName, entryData, data.ToString(entryData.DisplayFormat)))
						{
							if (!isUpdate)
							{
								isUpdate = true;
							}
						}

						if (UpdateAlarmInfoList(data.Alarm4, targetIndex, Alarm4Number, now, groupsName, entryData, data.ToString(entryData.DisplayFormat)))
						{
							if (!isUpdate)
							{
								isUpdate = true;
							}
						}
					}
				}
			}

			if (isUpdate)
			{
				OnUpdate(EventArgs.Empty);
			}
		}
	}
}
