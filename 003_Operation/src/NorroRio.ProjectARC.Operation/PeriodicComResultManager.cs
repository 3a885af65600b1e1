/*
 * Tracks whether each recorder device is currently communicating and logs when that state flips.
 * The single instance is built eagerly and subscribes to
 * PeriodicCommunication.Instance.Communicated. Each result goes to SetComStatus, which acts only
 * for devices already in the status dictionary and only when the state changes. A change raises
 * ComStatusChanged and then writes a summary record: an error on failure, and a release event when
 * a device that failed before succeeds again. InitializeDeviceComStatusList must run before
 * results arrive, or no device is tracked.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using NorroRio.ProjectARC.Recorder;
using NorroRio.ProjectARC.Recorder.Recording;

namespace NorroRio.ProjectARC.Operation
{
    public class PeriodicComResultManager
    {
        #region Fields

        private static PeriodicComResultManager _instance = new PeriodicComResultManager();
        /// <summary>
        /// Last known status for each tracked recorder; true means it is communicating.
        /// </summary>
        private Dictionary<IRecorder, bool> _deviceComStatusList;
        /// <summary>
        /// Devices whose failure has been logged; a success writes a release record only for
        /// devices in this list.
        /// </summary>
        private List<IRecorder> _commErrorDevice;

        #endregion

        #region Properties

        public static PeriodicComResultManager Instance
        {
            get { return _instance; }
        }

        public IDictionary<IRecorder, bool> DeviceComStatusList
        {
            get { return _deviceComStatusList; }
        }

        #endregion

        #region Evemts

        public event EventHandler<CommunicationEventArgs> ComStatusChanged;

        #endregion

        #region Event

        protected virtual void OnComStatusChanged(CommunicationEventArgs e)
        {
            // Subscribers are told before the summary records are written.
            if (ComStatusChanged != null)
            {
                ComStatusChanged(this, e);
            }

            #region 记录通讯中断消息

            if (e.Succeed == false)
            {
                // The text uses the last exception held by PeriodicCommunication. An empty message
                // becomes NonDetailText, and line breaks become Definition.Space.
                string sections = string.Format(Definition.AccrualCommErrorMessageFormat,
                                                                    e.Device.DisplayName,
                                                                    string.IsNullOrEmpty(PeriodicCommunication.Instance.LastCommErrorException.Message) ? Definition.NonDetailText :
                                                                    PeriodicCommunication.Instance.LastCommErrorException.Message.Replace(Environment.NewLine, Definition.Space));
                SummaryManager.Instance.AddRecord(EventType.Error,
                                                   Classification.Communication,
                                                   string.Empty,
                                                   sections);
                _commErrorDevice.Add(e.Device);
            }
            else if (e.Succeed && _commErrorDevice.Any(item => item.Equals(e.Device)))
            {
                // A success for a device that was never logged as failing updates its status
                // without writing a record.
                _commErrorDevice.Remove(e.Device);
                string sections = string.Format(Definition.ReleaseCommErrorMessageFormat, e.Device.DisplayName);
                SummaryManager.Instance.AddRecord(EventType.Event,
                                                   Classification.Communication,
                                                   string.Empty,
                                                   sections);
            }

            #endregion
        }

        #endregion

        #region Constructors

        private PeriodicComResultManager()
        {
            _deviceComStatusList = new Dictionary<IRecorder, bool>();
            _commErrorDevice = new List<IRecorder>();
            PeriodicCommunication.Instance.Communicated += new EventHandler<CommunicationEventArgs>(PeriodicCommunication_Communicated);
        } 
        
        #endregion

        #region Methods
        
        /// <summary>
        /// Clears all tracking, then adds each device that is an IRecorder and is referenced by
        /// some entry's DeviceRecordConfig. Each starts at true, so its first failure counts as a
        /// change. A recorder listed twice makes Dictionary.Add throw.
        /// </summary>
        public void InitializeDeviceComStatusList(IEnumerable<IDevice> devices, IEnumerable<EntryDataConfigRecord> entryDatas)
        {
            _deviceComStatusList.Clear();
            foreach (IDevice device in devices)
            {
                IRecorder recorder = device as IRecorder;
                if (recorder != null && entryDatas.Any(item => item.DeviceRecordConfig.Equals(recorder)))
                {
                    _deviceComStatusList.Add(recorder, true);
                }
            }
        }

        /// <summary>
        /// Sets each given recorder back to true without raising events or touching the error list.
        /// The indexer also adds recorders that are not yet tracked.
        /// </summary>
        public void InitializeDeviceComStatusResult(IEnumerable<IDevice> devices)
        {
            IRecorder recorder;
            foreach (IDevice device in devices)
            {
                recorder = device as IRecorder;
                if (recorder != null)
                {
                    _deviceComStatusList[recorder] = true;
                }
            }
        }

        private void SetComStatus(IRecorder device, bool isSuccess)
        {
            // Untracked devices and repeats of the current status are ignored, so only transitions
            // reach OnComStatusChanged.
            if (_deviceComStatusList.ContainsKey(device) &&
                    _deviceComStatusList[device] != isSuccess)
            {
                _deviceComStatusList[device] = isSuccess;
                OnComStatusChanged(new CommunicationEventArgs(device, isSuccess));
            }
        } 
        #endregion

        #region Event Handlers

        private void PeriodicCommunication_Communicated(object sender, CommunicationEventArgs e)
        {
            SetComStatus(e.Device, e.Succeed);
        }

        #endregion
    }
}
