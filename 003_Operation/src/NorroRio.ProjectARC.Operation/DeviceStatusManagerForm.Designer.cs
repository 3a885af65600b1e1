using System;
using System.Linq;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using NorroRio.Communication;
using NorroRio.ProjectARC.Extentions;
using NorroRio.ProjectARC.Recorder;
using NorroRio.ProjectARC.Recorder.Recording;
using NorroRio.ProjectARC.Operation.Properties;

namespace NorroRio.ProjectARC.Operation
{
	/// <summary>
	/// デバイス状態管理フォーム
	/// </summary>
	public class DeviceStatusManagerForm : Form
	{
		#region フィールド

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.ListView deviceStatusListView;
		private System.Windows.Forms.ColumnHeader nameColumn;
		private System.Windows.Forms.ColumnHeader statusColumn;
		private System.Windows.Forms.ColumnHeader seriesColumn;
		private System.Windows.Forms.ColumnHeader portColumn;

		#endregion

		#region メソッド

		#region オーバーライド

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		#region 画面デザイン

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeviceStatusManagerForm));
			this.deviceStatusListView = new System.Windows.Forms.ListView();
			this.nameColumn = new System.Windows.Forms.ColumnHeader();
			this.statusColumn = new System.Windows.Forms.ColumnHeader();
			this.seriesColumn = new System.Windows.Forms.ColumnHeader();
			this.portColumn = new System.Windows.Forms.ColumnHeader();
			this.SuspendLayout();
			// 
			// deviceStatusListView
			// 
			resources.ApplyResources(this.deviceStatusListView, "deviceStatusListView");
			this.deviceStatusListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.nameColumn,
            this.statusColumn,
            this.seriesColumn,
            this.portColumn});
			this.deviceStatusListView.FullRowSelect = true;
			this.deviceStatusListView.MultiSelect = false;
			this.deviceStatusListView.Name = "deviceStatusListView";
			this.deviceStatusListView.UseCompatibleStateImageBehavior = false;
			this.deviceStatusListView.View = System.Windows.Forms.View.Details;
			// 
			// nameColumn
			// 
			resources.ApplyResources(this.nameColumn, "nameColumn");
			// 
			// statusColumn
			// 
			resources.ApplyResources(this.statusColumn, "statusColumn");
			// 
			// seriesColumn
			// 
			resources.ApplyResources(this.seriesColumn, "seriesColumn");
			// 
			// portColumn
			// 
			resources.ApplyResources(this.portColumn, "portColumn");
			// 
			// DeviceStatusManagerForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.deviceStatusListView);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DeviceStatusManagerForm";
			this.ShowIcon = false;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DeviceStatusManagerForm_FormClosing);
			this.ResumeLayout(false);

		}

		#endregion

		#endregion

		#region プロパティ

		#endregion

		#region コンストラクタ

		/// <summary>
		/// デバイス状態管理フォームを初期化します。
		/// </summary>
		public DeviceStatusManagerForm()
		{
			this.InitializeComponent();

			// デバイス記録設定が更新された場合、表示される内容の更新を行う
			DeviceRecordsManager.Instance.Update += this.DeviceRecords_Update;
			PeriodicCommunication.Instance.StartCommunication += this.PeriodicCommunication_Start;
			PeriodicCommunication.Instance.StopCommunication += this.PeriodicCommunication_Stop;
			PeriodicComResultManager.Instance.ComStatusChanged += this.PeriodicComResultManager_ComStatusChanged;

			this.Initialize();
		}

		#endregion

		#region イベント

		#endregion

		#region 初期化

		/// <summary>
		/// 初期化
		/// </summary>
		private void Initialize()
		{
			this.InitializeLayout();
			this.InitializeDisplay();
			this.UpdateCommunicationStatus();
			this.InitializeComResultStatusList();
		}

		/// <summary>
		/// レイアウトを初期化します。
		/// </summary>
		private void InitializeLayout()
		{
			// 行を高くする
			this.deviceStatusListView.SmallImageList = new ImageList();
			this.deviceStatusListView.SmallImageList.ImageSize = new Size(1, 36);
		}

		/// <summary>
		/// 表示内容を初期化します。
		/// </summary>
		private void InitializeDisplay()
		{
			this.deviceStatusListView.Items.Clear();

			var deviceConfigRecords = DeviceRecordsManager.Instance.DeviceConfigRecords;
			foreach (var device in deviceConfigRecords)
			{
				var portSetting = string.Empty;

				switch (device.PortConfig.CommType)
				{
					case CommunicateType.Serial:
						{
							var serialConfig = (SerialPortConfig)device.PortConfig;
							var serialAddress = (SerialAddress)device.Address;
							portSetting = String.Format("{0} {1} {2}", serialConfig.Name, serialConfig.TransmissionMode.GetDisplayName(), serialAddress.AddressName);
						}
						break;

					case CommunicateType.Ethernet:
						{
							var ethernetAddress = (EthernetAddress)device.Address;
							portSetting = ethernetAddress.AddressName;
						}
						break;

					case CommunicateType.Usb:
						{
							var usbAddress = (UsbAddress)device.Address;
							portSetting = usbAddress.AddressName;
						}
						break;
				}

				var itemArray = new[]
				{
					device.Device.DisplayName,
					DeviceStatus.Waiting.GetDisplayName(),
					device.Device.DeviceName,
					portSetting
				};

				var listViewItem = new ListViewItem(itemArray);
				listViewItem.BackColor = Color.LightGray;
				listViewItem.Tag = device.Device;
				this.deviceStatusListView.Items.Add(listViewItem);
			}
		}

		/// <summary>
		/// 通信状態を更新します。
		/// </summary>
		private void UpdateCommunicationStatus()
		{
			var groupRecords = DeviceRecordsManager.Instance.EntryGroupConfigRecords;
			foreach (var listViewItemObject in this.deviceStatusListView.Items)
			{
				var listViewItem = listViewItemObject as ListViewItem;
				if (listViewItem != null)
				{
					DeviceStatus status = PeriodicCommunication.Instance.IsRunning && groupRecords.Any(target => target.EntryDatas.Any(targetData => targetData.DeviceRecordConfig.Equals(listViewItem.Tag))) ? DeviceStatus.Successful : DeviceStatus.Waiting;
					listViewItem.BackColor = status.GetDisplayColor();
					listViewItem.SubItems[1] = new ListViewItem.ListViewSubItem(listViewItem, status.GetDisplayName());
				}
			}
		}

		/// <summary>
		/// 定周期通信のステータスリストを初期化を行います。
		/// </summary>
		private void InitializeComResultStatusList()
		{
			if (!PeriodicCommunication.Instance.IsRunning)
			{
				return;
			}

			var comResultList = PeriodicComResultManager.Instance.DeviceComStatusList;
			var groupRecords = DeviceRecordsManager.Instance.EntryGroupConfigRecords;
			foreach (var listViewItemObject in this.deviceStatusListView.Items)
			{
				var listViewItem = listViewItemObject as ListViewItem;
				if (listViewItem != null && comResultList.ContainsKey((IRecorder)listViewItem.Tag) && groupRecords.Any(target => target.EntryDatas.Any(targetData => targetData.DeviceRecordConfig.Equals(listViewItem.Tag))))
				{
					var deviceStatus = comResultList[(IRecorder)listViewItem.Tag] ? DeviceStatus.Successful : DeviceStatus.Failure;
					listViewItem.SubItems[1] = new ListViewItem.ListViewSubItem(listViewItem, deviceStatus.GetDisplayName());
					listViewItem.BackColor = deviceStatus.GetDisplayColor();
				}
			}
		}

		/// <summary>
		/// デバイスの通信ステータスを更新します。
		/// </summary>
		/// <param name="device">対象のデバイス</param>
		/// <param name="isSuccess">正常かどうか</param>
		private void UpdateComResultStatus(IRecorder device, bool isSuccess)
		{
			if (!PeriodicCommunication.Instance.IsRunning)
			{
				return;
			}

			foreach (var listViewItemObject in this.deviceStatusListView.Items)
			{
				var listViewItem = listViewItemObject as ListViewItem;
				if (listViewItem != null && listViewItem.Tag.Equals(device))
				{
					var deviceStatus = isSuccess ? DeviceStatus.Successful : DeviceStatus.Failure;
					listViewItem.SubItems[1] = new ListViewItem.ListViewSubItem(listViewItem, deviceStatus.GetDisplayName());
					listViewItem.BackColor = deviceStatus.GetDisplayColor();
				}
			}
		}

		#endregion

		#region 関数

		#endregion

		#region デリゲート

		#endregion

		#region 抽象メソッド

		#endregion

		/// <summary>
		/// デバイス記録設定更新時のイベント
		/// </summary>
		/// <param name="sender">イベント送信元</param>
		/// <param name="e">イベント引数</param>
		private void DeviceRecords_Update(object sender, EventArgs e)
		{
			this.InitializeDisplay();
			this.UpdateCommunicationStatus();
		}
		
		/// <summary>
		/// 定周期通信開始時のイベント
		/// </summary>
		/// <param name="sender">イベント送信元</param>
		/// <param name="e">イベント引数</param>
		private void PeriodicCommunication_Start(object sender, EventArgs e)
		{
			MethodInvoker mi = () =>
			{
				this.UpdateCommunicationStatus();
				this.InitializeComResultStatusList();
			};
			if (this.InvokeRequired)
			{
				this.BeginInvoke(mi);
			}
			else
			{
				mi();
			}
		}
		
		/// <summary>
		/// 定周期通信停止時のイベント
		/// </summary>
		/// <param name="sender">イベント送信元</param>
		/// <param name="e">イベント引数</param>
		private void PeriodicCommunication_Stop(object sender, EventArgs e)
		{
			MethodInvoker mi = () =>
			{
				this.UpdateCommunicationStatus();
			};
			if (this.InvokeRequired)
			{
				this.BeginInvoke(mi);
			}
			else
			{
				mi();
			}
		}
		
		/// <summary>
		/// 定周期通信ステータス変更時のイベント
		/// </summary>
		/// <param name="sender">イベント送信元</param>
		/// <param name="e">イベント引数</param>
		private void PeriodicComResultManager_ComStatusChanged(object sender, CommunicationEventArgs e)
		{
			MethodInvoker mi = () =>
			{
				this.UpdateComResultStatus(e.Device, e.Succeed);
			};
			if (this.InvokeRequired)
			{
				this.BeginInvoke(mi);
			}
			else
			{
				mi();
			}
		}

		/// <summary>
		/// フォームが閉じられた時のイベント
		/// </summary>
		/// <param name="sender">イベント送信元</param>
		/// <param name="e">イベント引数</param>
		private void DeviceStatusManagerForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			DeviceRecordsManager.Instance.Update -= this.DeviceRecords_Update;
			PeriodicCommunication.Instance.StartCommunication -= this.PeriodicCommunication_Start;
			PeriodicCommunication.Instance.StopCommunication -= this.PeriodicCommunication_Stop;
			PeriodicComResultManager.Instance.ComStatusChanged -= this.PeriodicComResultManager_ComStatusChanged;
		}
	}
}
