/*
 * Shows a drop-down of the configured devices that support configuration and returns the record
 * the user picked. Initialize keeps only the records whose Device implements IConfigure, pairs
 * each with its display name and binds the pairs through SetDataSource. GetDeviceRecord reads the
 * selection back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using NorroRio.ProjectARC.Configure;
using NorroRio.ProjectARC.Extentions;

namespace NorroRio.ProjectARC.Operation
{
    public partial class DeviceSelectedDialog : Form
    {
        #region Constructors
        
        public DeviceSelectedDialog(DeviceConfig deviceConfig)
        {
            InitializeComponent();
            Initialize(deviceConfig);
        }

        #endregion

        #region Methods

        #region Initialize

        void Initialize(DeviceConfig deviceConfig)
        {
            // Null records and records without a device drop out here, since "is" yields false for
            // null.
            IEnumerable<DeviceConfigRecord> devices = deviceConfig.DeviceRecords.Where(item => item != null
                                                            && item.Device is IConfigure);
            var devicesWithName = new List<Tuple<DeviceConfigRecord, string>>();
            string deviceName = string.Empty;
            foreach (DeviceConfigRecord config in devices)
            {
                deviceName = config.Device != null ? config.Device.DisplayName : string.Empty;
                devicesWithName.Add(Tuple.Create(config, deviceName));
            }

            deviceSelectComboBox.SetDataSource<DeviceConfigRecord>(devicesWithName);
        }
        
        #endregion

        #region Public Methods

        public DeviceConfigRecord GetDeviceRecord()
        {
            // The explicit cast gives null when nothing is selected.
            return (DeviceConfigRecord)deviceSelectComboBox.SelectedValue;
        } 
        
        #endregion
        
        #endregion
    }
}
