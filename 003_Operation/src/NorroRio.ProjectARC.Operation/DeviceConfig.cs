/*
 * Holds device settings in a list where unregistered positions are null entries, and extracts the
 * devices that implement IRecorder.
 */
using System.Collections.Generic;
using System.Linq;
using NorroRio.ProjectARC.Recorder;

namespace NorroRio.ProjectARC.Operation
{
    /// <summary>
    /// 登録した機器の設定を表します。
    /// </summary>
    public class DeviceConfig
    {
        /// <summary>
        /// 機器番号順の機器の設定を取得します。登録していない番号は null です。
        /// </summary>
        public List<DeviceConfigRecord> DeviceRecords { get; private set; }

        /// <summary>
        /// <see cref="DeviceConfig"/>の新しいインスタンスを初期化します。
        /// </summary>
        public DeviceConfig()
        {
            this.DeviceRecords = new List<DeviceConfigRecord>();
        }

        /// <summary>
        /// 登録した機器のうち記録計であるものを機器番号順に取得します。
        /// </summary>
        public IEnumerable<IRecorder> GetIRecorders()
        {
            // Null entries are skipped before reading Device; null devices and non-recorder
            // devices are dropped by OfType. ToList returns a snapshot, so later edits to
            // DeviceRecords do not change it.
            return this.DeviceRecords.Where(item => item != null).Select(item => item.Device).OfType<IRecorder>().ToList();
        }
    }
}
