using System;
using System.Linq;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using NorroRio.ProjectARC.Extentions;
using NorroRio.ProjectARC.Operation.Properties;

namespace NorroRio.ProjectARC.Operation
{
	/// <summary>
	/// デバイス選択ダイアログ
	/// </summary>
	public class DeviceSelecteDialog : Form
	{
		#region フィールド

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label selectMessageLabel;
		private System.Windows.Forms.Button nextButton;
		private System.Windows.Forms.RadioButton controllerRadioButton;
		private System.Windows.Forms.ComboBox controllerComboBox;
		private System.Windows.Forms.ComboBox recorderComboBox;
		private System.Windows.Forms.RadioButton recorderRadioButton;
		private System.Windows.Forms.ComboBox thyristorComboBox;
		private System.Windows.Forms.RadioButton thyristorRadioButton;
		private System.Windows.Forms.Button cancelButton;
		private System.Windows.Forms.ComboBox instrumentationComboBox;
		private System.Windows.Forms.RadioButton instrumentationRadioButton;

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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeviceSelecteDialog));
			this.selectMessageLabel = new System.Windows.Forms.Label();
			this.nextButton = new System.Windows.Forms.Button();
			this.controllerRadioButton = new System.Windows.Forms.RadioButton();
			this.controllerComboBox = new System.Windows.Forms.ComboBox();
			this.recorderComboBox = new System.Windows.Forms.ComboBox();
			this.recorderRadioButton = new System.Windows.Forms.RadioButton();
			this.thyristorComboBox = new System.Windows.Forms.ComboBox();
			this.thyristorRadioButton = new System.Windows.Forms.RadioButton();
			this.cancelButton = new System.Windows.Forms.Button();
			this.instrumentationComboBox = new System.Windows.Forms.ComboBox();
			this.instrumentationRadioButton = new System.Windows.Forms.RadioButton();
			this.SuspendLayout();
			// 
			// selectMessageLabel
			// 
			resources.ApplyResources(this.selectMessageLabel, "selectMessageLabel");
			this.selectMessageLabel.Name = "selectMessageLabel";
			// 
			// nextButton
			// 
			resources.ApplyResources(this.nextButton, "nextButton");
			this.nextButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.nextButton.Name = "nextButton";
			this.nextButton.UseVisualStyleBackColor = true;
			// 
			// controllerRadioButton
			// 
			resources.ApplyResources(this.controllerRadioButton, "controllerRadioButton");
			this.controllerRadioButton.Name = "controllerRadioButton";
			this.controllerRadioButton.TabStop = true;
			this.controllerRadioButton.UseVisualStyleBackColor = true;
			this.controllerRadioButton.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
			// 
			// controllerComboBox
			// 
			this.controllerComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.controllerComboBox.FormattingEnabled = true;
			resources.ApplyResources(this.controllerComboBox, "controllerComboBox");
			this.controllerComboBox.Name = "controllerComboBox";
			this.controllerComboBox.EnabledChanged += new System.EventHandler(this.ComboBox_EnabledChanged);
			// 
			// recorderComboBox
			// 
			this.recorderComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.recorderComboBox.FormattingEnabled = true;
			resources.ApplyResources(this.recorderComboBox, "recorderComboBox");
			this.recorderComboBox.Name = "recorderComboBox";
			this.recorderComboBox.EnabledChanged += new System.EventHandler(this.ComboBox_EnabledChanged);
			// 
			// recorderRadioButton
			// 
			resources.ApplyResources(this.recorderRadioButton, "recorderRadioButton");
			this.recorderRadioButton.Name = "recorderRadioButton";
			this.recorderRadioButton.TabStop = true;
			this.recorderRadioButton.UseVisualStyleBackColor = true;
			this.recorderRadioButton.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
			// 
			// thyristorComboBox
			// 
			this.thyristorComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.thyristorComboBox.FormattingEnabled = true;
			resources.ApplyResources(this.thyristorComboBox, "thyristorComboBox");
			this.thyristorComboBox.Name = "thyristorComboBox";
			this.thyristorComboBox.EnabledChanged += new System.EventHandler(this.ComboBox_EnabledChanged);
			// 
			// thyristorRadioButton
			// 
			resources.ApplyResources(this.thyristorRadioButton, "thyristorRadioButton");
			this.thyristorRadioButton.Name = "thyristorRadioButton";
			this.thyristorRadioButton.TabStop = true;
			this.thyristorRadioButton.UseVisualStyleBackColor = true;
			this.thyristorRadioButton.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
			// 
			// cancelButton
			// 
			resources.ApplyResources(this.cancelButton, "cancelButton");
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.UseVisualStyleBackColor = true;
			// 
			// instrumentationComboBox
			// 
			this.instrumentationComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.instrumentationComboBox.FormattingEnabled = true;
			resources.ApplyResources(this.instrumentationComboBox, "instrumentationComboBox");
			this.instrumentationComboBox.Name = "instrumentationComboBox";
			this.instrumentationComboBox.EnabledChanged += new System.EventHandler(this.ComboBox_EnabledChanged);
			// 
			// instrumentationRadioButton
			// 
			resources.ApplyResources(this.instrumentationRadioButton, "instrumentationRadioButton");
			this.instrumentationRadioButton.Name = "instrumentationRadioButton";
			this.instrumentationRadioButton.TabStop = true;
			this.instrumentationRadioButton.UseVisualStyleBackColor = true;
			this.instrumentationRadioButton.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
			// 
			// DeviceSelecteDialog
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.instrumentationComboBox);
			this.Controls.Add(this.instrumentationRadioButton);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.thyristorComboBox);
			this.Controls.Add(this.thyristorRadioButton);
			this.Controls.Add(this.recorderComboBox);
			this.Controls.Add(this.recorderRadioButton);
			this.Controls.Add(this.controllerComboBox);
			this.Controls.Add(this.controllerRadioButton);
			this.Controls.Add(this.nextButton);
			this.Controls.Add(this.selectMessageLabel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DeviceSelecteDialog";
			this.ShowInTaskbar = false;
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		#endregion

		#region プロパティ

		#endregion

		#region コンストラクタ

		/// <summary>
		/// デバイス選択ダイアログを初期化します。
		/// </summary>
		/// <param name="deviceName">デバイス名</param>
		/// <param name="type">デバイス種別</param>
		public DeviceSelecteDialog(string deviceName, DeviceType type)
			: this(deviceName, type, true)
		{

		}

		/// <summary>
		/// デバイス選択ダイアログを初期化します。
		/// </summary>
		/// <param name="deviceName">デバイス名</param>
		/// <param name="isRegister">登録用かどうか</param>
		/// <param name="type">デバイス種別</param>
		public DeviceSelecteDialog(string deviceName, DeviceType type, bool isRegister)
		{
			this.InitializeComponent();

			this.Initialize(deviceName, type, isRegister);
		}

		#endregion

		#region イベント

		#endregion

		#region 初期化

		/// <summary>
		/// 初期化
		/// </summary>
		/// <param name="deviceName">デバイス名</param>
		private void Initialize(string deviceName, DeviceType type, bool isRegister)
		{
			this.InitializeLayout(isRegister);
			
			this.Load += (sender, e) =>
			{
				this.InitializeDisplay(deviceName, type);
			};
		}

		/// <summary>
		/// レイアウトを初期化します。
		/// </summary>
		private void InitializeLayout(bool isRegister)
		{
			if (!isRegister)
			{
				this.selectMessageLabel.Text = Resources.DeviceSelecteDialog_DeviceSelectMessage;
			}

			var deviceList = GetDeviceList(isRegister);

			var controllerList = new List<string>();
			var recorderList = new List<string>();
			var thyristorList = new List<string>();
			var instrumentationList = new List<string>();

			foreach (var device in deviceList)
			{
				switch (device.Value)
				{
					case DeviceType.Controller:
					case DeviceType.PowerController:
						controllerList.Add(device.Key);
						break;
						
					case DeviceType.Recorder:
						recorderList.Add(device.Key);
						break;

					case DeviceType.Thyristor:
						thyristorList.Add(device.Key);
						break;

					case DeviceType.Instrumentation:
						instrumentationList.Add(device.Key);
						break;

					default:
						break;
				}
			}

			controllerComboBox.SetValueDataSource(controllerList);
			recorderComboBox.SetValueDataSource(recorderList);
			thyristorComboBox.SetValueDataSource(thyristorList);
			instrumentationComboBox.SetValueDataSource(instrumentationList);

			var itemArray = new[]
			{
				 Tuple.Create(this.controllerRadioButton, this.controllerComboBox),
				 Tuple.Create(this.recorderRadioButton, this.recorderComboBox),
				 Tuple.Create(this.thyristorRadioButton, this.thyristorComboBox),
				 Tuple.Create(this.instrumentationRadioButton, this.instrumentationComboBox)
			};

			int space = 0;
			// 一番上のRadioButton要素はそのまま、それ以外は空いているスペースだけ上にずらし、
			// 全体の高さはずらすスペースの合計を減算したものにする
			foreach (var item in itemArray)
			{
				var radio = item.Item1;
				var combo = item.Item2;

				if (combo.Items.Count == 0)
				{
					radio.Visible = combo.Visible = false;
					space += 37;
				}
				else
				{
					radio.Top -= space;
					combo.Top -= space;
				}
			}
			this.Height -= space;
		}

		/// <summary>
		/// 表示内容を初期化します。
		/// </summary>
		/// <param name="deviceName">デバイス名</param>
		/// <param name="type">デバイス種別</param>
		private void InitializeDisplay(string deviceName, DeviceType type)
		{
			controllerRadioButton.Checked = true;

			if (!string.IsNullOrEmpty(deviceName))
			{
				switch (type)
				{
					case DeviceType.Controller:
					case DeviceType.PowerController:
						controllerRadioButton.Checked = true;
						controllerComboBox.Text = deviceName;
						break;
					case DeviceType.Recorder:
						recorderRadioButton.Checked = true;
						recorderComboBox.Text = deviceName;
						break;
					case DeviceType.Thyristor:
						thyristorRadioButton.Checked = true;
						thyristorComboBox.Text = deviceName;
						break;
					case DeviceType.Instrumentation:
						instrumentationRadioButton.Checked = true;
						instrumentationComboBox.Text = deviceName;
						break;
				}
			}
			else
			{
				// 最初に表示されているRadioButtonにチェックを入れる
				var firstRadioButton = this.Controls.OfType<RadioButton>().Where(r => r.Visible).OrderBy(r => r.TabIndex).FirstOrDefault();
				
				if (firstRadioButton != null)
				{
					firstRadioButton.Checked = true;
				}
			}
		}

		#endregion

		#region 関数

		/// <summary>
		/// デバイスリストを取得します
		/// </summary>
		/// <param name="isRegister">登録かどうか</param>
		/// <returns>デバイスリスト</returns>
		private IDictionary<string, DeviceType> GetDeviceList(bool isRegister)
		{
			var list = new Dictionary<string, DeviceType>();

			var deviceFactories = DeviceManager.Factories;
			foreach(var factory in deviceFactories)
			{
				var devicesDictionary= isRegister ? factory.GetSupportedDevices() : factory.GetConfigureDevices() ;
				foreach (var item in devicesDictionary)
				{
					list.Add(item.Key, item.Value);
				}
			}

			return list;
		}

		/// <summary>
		/// 選択デバイス名を取得します
		/// </summary>
		/// <returns>選択されたデバイス名</returns>
		public string GetSelectDeviceName()
		{
			var deviceName = string.Empty;

			if (controllerComboBox.Enabled)
			{
				deviceName = controllerComboBox.Text;
			}
			else if (recorderComboBox.Enabled)
			{
				deviceName = recorderComboBox.Text;
			}
			else if (thyristorComboBox.Enabled)
			{
				deviceName = thyristorComboBox.Text;
			}
			else if (instrumentationComboBox.Enabled)
			{
				deviceName = instrumentationComboBox.Text;
			}

			return deviceName;
		}

		/// <summary>
		/// 選択デバイス種別を取得します
		/// </summary>
		/// <returns>選択されたデバイス種別</returns>
		public DeviceType GetSelectDeviceType()
		{
			var deviceList = this.GetDeviceList(true);
			var deviceName = this.GetSelectDeviceName();
			return deviceList.FirstOrDefault(item => item.Key == deviceName).Value;
		}

		#endregion

		#region デリゲート

		#endregion

		#region 抽象メソッド

		#endregion
		
		private void RadioButton_CheckedChanged(object sender, EventArgs e)
		{
			this.controllerComboBox.Enabled = this.controllerRadioButton.Checked;
			this.recorderComboBox.Enabled = this.recorderRadioButton.Checked;
			this.thyristorComboBox.Enabled = this.thyristorRadioButton.Checked;
			this.instrumentationComboBox.Enabled = this.instrumentationRadioButton.Checked;
		}

		private void ComboBox_EnabledChanged(object sender, EventArgs e)
		{
			var result = false;
			if (controllerComboBox.Enabled)
			{
				result = controllerComboBox.SelectedIndex >= 0;
			}
			else if (recorderComboBox.Enabled)
			{
				result = recorderComboBox.SelectedIndex >= 0;
			}
			else if (thyristorComboBox.Enabled)
			{
				result = thyristorComboBox.SelectedIndex >= 0;
			}
			else if (instrumentationComboBox.Enabled)
			{
				result = instrumentationComboBox.SelectedIndex >= 0;
			}
			this.nextButton.Enabled = result;
		}
	}
}
