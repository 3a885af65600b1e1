/*
 * A dialog that edits a caller-owned list of trend messages in place. A grid lists the messages
 * below a "*" row that stands for a new entry. Clicking a message row loads its text, time,
 * series, font and colors into the editor controls, and the update button writes those controls
 * back into the selected message or appends a new SeriesMessageInfo. The move buttons shift the
 * selected message's position offsets by a fixed step, and each change refreshes the grid and
 * raises MessageChanged. The current font lives in a field, while the two color text boxes hold
 * the chosen colors in their BackColor.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using NorroRio.ComponentOne.Controls;
using NorroRio.ProjectARC.Controls.TrendGraph;
using NorroRio.ProjectARC.Analyzer.Properties;

namespace NorroRio.ProjectARC.Analyzer
{
    /// <summary>
    /// Trend メッセージ設定ダイアログです。
    /// </summary>
    public partial class TrendMessageDialog : Form
    {
        #region Constant

        /// <summary>
        /// These are grid column indexes; SwitchExpansion sets their widths each time the grid is
        /// shown.
        /// </summary>
        private const int RowHeaderColumn = 0;
        private const int TimeLocationCoolumn = 1;
        private const int MessageColumn = 2;

        /// <summary>
        /// 移動ボタン 1 回で枠をずらすピクセル数
        /// </summary>
        private const int MoveStep = 5;

        #endregion

        #region Field

        /// <summary>
        /// True while the grid is shown. SwitchExpansion treats its argument as the current state,
        /// switches to the other state and updates this field.
        /// </summary>
        bool _isExpansion;
        Font _currentFont;
        /// <summary>
        /// This holds the caller's list by reference, so every add and edit here changes that list
        /// directly. Only the list-taking constructor sets it.
        /// </summary>
        List<MessageInfo> _messageList;

        #endregion

        #region Event

        /// <summary>
        /// メッセージを追加、更新、移動したときに発生します。
        /// </summary>
        public event EventHandler MessageChanged;

        #endregion

        #region Constructor

        public TrendMessageDialog()
        {
            this.InitializeComponent();

            _currentFont = new Font(Definition.DefaultFontFamily, 9.0f);
            // Starting at true makes the call in Initialize collapse the dialog, so it opens with
            // the grid hidden.
            _isExpansion = true;

            Initialize();
        }

        /// <summary>
        /// 指定されたメッセージ一覧を、データ系列の名前と時刻位置の初期値で編集するダイアログを初期化します。
        /// </summary>
        public TrendMessageDialog(List<MessageInfo> messageList, IEnumerable<string> seriesNames, DateTime time)
            : this()
        {
            _messageList = messageList;

            // This fresh SeriesMessageInfo only supplies the default colors; it is not added to
            // the list.
            var defaultMessage = new SeriesMessageInfo();
            foreColorTextBox.BackColor = defaultMessage.ForeColor;
            backColorTextBox.BackColor = defaultMessage.BackColor;
            targetDataComboBox.Items.AddRange(seriesNames.ToArray());
            // With no series names the combo box stays unselected at -1, and an update then stores
            // a null SeriesName.
            targetDataComboBox.SelectedIndex = targetDataComboBox.Items.Count > 0 ? 0 : -1;
            dateTimePicker1.Value = time;

            this.UpdateList();
        }

        #endregion

        #region Main

        private void Initialize()
        {
            this.InitializeLayout();
            this.InitializeDisplay();
        }

        /// <summary>
        /// Collapsed means a fixed 764x180 size with the grid hidden. Expanded means a minimum of
        /// 764x417, resizable up to the screen bounds, with the grid shown and its column widths
        /// reset to 30, 150 and 518, 698 pixels in all.
        /// </summary>
        private void SwitchExpansion(bool isExpansion)
        {
            if (isExpansion)
            {
                _isExpansion = false;

                this.MinimumSize = new Size(764, 180);
                this.MaximumSize = this.MinimumSize;
                this.Size = this.MinimumSize;
                this.expansionButton.Image = Resources.Expansion;

                this.entryMessageFlexGridEx.Visible = false;
            }
            else
            {
                _isExpansion = true;

                this.MaximumSize = new Size(Screen.GetBounds(this).Width, Screen.GetBounds(this).Height);
                this.MinimumSize = new Size(764, 417);
                this.Size = this.MinimumSize;
                this.expansionButton.Image = Resources.Close;

                this.entryMessageFlexGridEx.Visible = true;
                this.entryMessageFlexGridEx.Cols[RowHeaderColumn].Width = 30;
                this.entryMessageFlexGridEx.Cols[TimeLocationCoolumn].Width = 150;
                this.entryMessageFlexGridEx.Cols[MessageColumn].Width = 518;
            }
        }

        private void InitializeLayout()
        {
            this.SwitchExpansion(_isExpansion);

            // This puts "*" in the first row after the fixed rows; UpdateList places the messages
            // below it, and SelectedMessage depends on that layout.
            this.entryMessageFlexGridEx.SetData(this.entryMessageFlexGridEx.Rows.Fixed, RowHeaderColumn, "*");
            this.dateTimePicker1.CustomFormat = Definition.DateTimeCustomFormat;
        }

        private void InitializeDisplay()
        {
            fontTextBox.Text = string.Format(Definition.FontFormat, _currentFont.Name, _currentFont.Size);
        }

        /// <summary>
        /// 一覧で選択されたメッセージを取得します。"*" の行 (新規) のときは null です。
        /// </summary>
        private MessageInfo SelectedMessage
        {
            get
            {
                // Grid row Fixed is the "*" row, so messages start one row later. With one fixed
                // row, grid row 2 maps to index 0, and row 1, the "*" row, maps to -1 and returns
                // null, as does any row past the end of the list.
                int index = this.entryMessageFlexGridEx.Row - this.entryMessageFlexGridEx.Rows.Fixed - 1;
                return index >= 0 && index < _messageList.Count ? _messageList[index] : null;
            }
        }

        /// <summary>
        /// "*" の行に続けて、メッセージ一覧の時刻とメッセージを表示します。
        /// </summary>
        private void UpdateList()
        {
            int firstRow = this.entryMessageFlexGridEx.Rows.Fixed + 1;
            // Setting the count to Fixed + 1 + count keeps the "*" row and drops any rows left
            // over from a longer list before the cells are rewritten.
            this.entryMessageFlexGridEx.Rows.Count = firstRow + _messageList.Count;
            for (int index = 0; index < _messageList.Count; index++)
            {
                this.entryMessageFlexGridEx.SetData(firstRow + index, TimeLocationCoolumn, _messageList[index].Time.ToString(Definition.DateTimeCustomFormat));
                this.entryMessageFlexGridEx.SetData(firstRow + index, MessageColumn, _messageList[index].Text);
            }
        }

        /// <summary>
        /// The grid is refreshed before the event is raised, so handlers already see the change in
        /// the grid.
        /// </summary>
        private void OnMessageChanged()
        {
            this.UpdateList();
            if (this.MessageChanged != null)
            {
                this.MessageChanged(this, EventArgs.Empty);
            }
        }

        #endregion

        #region Event Handler

        private void EntryMessageFlexGridEx_Click(object sender, EventArgs e)
        {
            var message = this.SelectedMessage;
            // A click on the "*" row or outside the list leaves the editor contents as they are,
            // so they can be used for a new message.
            if (message == null)
            {
                return;
            }

            messageTextBox.Text = message.Text;
            dateTimePicker1.Value = message.Time;
            // Only SeriesMessageInfo carries a series name; for other MessageInfo types the combo
            // box keeps its current selection.
            var seriesMessage = message as SeriesMessageInfo;
            if (seriesMessage != null)
            {
                targetDataComboBox.SelectedItem = seriesMessage.SeriesName;
            }
            // The message's Font object becomes the current font, and a later update assigns this
            // same object back to the message.
            _currentFont = message.Font;
            foreColorTextBox.BackColor = message.ForeColor;
            backColorTextBox.BackColor = message.BackColor;
            this.InitializeDisplay();
        }

        private void UpdateButton_Click(object sender, EventArgs e)
        {
            var message = this.SelectedMessage;
            if (message == null)
            {
                // An update from the "*" row adds a new SeriesMessageInfo to the end of the list,
                // so after the refresh it shows in the last grid row.
                message = new SeriesMessageInfo();
                _messageList.Add(message);
            }

            message.Text = messageTextBox.Text;
            message.Time = dateTimePicker1.Value;
            var seriesMessage = message as SeriesMessageInfo;
            if (seriesMessage != null)
            {
                seriesMessage.SeriesName = (string)targetDataComboBox.SelectedItem;
            }
            message.Font = _currentFont;
            // Colors are read from the text boxes' BackColor, which ColorButton_Click and row
            // clicks use to store the chosen colors.
            message.ForeColor = foreColorTextBox.BackColor;
            message.BackColor = backColorTextBox.BackColor;
            this.OnMessageChanged();
        }

        private void MoveButton_Click(object sender, EventArgs e)
        {
            var message = this.SelectedMessage;
            if (message == null)
            {
                return;
            }

            // This maps each move button by its Name to an offset: right adds 5 and left subtracts
            // 5 on OffsetTime, and button3, which has the Up image, adds 5 while button2 subtracts
            // 5 on OffsetScale.
            var offsetDictionary = new Dictionary<string, PointF>();
            offsetDictionary.Add(button5.Name, new PointF(MoveStep, 0));
            offsetDictionary.Add(button4.Name, new PointF(-MoveStep, 0));
            offsetDictionary.Add(button3.Name, new PointF(0, MoveStep));
            offsetDictionary.Add(button2.Name, new PointF(0, -MoveStep));

            var offset = offsetDictionary[((Button)sender).Name];
            // Offsets add up, so three clicks on the right button raise OffsetTime by 15.
            message.Position.OffsetTime += offset.X;
            message.Position.OffsetScale += offset.Y;
            this.OnMessageChanged();
        }

        private void ExpansionButton_Click(object sender, EventArgs e)
        {
            this.SwitchExpansion(_isExpansion);
        }

        private void FontButton_Click(object sender, EventArgs e)
        {
            using (var dialog = new FontDialog())
            {
                dialog.ShowColor = true;
                dialog.Font = _currentFont;

                var result = dialog.ShowDialog(this);

                // The font and its text change only on OK; a cancelled dialog keeps the current
                // font.
                if (result == DialogResult.OK)
                {
                    _currentFont = dialog.Font;

                    fontTextBox.Text = string.Format(Definition.FontFormat, _currentFont.Name, _currentFont.Size);
                }
            }
        }

        private void ColorButton_Click(object sender, EventArgs e)
        {
            // Each color button is paired with the text box whose BackColor shows and stores that
            // color; the dialog opens on that color and writes it back only on OK.
            var targetDictionary = new Dictionary<string, TextBox>();
            targetDictionary.Add(foreColorButton.Name, foreColorTextBox);
            targetDictionary.Add(backColorButton.Name, backColorTextBox);

            using (var dialog = new ColorDialog())
            {
                var colorButton = (Button)sender;

                dialog.Color = targetDictionary[colorButton.Name].BackColor;

                var result = dialog.ShowDialog();

                if (result == DialogResult.OK)
                {
                    targetDictionary[colorButton.Name].BackColor = dialog.Color;
                }
            }
        }

        #endregion

        #region IDispose

        protected override void Dispose(bool disposing)
        {
            // The designer components are disposed only on an explicit Dispose call, not when
            // disposing is false.
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion
    }
}
