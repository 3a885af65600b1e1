/*
 * Shows the alarm manager's alarm list in a grid and lets the user confirm an alarm by clicking
 * its status cell. The form subscribes to the manager's Update event when built and unsubscribes
 * when closed. Every update rebuilds all data rows from AlarmInfoList and keeps the selected row
 * and scroll position. Each row stores its alarm's state and identifiers as hidden user data, and
 * clicks read them back to call ConfirmAlarmSatus. The manager then raises Update, and its handler
 * repaints the grid on the UI thread.
 */
namespace NorroRio.ProjectARC.Recorder
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Reflection;
    using System.Windows.Forms;
    using NorroRio.ProjectARC.Extentions;
    using NorroRio.ComponentOne.Controls;
    using NorroRio.ProjectARC.Recorder.Properties;
    using C1.Win.C1FlexGrid;

    public class AlarmViewForm : Form
    {
        /// <summary>
        /// Grid column indexes. They run from DateTimeColumn to DataValueColumn, and that range is
        /// the span selected when the grid is refreshed.
        /// </summary>
        private const int DateTimeColumn = 0;
        private const int AlarmStatusColumn = 1;
        private const int AlarmLevelColumn = 2;
        private const int GroupsNameColumn = 3;
        private const int EntryDataNameColumn = 4;
        private const int DataValueColumn = 5;

        private IContainer components;
        private FlexGridEx alarmViewFlexGridEx;

        public AlarmViewForm()
        {
            this.InitializeComponent();

            this.Initialize();
        }

        /// <summary>
        /// Subscribes to Update before the first fill, so no change is missed once the grid is
        /// drawn.
        /// </summary>
        private void Initialize()  // 初始化
        {
            this.alarmViewFlexGridEx.InitializeRowSelectColorStyle(Color.LightCyan);
            
            AlarmManager.Instance.Update += new EventHandler<EventArgs>(this.Instance_Update);

            this.UpdateDisplay();
        }

        private void UpdateDisplay()  // 更新顯示
        {
            this.alarmViewFlexGridEx.SuspendLayout();
            this.alarmViewFlexGridEx.BeginUpdate();

            // Row index of the first data row; it also counts up as the write cursor while rows
            // are added.
            int startRow = this.alarmViewFlexGridEx.Rows.Fixed;

            Point scrollPosition = this.alarmViewFlexGridEx.ScrollPosition;
            // If the selection sits on a header row, it is moved to the first data row.
            int selectLocateRow = (this.alarmViewFlexGridEx.Row >= startRow) ? this.alarmViewFlexGridEx.Row : startRow;
            
            // Cuts the grid back to its header rows and then adds one row per alarm.
            this.alarmViewFlexGridEx.Rows.Count = startRow;
            
            foreach (AlarmManageInfo info in AlarmManager.Instance.AlarmInfoList)
            {
                ++this.alarmViewFlexGridEx.Rows.Count;
                
                this.alarmViewFlexGridEx.SetData(startRow, DateTimeColumn, info.AccrualDate.ToString());

                Image image = null;
                // Accrued and unconfirmed, accrued and confirmed, and cleared but unconfirmed each
                // get an icon. A cleared and confirmed alarm gets none.
                if (info.IsAccrual && !info.IsConfirmed)
                    image = Resources.Alarm_Accrual;
                else if (info.IsAccrual && info.IsConfirmed)
                    image = Resources.Alarm_Confirm;
                else if (!info.IsAccrual && !info.IsConfirmed)
                    image = Resources.Alarm_Unconfirm;
                this.alarmViewFlexGridEx.SetCellImage(startRow, AlarmStatusColumn, image);

                this.alarmViewFlexGridEx.SetData(startRow, AlarmLevelColumn, info.AlarmLevelName);
                this.alarmViewFlexGridEx.SetData(startRow, GroupsNameColumn, info.GroupsName);
                this.alarmViewFlexGridEx.SetData(startRow, EntryDataNameColumn, info.EntryDataName);
                this.alarmViewFlexGridEx.SetData(startRow, DataValueColumn, info.DataValue);

                // Hidden values read by UpdateStatus: slot 1 holds IsConfirmed, slot 2 the alarm
                // number, slot 4 the entry index. Slot 3 is not written.
                this.alarmViewFlexGridEx.SetUserData(startRow, 0, info.IsAccrual);
                this.alarmViewFlexGridEx.SetUserData(startRow, 1, info.IsConfirmed);
                this.alarmViewFlexGridEx.SetUserData(startRow, 2, info.AlarmNumber);
                this.alarmViewFlexGridEx.SetUserData(startRow, 4, info.EntryDataIndex);

                ++startRow;
            }

            // The old selection is restored only if that row still exists. For example, with one
            // header row and row 5 selected, a list that shrinks to 3 alarms leaves 4 rows, so
            // nothing is reselected.
            if (this.alarmViewFlexGridEx.Rows.Count > selectLocateRow)
            {
                this.alarmViewFlexGridEx.Select(selectLocateRow, DateTimeColumn, selectLocateRow, DataValueColumn);
                this.alarmViewFlexGridEx.ScrollPosition = scrollPosition;
            }

            this.alarmViewFlexGridEx.EndUpdate();
            this.alarmViewFlexGridEx.ResumeLayout();
        }

        private void UpdateStatus()  // 更新狀態
        {
            int startColumn = this.alarmViewFlexGridEx.Col;
            int startRow = this.alarmViewFlexGridEx.Row;

            int fixedLines = this.alarmViewFlexGridEx.Rows.Fixed;

            // Confirms only when the clicked cell is in the status column, on a data row, of an
            // alarm not yet confirmed.
            if (startColumn == AlarmStatusColumn && startRow >= fixedLines 
                && (bool)this.alarmViewFlexGridEx.GetUserData(startRow, 1) == false)
            {
                int alarmNumber = (int)this.alarmViewFlexGridEx.GetUserData(startRow, 2);
                int entryDataIndex = (int)this.alarmViewFlexGridEx.GetUserData(startRow, 4);

                AlarmManager.Instance.ConfirmAlarmSatus(entryDataIndex, alarmNumber);

                // With no data rows left, the hand cursor set by MouseMove would stay, so it is
                // reset here.
                if (this.alarmViewFlexGridEx.Rows.Count <= this.alarmViewFlexGridEx.Rows.Fixed)
                    this.alarmViewFlexGridEx.Cursor = Cursors.Default;
            }
        }

        private void Instance_Update(Object sender, EventArgs e)
        {
            // Update may be raised off the UI thread, so the repaint is posted to the form's
            // thread when needed.
            MethodInvoker invoker = new MethodInvoker(() 
                => { 
                     this.UpdateDisplay(); 
                });

            if (this.InvokeRequired)
                this.BeginInvoke(invoker);
            else
                invoker();
        }

        private void AlarmViewFlexGridEx_MouseClick(Object sender, MouseEventArgs e)
        {
            // Header height is taken as the row size times the header rows: 18 × 1 = 18 pixels, so
            // clicks at Y ≤ 18 are ignored.
            int headerHeight = this.alarmViewFlexGridEx.Rows.DefaultSize * this.alarmViewFlexGridEx.Rows.Fixed;

            if (e.Y > headerHeight)
                this.UpdateStatus();
        }

        private void AlarmViewFlexGridEx_MouseMove(Object sender, MouseEventArgs e)
        {
            int startRow = this.alarmViewFlexGridEx.Rows.Fixed;

            if (this.alarmViewFlexGridEx.Rows.Count > startRow)
            {
                int top = this.alarmViewFlexGridEx.Rows[startRow].Top;
                // With one header row and 4 rows in all, this is row 3, so the hot area spans rows
                // 1 to 3.
                int bottom = this.alarmViewFlexGridEx.Rows[this.alarmViewFlexGridEx.Rows.Count - startRow].Bottom;
                Column column = this.alarmViewFlexGridEx.Cols[AlarmStatusColumn];

                if (column.Left < e.X && column.Right > e.X && top < e.Y && bottom > e.Y)
                {
                    this.alarmViewFlexGridEx.Cursor = Cursors.Hand;
                }
                else if (this.alarmViewFlexGridEx.Cursor == Cursors.Hand)
                {
                    this.alarmViewFlexGridEx.Cursor = Cursors.Default;
                }
            }
        }

        private void AlarmViewForm_FormClosed(Object sender, FormClosedEventArgs e)
        {
            // Removing the handler stops the manager from calling into a closed form. A new
            // delegate with the same target and method matches the one added in Initialize.
            AlarmManager.Instance.Update -= new EventHandler<EventArgs>(this.Instance_Update);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The 18-pixel DefaultSize set here is the value MouseClick uses to find the header's
        /// height.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AlarmViewForm));
            this.alarmViewFlexGridEx = new FlexGridEx();
            ((ISupportInitialize)(this.alarmViewFlexGridEx)).BeginInit();
            this.SuspendLayout();
            // 
            // alarmViewFlexGridEx
            // 
            resources.ApplyResources(this.alarmViewFlexGridEx, "alarmViewFlexGridEx");
            this.alarmViewFlexGridEx.Name = "alarmViewFlexGridEx";
            this.alarmViewFlexGridEx.Rows.Count = 1;
            this.alarmViewFlexGridEx.Rows.DefaultSize = 18;
            this.alarmViewFlexGridEx.ScrollOptions = ScrollFlags.DelayedScroll;
            this.alarmViewFlexGridEx.SelectionMode = SelectionModeEnum.Row;
            this.alarmViewFlexGridEx.ShowSortPosition = ShowSortPositionEnum.None;
            this.alarmViewFlexGridEx.StyleInfo = resources.GetString("alarmViewFlexGridEx.StyleInfo");
            this.alarmViewFlexGridEx.MouseClick += new MouseEventHandler(this.AlarmViewFlexGridEx_MouseClick);
            this.alarmViewFlexGridEx.MouseMove += new MouseEventHandler(this.AlarmViewFlexGridEx_MouseMove);
            // 
            // AlarmViewForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.alarmViewFlexGridEx);
            this.Name = "AlarmViewForm";
            this.FormClosed += new FormClosedEventHandler(this.AlarmViewForm_FormClosed);
            ((ISupportInitialize)(this.alarmViewFlexGridEx)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
