/*
 * Holds one shared, in-memory snapshot of the device settings and of the recorded data and group
 * settings, and tells listeners through Update whenever either snapshot is replaced. Callers push
 * new settings with SetDeviceConfig or SetEntryConfig. Each call swaps the exposed collections for
 * fresh lists and only then raises Update, so handlers read the new values. Until a setter runs,
 * the three collections are empty rather than null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NorroRio.ProjectARC.Recorder;

namespace NorroRio.ProjectARC.Operation
{
    /// <summary>
    /// 通信に使う機器の設定と、記録するデータとグループの設定を、画面や管理クラスに提供します。
    /// </summary>
    public class DeviceRecordsManager
    {
        /// <summary>
        /// Created by the static initializer, so Instance never returns null, and the private
        /// constructor keeps other code from making a second instance.
        /// </summary>
        private static readonly DeviceRecordsManager _instance = new DeviceRecordsManager();

        /// <summary>
        /// 唯一のインスタンスを取得します。
        /// </summary>
        public static DeviceRecordsManager Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// 通信できる機器（機器モデルと接続先が決まっているもの）の設定を機器番号順に取得します。
        /// </summary>
        public IEnumerable<DeviceConfigRecord> DeviceConfigRecords { get; private set; }

        /// <summary>
        /// 記録するデータの設定を取得します。
        /// </summary>
        public IEnumerable<EntryDataConfigRecord> EntryDataConfigRecords { get; private set; }

        /// <summary>
        /// 記録するグループの設定を取得します。
        /// </summary>
        public IEnumerable<EntryGroupConfigRecord> EntryGroupConfigRecords { get; private set; }

        /// <summary>
        /// 設定が更新されたときに発生します。
        /// </summary>
        public event EventHandler Update;

        private DeviceRecordsManager()
        {
            // Empty arrays let consumers enumerate before any settings arrive without null checks.
            this.DeviceConfigRecords = new DeviceConfigRecord[0];
            this.EntryDataConfigRecords = new EntryDataConfigRecord[0];
            this.EntryGroupConfigRecords = new EntryGroupConfigRecord[0];
        }

        /// <summary>
        /// 機器の設定を更新します。
        /// </summary>
        public void SetDeviceConfig(DeviceConfig deviceConfig)
        {
            // Records without a device, port or address are dropped. ToList copies the filtered
            // result, so later changes to the source collection do not show through here.
            this.DeviceConfigRecords = deviceConfig.DeviceRecords
                .Where(item => item != null && item.Device != null && item.PortConfig != null && item.Address != null).ToList();
            // Raised after all assignments, so a handler that reads the other properties sees a
            // consistent state.
            OnUpdate(EventArgs.Empty);
        }

        /// <summary>
        /// 記録するデータとグループの設定を更新します。
        /// </summary>
        public void SetEntryConfig(EntryConfig entryConfig)
        {
            this.EntryDataConfigRecords = entryConfig.EntryData.EntryDatas.ToList();
            this.EntryGroupConfigRecords = entryConfig.EntryGroup.Groups.ToList();
            OnUpdate(EventArgs.Empty);
        }

        /// <summary>
        /// <see cref="Update"/>イベントを発生させます。
        /// </summary>
        protected virtual void OnUpdate(EventArgs e)
        {
            // Handlers run synchronously on the caller's thread before the setter returns.
            if (this.Update != null)
            {
                this.Update(this, e);
            }
        }
    }
}
