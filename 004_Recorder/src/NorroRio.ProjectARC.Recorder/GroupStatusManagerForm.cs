/*
 * Shows one grid row per configured group with its name, whether any of its data items has an
 * active alarm, and its data-storage worker status. It lets the user start or stop the worker of
 * the selected row. Rows are filled in configuration order starting at the first non-fixed row,
 * and UpdateAlarmStatusArea relies on that same order to match groups to rows. The form subscribes
 * to each worker's StatusChanged and to AlarmManager.Update, both of which may fire off the UI
 * thread, and removes those subscriptions when it closes. UpdateEnabled rechecks the selected
 * row's worker after clicks, arrow keys and status changes to set the two toolbar buttons.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using NorroRio.ProjectARC.Operation;
using NorroRio.ProjectARC.Extentions;
using NorroRio.ProjectARC.Recorder.Properties;

namespace NorroRio.ProjectARC.Recorder
{
    /// <summary>
    /// グループステータス管理画面
    /// </summary>
    public class GroupStatusManagerForm : Form
    {
        /// <summary>
        /// Column indexes into the grid; column 0 carries the row numbers written by
        /// InitializeLayout.
        /// </summary>
        private int GroupNameColumn = 1;
        private int AlarmSatusColumn = 2;
        private int MemoryStatusColumn = 3;
        private int RowHeaderColumn = 0;

        private EntryGroupConfig _entryGroupConfig;

        Func<bool> _reflectConfig;

        private System.ComponentModel.IContainer components;
        private NorroRio.ComponentOne.Controls.FlexGridEx statusFlexGridEx;
        private ToolStrip menuToolStrip;
        private ToolTip statusToolTip;
        private ToolStripButton playToolButton;
        private ToolStripButton stopToolButton;

        public GroupStatusManagerForm(EntryGroupConfig entryGroupConfig, Func<bool> reflectConfig)
        {
            InitializeComponent();
            _entryGroupConfig = entryGroupConfig;
            _reflectConfig = reflectConfig;
            Initialize(_entryGroupConfig);
        }
        #region Private实现

        private void Initialize(EntryGroupConfig entryGroupConfig)
        {
            InitializeLayout();
            InitializeDisplay(entryGroupConfig);
            UpdateEnabled();

            // Update runs UpdateAlarmStatusArea. The subscription is undone in
            // GroupStatusManagerForm_FormClosed, and removal works there with a new delegate
            // because delegates compare by target and method.
            AlarmManager.Instance.Update += new EventHandler<EventArgs>(Instance_Update);

        }
        private void InitializeLayout()
        {
            statusFlexGridEx.InitializeRowSelectColorStyle(System.Drawing.Color.LightCyan);
           statusFlexGridEx.Cols[MemoryStatusColumn].Style.ImageAlign = C1.Win.C1FlexGrid.ImageAlignEnum.Scale;
            // Numbers every non-fixed row from 1, whether or not a group is shown in it.
            for (int i = statusFlexGridEx.Rows.Fixed, rowNumber = 1; i < statusFlexGridEx.Rows.Count; i++, rowNumber++)
            {
                statusFlexGridEx.SetData(i, RowHeaderColumn, rowNumber);
            }
        }
        private void InitializeDisplay(EntryGroupConfig entryGroupConfig)
        {
            // rowNumber advances once per group even when its row is hidden, so the Nth group
            // always sits in the Nth data row.
            int rowNumber = statusFlexGridEx.Rows.Fixed;
            foreach (var group in entryGroupConfig.Groups)
            {
                // Declared inside the loop, so each group's close handler captures its own worker
                // and unsubscribes only that one.
                Action AddEventHandler = null;
                {
                    statusFlexGridEx.SetUserData(rowNumber, GroupNameColumn, group);
                    statusFlexGridEx.SetData(rowNumber, GroupNameColumn, group.GroupName);

                    var worker = DataStorageThreadManager.Instance.GetDataMemoryWorker(group.GroupIndex);
                    if (worker != null)
                    {
                        // The status display name is kept as user data, and the status image is
                        // the visible content.
                        statusFlexGridEx.SetUserData(rowNumber, MemoryStatusColumn, worker.Status.GetDisplayName());
                        statusFlexGridEx.SetCellImage(rowNumber, MemoryStatusColumn, worker.Status.GetImage());
                        worker.StatusChanged += DataMemoryConfigRecord_StatusChanged;

                        if (AddEventHandler == null)
                        {
                            AddEventHandler = () => { worker.StatusChanged -= DataMemoryConfigRecord_StatusChanged; };
                        }
                        this.FormClosed += (senderObject, eventArgs) =>
                        {
                            AddEventHandler();
                        };
                    }
                    else
                    {
                        // Groups without a storage worker are hidden rather than removed, keeping
                        // row positions aligned with the group list.
                        statusFlexGridEx.Rows[rowNumber].Visible = false;
                    }
                }
                rowNumber++;
            }
            UpdateAlarmStatusArea();
        }

        private void UpdateEnabled()
        {
            int rowNumber = statusFlexGridEx.Row;
            object userData = statusFlexGridEx.GetUserData(rowNumber, GroupNameColumn);
            // If the selected row holds no group, or its group has no worker, the buttons keep
            // their previous Enabled state.
            if (userData != null && userData is EntryGroupConfigRecord)
            {
                EntryGroupConfigRecord item = userData as EntryGroupConfigRecord;
                bool stopEnabled = false;
                var worker = DataStorageThreadManager.Instance.GetDataMemoryWorker(item.GroupIndex);
                if (worker != null)
                {
                    var status = worker.Status;
                    // Play is enabled only when the worker is stopped and Stop in every other
                    // status, so exactly one of the two is enabled.
                    if (status == DataMemoryStatus.Stop)
                    {
                        stopEnabled = true;
                    }
                    playToolButton.Enabled = stopEnabled;
                    stopToolButton.Enabled = !stopEnabled;
                }
            }
        }

        private void UpdateAlarmStatusArea()
        {
            int start = statusFlexGridEx.Rows.Fixed;
            int rowCount = statusFlexGridEx.Rows.Count - start;
            // The alarm column content is cleared for all data rows before active alarms are
            // marked again.
            statusFlexGridEx.Clear(C1.Win.C1FlexGrid.ClearFlags.Content, start, AlarmSatusColumn, rowCount, AlarmSatusColumn);
            foreach (var alarmInfoItem in AlarmManager.Instance.AlarmInfoList)
            {
                // Only alarms currently in effect are marked; for each one, every group containing
                // the alarm's data index gets the alarm image in its row. Example: if data index 5
                // belongs to the second and third groups, rows Fixed+1 and Fixed+2 are marked.
                if (alarmInfoItem.IsAccrual)
                {
                    var rowNumber = statusFlexGridEx.Rows.Fixed;
                    foreach (var group in _entryGroupConfig.Groups)
                    {
                        bool isContains = group.EntryDatas.Any(item => item.DataIndex == alarmInfoItem.EntryDataIndex);
                        // Setting the image only when the cell has none avoids resetting it when
                        // several active alarms fall in the same group.
                        bool isSetImage = statusFlexGridEx.GetCellImage(rowNumber, AlarmSatusColumn) == null;
                        if (isContains)
                        {
                            if (isSetImage)
                            {
                                statusFlexGridEx.SetCellImage(rowNumber, AlarmSatusColumn, Resources.Alarm_Accrual);
                            }
                        }
                        rowNumber++;
                    }
                }
            }
        }

        #endregion

        #region EventHandler
        private void PlayToolButton_Click(object sender, EventArgs e)
        {
            int rowNumber = statusFlexGridEx.Row;
            var groupName = statusFlexGridEx.GetDataDisplay(rowNumber, GroupNameColumn);
            object userData = statusFlexGridEx.GetUserData(rowNumber, GroupNameColumn);
            if (userData != null && userData is EntryGroupConfigRecord)
            {
                EntryGroupConfigRecord item = userData as EntryGroupConfigRecord;
                if (item != null)
                {
                    var worker = DataStorageThreadManager.Instance.GetDataMemoryWorker(item.GroupIndex);
                    if (worker != null)
                    {
                        // The worker is given this form and the group record. UpdateEnabled
                        // follows at once so the buttons reflect the new status without waiting
                        // for StatusChanged.
                        worker.Start(this, item);
                        UpdateEnabled();
                    }
                }
            }
        }

        private void StopToolButton_Click(object sender, EventArgs e)
        {
            int rowNumber = statusFlexGridEx.Row;
            var groupName = statusFlexGridEx.GetDataDisplay(rowNumber, GroupNameColumn);
            object userData = statusFlexGridEx.GetUserData(rowNumber, GroupNameColumn);
            if (userData != null && userData is EntryGroupConfigRecord)
            {
                EntryGroupConfigRecord item = userData as EntryGroupConfigRecord;
                if (item != null)
                {
                    var worker = DataStorageThreadManager.Instance.GetDataMemoryWorker(item.GroupIndex);
                    if (worker != null)
                    {
                        // Same flow as Play: stop the worker, then refresh the buttons.
                        worker.Stop(this);
                        UpdateEnabled();
                    }
                }
            }
        }
        private void StatusFlexGridEx_Click(object sender, EventArgs e)
        {
            UpdateEnabled();
        }

        private void StatusFlexGridEx_KeyUp(object sender, KeyEventArgs e)
        {
            // Up and Down move the selected row, so the buttons are rechecked for the newly
            // selected group.
            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
            {
                UpdateEnabled();
            }
        }

        private void DataMemoryConfigRecord_StatusChanged(object sender, DataMemoryStatusChangedEventArgs e)
        {
            // Status events can arrive from worker threads; the call is re-posted to the UI thread
            // with the same arguments, and the off-thread invocation returns at once.
            if (InvokeRequired) { BeginInvoke(new EventHandler<DataMemoryStatusChangedEventArgs>(DataMemoryConfigRecord_StatusChanged), sender, e); return; }
            // Every row is refreshed rather than only the sender's, since the event args are not
            // used to locate the row.
            for (int rowNumber = statusFlexGridEx.Rows.Fixed; rowNumber < statusFlexGridEx.Rows.Count; rowNumber++)
            {
                object userData = statusFlexGridEx.GetUserData(rowNumber, GroupNameColumn);
                if (userData != null && userData is EntryGroupConfigRecord)
                {
                    EntryGroupConfigRecord item = userData as EntryGroupConfigRecord;
                    var worker = DataStorageThreadManager.Instance.GetDataMemoryWorker(item.GroupIndex);
                    if (worker != null)
                    {
                        statusFlexGridEx.SetUserData(rowNumber, MemoryStatusColumn, worker.Status.GetDisplayName());
                        statusFlexGridEx.SetCellImage(rowNumber, MemoryStatusColumn, worker.Status.GetImage());
                        UpdateEnabled();
                    }
                }
            }
        }

        private void StatusFlexGridEx_MouseEnterCell(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
        }
        private void Instance_Update(object sender, EventArgs e)
        {
            // Runs directly on the UI thread; otherwise it is posted asynchronously so the
            // AlarmManager caller is not blocked.
            MethodInvoker methodInvoker = new MethodInvoker(() => { UpdateAlarmStatusArea(); });
            if (this.InvokeRequired)
            {
                this.BeginInvoke(methodInvoker);
            }
            else
            {
                methodInvoker();
            }
        }

        private void GroupStatusManagerForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            AlarmManager.Instance.Update -= new EventHandler<EventArgs>(Instance_Update);
        }
        #endregion

        #region Designer
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GroupStatusManagerForm));
            this.statusFlexGridEx = new NorroRio.ComponentOne.Controls.FlexGridEx();
            this.menuToolStrip = new ToolStrip();
            this.playToolButton = new ToolStripButton();
            this.stopToolButton = new ToolStripButton();
            this.statusToolTip = new ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.statusFlexGridEx)).BeginInit();
            this.menuToolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusFlexGridEx
            // 
            this.statusFlexGridEx.AllowResizing = C1.Win.C1FlexGrid.AllowResizingEnum.None;
            resources.ApplyResources(this.statusFlexGridEx, "statusFlexGridEx");
            this.statusFlexGridEx.Name = "statusFlexGridEx";
            this.statusFlexGridEx.Rows.Count = 11;
            this.statusFlexGridEx.Rows.DefaultSize = 18;
            this.statusFlexGridEx.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;
            this.statusFlexGridEx.ShowSortPosition = C1.Win.C1FlexGrid.ShowSortPositionEnum.None;
            this.statusFlexGridEx.Click += new EventHandler(this.StatusFlexGridEx_Click);
            this.statusFlexGridEx.KeyUp += new KeyEventHandler(this.StatusFlexGridEx_KeyUp);
            // 
            // menuToolStrip
            // 
            resources.ApplyResources(this.menuToolStrip, "menuToolStrip");
            this.menuToolStrip.GripStyle = ToolStripGripStyle.Hidden;
            this.menuToolStrip.ImageScalingSize = new System.Drawing.Size(48, 48);
            this.menuToolStrip.Items.AddRange(new ToolStripItem[] {
            this.playToolButton,
            this.stopToolButton});
            this.menuToolStrip.Name = "menuToolStrip";
            // 
            // playToolButton
            // 
            this.playToolButton.AutoToolTip = false;
            this.playToolButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.playToolButton.Image = Resources.Play;
            resources.ApplyResources(this.playToolButton, "playToolButton");
            this.playToolButton.Name = "playToolButton";
            this.playToolButton.Click += new EventHandler(this.PlayToolButton_Click);
            // 
            // stopToolButton
            // 
            this.stopToolButton.AutoToolTip = false;
            this.stopToolButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.stopToolButton.Image = Resources.Stop;
            resources.ApplyResources(this.stopToolButton, "stopToolButton");
            this.stopToolButton.Name = "stopToolButton";
            this.stopToolButton.Click += new EventHandler(this.StopToolButton_Click);
            // 
            // statusToolTip
            // 
            this.statusToolTip.UseAnimation = false;
            // 
            // GroupStatusManagerForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.menuToolStrip);
            this.Controls.Add(this.statusFlexGridEx);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "GroupStatusManagerForm";
            this.FormClosed += new FormClosedEventHandler(this.GroupStatusManagerForm_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.statusFlexGridEx)).EndInit();
            this.menuToolStrip.ResumeLayout(false);
            this.menuToolStrip.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
