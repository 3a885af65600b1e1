/*
 * Shows the records held by SummaryManager.Instance in a grid, newest additions at the top, and
 * keeps the grid in step with the manager. The constructor fills the grid and subscribes to
 * RecordAdded; FormClosed unsubscribes. Records that arrive while a cell editor is open wait in a
 * queue and are inserted after the edit is saved back to the manager. Delete, search and sort
 * reset all act through record IDs kept as user data in column 0, and delete and sort reset
 * rebuild the grid from the manager. Printing keeps resume fields between PrintPage calls, so one
 * page can pick up where the last one stopped.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using C1.Win.C1FlexGrid;

using NorroRio.ComponentOne.Controls;
using NorroRio.Log;
using NorroRio.ProjectARC;
using NorroRio.Controls;

namespace NorroRio.ProjectARC.Operation
{
    /// <summary>
    /// サマリー画面
    /// </summary>
    public partial class SummaryForm : Form
    {
        /// <summary>
        /// Grid column indexes used by SetSummaryRecord and the selection calls. Column 0 also
        /// carries the record ID as user data.
        /// </summary>
        private const int EventTypeColumn = 0;
        private const int TimeColumn = 1;
        private const int ClassificationColumn = 2;
        private const int GroupNameColumn = 3;
        private const int ContentColumn = 4;
        private const int CommentColumn = 5;

        /// <summary>
        /// Print cursor for one print job, reset by InitializePrint at BeginPrint and EndPrint.
        /// _printRow and _printCol hold the row and column just before the first one not yet
        /// printed. _printColumnCount counts how many horizontal pages have been printed for the
        /// current band of rows.
        /// </summary>
        private int _printColumnCount = 0;
        private int _printRow = 0;
        private int _printCol = 0;
        /// <summary>
        /// The same instance is passed to SummaryConfigDialog and read again when that dialog
        /// returns OK.
        /// </summary>
        private SummaryConfig _summaryConfig;
        private Action _configWrite;
        /// <summary>
        /// Kept for the life of the form, so every search dialog it opens gets the same settings
        /// object.
        /// </summary>
        private SummarySearchConfig _summarySearchConfig;
        /// <summary>
        /// Holds records that arrived while a cell editor was open; AlarmViewFlexGridEx_AfterEdit
        /// empties it in arrival order.
        /// </summary>
        private Queue<SummaryRecord> _bufferRecords;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SummaryForm(SummaryConfig summaryConfig, Action configWrite)
        {
            // Must run first, because every later step uses the grid that it creates.
            InitializeComponent();
            _configWrite = configWrite;
            _summaryConfig = summaryConfig;
            _summarySearchConfig = new SummarySearchConfig();
            _bufferRecords = new Queue<SummaryRecord>();

            // When the manager already has records, the search start time defaults to the Time of
            // the last record in its enumeration order.
            if (SummaryManager.Instance.SummaryRecords.Count() > 0)
            {
                _summarySearchConfig.StartTimeValue = SummaryManager.Instance.SummaryRecords.ElementAt(SummaryManager.Instance.SummaryRecords.Count() - 1).Time;
            }
            // Sets up layout, fills the grid and subscribes to new records, in that order.
            Initialize(_summaryConfig);
        }

        #region region:初期化
        /// <summary>
        /// 初期化
        /// </summary>
        private void Initialize(SummaryConfig summaryConfig)
        {
            // Layout comes before the fill because SetSummaryRecord looks up the named styles that
            // InitializeLayout adds.
            this.InitializeLayout(summaryConfig);

            // The grid is filled with the current records first, and later records then arrive
            // through RecordAdded. The subscription is removed in SummaryForm_FormClosed.
            this.UpdateDisplay(SummaryManager.Instance.SummaryRecords);
            SummaryManager.Instance.RecordAdded += new EventHandler<SummaryEventArgs>(this.Instance_RecordAdded);
        }

        /// <summary>
        /// レイアウトの初期化
        /// </summary>
        private void InitializeLayout(SummaryConfig summaryConfig)
        {
            // Keeps the selected rows highlighted whether or not the grid has focus.
            this.summaryViewFlexGridEx.HighLight = HighLightEnum.Always;

            // Registers the three named styles that SetSummaryRecord assigns to rows by event type
            // and that UpdateStyle recolours.
            this.summaryViewFlexGridEx.Styles.Add(Definition.InformationStyle);
            this.summaryViewFlexGridEx.Styles.Add(Definition.WarningStyle);
            this.summaryViewFlexGridEx.Styles.Add(Definition.ErrorStyle);

            // Column 0 stores the raw EventType value. The data map turns each value into its
            // display name, and the image map turns it into an icon. ImageOnly shows just the
            // icon, while GetDataDisplay still returns the mapped text, and printing uses that
            // text.
            this.summaryViewFlexGridEx.Cols[0].DataMap = this.GetMap<EventType, string>(item => item.GetDisplayName());
            this.summaryViewFlexGridEx.Cols[0].ImageMap = this.GetMap<EventType, Image>(item => item.GetImage());
            this.summaryViewFlexGridEx.Cols[0].StyleDisplay.Display = DisplayEnum.ImageOnly;
            // The comment column gets its own TextCellEditor, built with the argument 100.
            this.summaryViewFlexGridEx.Cols[CommentColumn].Editor = new TextCellEditor(100);

            // Applies the configured font and colours to the styles just registered.
            this.UpdateStyle(summaryConfig);
        }

        /// <summary>
        /// Builds a lookup with one entry for each value of the enum T1, converted by converter. If
        /// T1 is not an enum, Enum.GetValues throws. Members that share a value land on the same
        /// key, and the indexer overwrites instead of throwing.
        /// </summary>
        private Dictionary<T1, T2> GetMap<T1, T2>(Func<T1, T2> converter)
        {
            var dictionary = new Dictionary<T1, T2>();

            foreach (T1 item in Enum.GetValues(typeof(T1)))
            {
                dictionary[item] = converter(item);
            }

            return dictionary;
        }

        /// <summary>
        /// スタイルを更新します
        /// </summary>
        /// <param name="summaryConfig"></param>
        private void UpdateStyle(SummaryConfig summaryConfig)
        {
            #region setting font

            // The grid font is set first, then each event-type style gets the same font and its
            // own fore and back colours.
            this.summaryViewFlexGridEx.Font = summaryConfig.FontStyle;

            #endregion

            #region setting informationstyle

            // These CellStyle objects are shared by every row assigned to them, so changing them
            // here restyles rows already shown without a refill.
            CellStyle informationStyle = this.summaryViewFlexGridEx.Styles[Definition.InformationStyle];

            informationStyle.Font = summaryConfig.FontStyle;
            informationStyle.ForeColor = summaryConfig.InformationLineForeColor;
            informationStyle.BackColor = summaryConfig.InformationLineBackColor;

            #endregion

            #region setting warningstyle

            CellStyle warningStyle = this.summaryViewFlexGridEx.Styles[Definition.WarningStyle];

            warningStyle.Font = summaryConfig.FontStyle;
            warningStyle.ForeColor = summaryConfig.WarningLineForeColor;
            warningStyle.BackColor = summaryConfig.WarningLineBackColor;

            #endregion

            #region setting errorstyle

            CellStyle errorStyle = this.summaryViewFlexGridEx.Styles[Definition.ErrorStyle];

            errorStyle.Font = summaryConfig.FontStyle;
            errorStyle.ForeColor = summaryConfig.ErrorLineForeColor;
            errorStyle.BackColor = summaryConfig.ErrorLineBackColor;

            #endregion
        }
        #endregion

        /// <summary>
        /// グリッドビューの表示を更新します。
        /// </summary>
        /// <param name="summaryRecords"></param>
        private void UpdateDisplay(IEnumerable<SummaryRecord> summaryRecords)
        {
            // Suspends repainting while rows are rebuilt, until the matching EndUpdate at the end
            // of the method.
            this.summaryViewFlexGridEx.BeginUpdate();

            // Row and RowSel can be in either order when the user selects upwards, so the range is
            // normalised to min and max before the rows are cleared.
            int currentMinRow = this.summaryViewFlexGridEx.Row < this.summaryViewFlexGridEx.RowSel ? this.summaryViewFlexGridEx.Row : this.summaryViewFlexGridEx.RowSel;
            int currentMaxRow = this.summaryViewFlexGridEx.Row > this.summaryViewFlexGridEx.RowSel ? this.summaryViewFlexGridEx.Row : this.summaryViewFlexGridEx.RowSel;

            // Cutting the count back to the fixed header rows removes every data row. Each record
            // is then appended at the bottom, in the manager's enumeration order.
            this.summaryViewFlexGridEx.Rows.Count = this.summaryViewFlexGridEx.Rows.Fixed;
            foreach (var item in summaryRecords)
            {
                this.summaryViewFlexGridEx.Rows.Count++;
                int itemIndex = this.summaryViewFlexGridEx.Rows.Count - 1;
                this.SetSummaryRecord(item, itemIndex);
            }

            // The old selection is restored only when both ends lie strictly above the new last
            // row index. For example, with 1 fixed row and 10 records, Count is 11; a selection of
            // rows 3 to 10 has max 10, which is not below 10, so it is not restored.
            if (currentMaxRow < this.summaryViewFlexGridEx.Rows.Count - 1 && currentMinRow < this.summaryViewFlexGridEx.Rows.Count - 1)
            {
                // Selects from the comment column back to the event type column, which covers
                // whole rows of the old range.
                this.summaryViewFlexGridEx.Select(currentMaxRow, CommentColumn, currentMinRow, EventTypeColumn);
            }
            // Rebuilt rows are shown unfiltered until the current filters are applied again.
            this.summaryViewFlexGridEx.ApplyFilters();
            this.summaryViewFlexGridEx.EndUpdate();
        }


        /// <summary>
        /// 記録の削除を行います。
        /// </summary>
        private void DeleteRecords()
        {
            // Asks for confirmation, using the form's Text in the message. Nothing happens unless
            // the user answers Yes.
            var dr = MessageBox.Show(this, string.Format(Properties.Resources.Shared_DeleteConfirmationMessageFormat, this.Text), AppConfigUtil.Title,
                MessageBoxButtons.YesNo, MessageBoxIcon.Information);
            if (dr == DialogResult.Yes)
            {
                // Normalises the selected row range, as UpdateDisplay does.
                int minRow = this.summaryViewFlexGridEx.Row < this.summaryViewFlexGridEx.RowSel ? this.summaryViewFlexGridEx.Row : this.summaryViewFlexGridEx.RowSel;
                int maxRow = this.summaryViewFlexGridEx.Row > this.summaryViewFlexGridEx.RowSel ? this.summaryViewFlexGridEx.Row : this.summaryViewFlexGridEx.RowSel;

                // Deletes only when the selection lies within data rows, not on the fixed header
                // rows.
                if (minRow >= this.summaryViewFlexGridEx.Rows.Fixed && maxRow >= this.summaryViewFlexGridEx.Rows.Fixed)
                {
                    // Walks each row in the range, but only visible rows are deleted, so rows
                    // hidden by a filter inside the range are kept. The grid is not changed during
                    // the loop, so the row indexes stay valid until the refill below.
                    int loopCount = maxRow - minRow + 1;
                    for (int i = 0; i < loopCount; i++)
                    {
                        int row = minRow + i;
                        if (this.summaryViewFlexGridEx.Rows[row].Visible)
                        {
                            // The ID was stored as user data by SetSummaryRecord.
                            Guid summaryRecordID = (Guid)this.summaryViewFlexGridEx.GetUserData(row, EventTypeColumn);
                            SummaryManager.Instance.DeleteRecord(summaryRecordID);
                        }
                    }

                    // The filter definition is captured before the refill and assigned back
                    // afterwards, so the user's column filters remain on the rebuilt rows.
                    var tempDefinition = this.summaryViewFlexGridEx.FilterDefinition;
                    this.UpdateDisplay(SummaryManager.Instance.SummaryRecords);
                    this.summaryViewFlexGridEx.FilterDefinition = tempDefinition;

                    // The completion message is shown only when the selection check above passed.
                    MessageBox.Show(this, Properties.Resources.Shared_DeleteCompletedMessage, AppConfigUtil.Title,
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>
        /// データを追加します。
        /// </summary>
        /// <param name="summaryRecord"></param>
        private void AddSummaryDisplay(SummaryRecord summaryRecord)
        {
            // A non-null Editor means a cell is being edited. Inserting a row above it would shift
            // the row being edited, so the record waits in the queue.
            if (this.summaryViewFlexGridEx.Editor != null)
            {
                this._bufferRecords.Enqueue(summaryRecord);
                return;
            }

            // Inserts at index Rows.Fixed, the first data row, so the newest record appears at the
            // top. With 1 fixed row, it goes to row 1 and the older rows move down by one.
            this.summaryViewFlexGridEx.Rows.Insert(this.summaryViewFlexGridEx.Rows.Fixed);
            this.SetSummaryRecord(summaryRecord, this.summaryViewFlexGridEx.Rows.Fixed);
            // Applies the active filters to the new row too.
            this.summaryViewFlexGridEx.ApplyFilters();
        }

        /// <summary>
        /// サマリーの行情報を設定します。
        /// </summary>
        /// <param name="record"></param>
        /// <param name="rowIndex"></param>
        private void SetSummaryRecord(SummaryRecord record, int rowIndex)
        {
            // This ID is the key that delete, search and comment saving all read back.
            this.summaryViewFlexGridEx.SetUserData(rowIndex, EventTypeColumn, record.ID);
            this.summaryViewFlexGridEx.SetData(rowIndex, EventTypeColumn, record.EventType);
            this.summaryViewFlexGridEx.SetData(rowIndex, TimeColumn, record.Time);
            this.summaryViewFlexGridEx.SetData(rowIndex, ClassificationColumn, record.Classification.GetDisplayName());
            this.summaryViewFlexGridEx.SetData(rowIndex, GroupNameColumn, record.GroupName);
            this.summaryViewFlexGridEx.SetData(rowIndex, ContentColumn, record.Content);
            this.summaryViewFlexGridEx.SetData(rowIndex, CommentColumn, record.Comment);

            // The row style follows the event type. An EventType value other than these three
            // throws, and the exception leaves UpdateDisplay or AddSummaryDisplay.
            switch (record.EventType)
            {
                case EventType.Information:
                    this.summaryViewFlexGridEx.Rows[rowIndex].Style = this.summaryViewFlexGridEx.Styles[Definition.InformationStyle];
                    break;
                case EventType.Warning:
                    this.summaryViewFlexGridEx.Rows[rowIndex].Style = this.summaryViewFlexGridEx.Styles[Definition.WarningStyle];
                    break;
                case EventType.Error:
                    this.summaryViewFlexGridEx.Rows[rowIndex].Style = this.summaryViewFlexGridEx.Styles[Definition.ErrorStyle];
                    break;
                default:
                    throw new Exception();
            }
        }

        /// <summary>
        /// サマリーのソートを解除します。
        /// </summary>
        private void ClearSummarySort()
        {
            // Rebuilding the rows in the manager's order discards any sorting done in the grid,
            // while the filter definition is kept across the refill.
            var tempDefinition = this.summaryViewFlexGridEx.FilterDefinition;
            this.UpdateDisplay(SummaryManager.Instance.SummaryRecords);
            this.summaryViewFlexGridEx.FilterDefinition = tempDefinition;
        }

        /// <summary>
        /// 検索ボタンのクリックイベントの処理
        /// </summary>
        private void SearchToolButton_Click(object sender, EventArgs e)
        {
            // A new modeless dialog is made for each click. The button stays disabled until that
            // dialog closes, so only one is open at a time.
            SummarySearchForm searchDialog = new SummarySearchForm(_summarySearchConfig);
            searchDialog.FormClosed += (senderObject, eventArgs) =>
            {
                // Detaches the search handler and enables the button again once the dialog is
                // gone.
                searchDialog.Search -= SearchDialog_Search;
                this.searchToolButton.Enabled = true;
            };

            searchDialog.Search += new EventHandler<EventArgs>(this.SearchDialog_Search);
            // Closes the search dialog when this form starts closing.
            this.FormClosing += (senderObject, eventArgs) =>
            {
                searchDialog.Close();
            };

            this.searchToolButton.Enabled = false;
            // Show with this form as owner keeps the dialog modeless, so the grid can still be
            // used during a search.
            searchDialog.Show(this);
        }

        /// <summary>
        /// 検索ダイアログの検索ボタンのクリックイベントの処理
        /// </summary>
        private void SearchDialog_Search(object sender, EventArgs e)
        {
            // Calls from any sender other than a SummarySearchForm are ignored.
            SummarySearchForm form = sender as SummarySearchForm;
            if (form != null)
            {
                bool searchResult = false;
                Guid guid = form.SearchID;

                // 検査して該当のRowがある場合はそのRowを選択する。
                for (int rowLoop = this.summaryViewFlexGridEx.Rows.Fixed; rowLoop < this.summaryViewFlexGridEx.Rows.Count; rowLoop++)
                {
                    // Only visible rows are searched, so a record hidden by a filter counts as not
                    // found. The first match is selected across the whole row and the search stops
                    // there.
                    if (this.summaryViewFlexGridEx.Rows[rowLoop].Visible)
                    {
                        Guid currentRecordID = (Guid)this.summaryViewFlexGridEx.GetUserData(rowLoop, EventTypeColumn);
                        if (currentRecordID == guid)
                        {
                            searchResult = true;
                            this.summaryViewFlexGridEx.Select(rowLoop, CommentColumn, rowLoop, EventTypeColumn);
                            break;
                        }
                    }
                }

                // Shown when no visible row has the requested ID.
                if (!searchResult)
                {
                    MessageBox.Show(this, Properties.Resources.SummaryForm_SummaryNotFound,
                        AppConfigUtil.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>
        /// 設定ボタンのクリックイベントの処理
        /// </summary>
        private void SettingToolButton_Click(object sender, EventArgs e)
        {
            // Modal dialog, disposed when the using block ends.
            using (SummaryConfigDialog dialog = new SummaryConfigDialog(this._summaryConfig))
            {
                DialogResult result = dialog.ShowDialog();

                if(result == DialogResult.OK)
                {
                    // Only on OK: restyle the grid, persist settings through the callback given to
                    // the constructor, and pass BufferSampleCount to the manager's ListMax. On
                    // Cancel nothing changes.
                    this.UpdateStyle(this._summaryConfig);
                    this._configWrite();
                    SummaryManager.Instance.ListMax = this._summaryConfig.BufferSampleCount;
                }
            }
        }

        /// <summary>
        /// プリントボタンのクリックイベントの処理
        /// </summary>
        private void PrintToolButton_Click(object sender, EventArgs e)
        {
            // The dialog and the document are both disposed once the print dialog returns. The
            // page handlers are attached before the document is handed to the dialog.
            using (PrintOperationDialog dialog = new PrintOperationDialog())
            {
                using (PrintDocument document = new PrintDocument())
                {
                    document.BeginPrint += new PrintEventHandler(this.DocumentItem_BeginPrint);
                    document.PrintPage += new PrintPageEventHandler(this.DocumentItem_PrintPage);
                    document.EndPrint += new PrintEventHandler(this.DocumentItem_EndPrint);

                    dialog.Document = document;
                    // Forces landscape and stops the user from changing the orientation.
                    dialog.SetLandscape(true);
                    dialog.AllowOrientation = false;

                    dialog.ShowDialog();
                }
            }
        }

        /// <summary>
        /// プリントスタート時の処理
        /// </summary>
        private void DocumentItem_BeginPrint(object sender, PrintEventArgs e)
        {
            // Resets the cursor so each print job starts at the first page.
            this.InitializePrint();
        }

        /// <summary>
        /// プリント終了時の処理
        /// </summary>
        private void DocumentItem_EndPrint(object sender, PrintEventArgs e)
        {
            // Resets again at the end, so no half-used cursor is left for the next job.
            this.InitializePrint();
        }

        /// <summary>
        /// プリント情報の初期化
        /// </summary>
        private void InitializePrint()
        {
            // Zero in both _printColumnCount and _printCol marks the first horizontal page. Zero
            // in _printRow marks the first vertical band.
            this._printColumnCount = 0;
            this._printRow = 0;
            this._printCol = 0;
        }

        /// <summary>
        /// プリントデータ生成
        /// </summary>
        private void DocumentItem_PrintPage(object sender, PrintPageEventArgs e)
        {
            // Moves the margin box 50 up and 50 left and grows it by 50, so its right and bottom
            // edges stay on the margins. For example, margins at (100,100) sized 900x650 give
            // (50,50) sized 950x700, with right edge 1000 and bottom edge 750, as before.
            Rectangle pageBounds = new Rectangle(e.MarginBounds.Left - 50, e.MarginBounds.Top - 50, e.MarginBounds.Width + 50, e.MarginBounds.Height + 50);
            // These flags turn false when rows or columns do not fit this page, and together they
            // decide HasMorePages.
            bool isAllRowPrint = true;
            bool isAllColPrint = true;
            using (Brush brush = new SolidBrush(Color.Black))
            using (Font titleFont = new Font(Definition.DefaultFontFamily, 9))
            using (Pen pen = new Pen(Color.Black, 1))
            using (StringFormat format = new StringFormat())
            using (StringFormat titleFormat = new StringFormat())
            {
                // format centres headers and column 0 cells, while titleFormat left-aligns the
                // title and the other cells. Neither wraps text.
                format.Alignment = StringAlignment.Center;
                format.LineAlignment = StringAlignment.Near;
                format.FormatFlags = StringFormatFlags.NoWrap;

                titleFormat.Alignment = StringAlignment.Near;
                titleFormat.LineAlignment = StringAlignment.Near;
                titleFormat.FormatFlags = StringFormatFlags.NoWrap;

                #region タイトルマーク
                // A 12 by 12 diamond drawn just left of the title.
                List<Point> pointList = new List<Point>();
                Rectangle rectangle = pageBounds;
                pointList.Add(new Point(rectangle.Left + 6, rectangle.Top));
                pointList.Add(new Point(rectangle.Left, rectangle.Top + 6));
                pointList.Add(new Point(rectangle.Left + 6, rectangle.Top + 12));
                pointList.Add(new Point(rectangle.Left + 12, rectangle.Top + 6));

                e.Graphics.FillPolygon(Brushes.Black, pointList.ToArray());
                #endregion

                e.Graphics.DrawString(this.Text, titleFont, brush, pageBounds.Left + 15, pageBounds.Top, titleFormat);

                // captionY is the top of the header row. linePointY starts 5 above it and becomes
                // the lower end of the vertical rules. rowBottomY holds the running x position as
                // columns are laid out.
                int captionY = pageBounds.Top + 25;
                int linePointY = captionY - 5;
                int rowBottomY = pageBounds.Left;
                int headerY = captionY;

                // lastPrintRow and lastPrintCol take the index of the first row or column that did
                // not fit. headerCount takes the first data column index and headerRowCount the
                // first data row index.
                int lastPrintRow = 0;
                int lastPrintCol = 0;

                int headerCount = 0;
                int headerRowCount = 0;
                int rowCount = 0;
                #region 1ページ目に全ての行情報が入る行数を数えyを最終行の下線の位置を計算します。
                // First pass: measures the height of the vertical rules. Fixed rows count first.
                // On reaching the first data row, it jumps to _printRow, and the continue then
                // advances to _printRow+1, the first row not yet printed. On the first band it
                // steps back one so that the same row is read next. Each visible row adds 19 until
                // the next one would pass the bottom.
                bool isRow = false;
                for (int rowLoop = 0; rowLoop < this.summaryViewFlexGridEx.Rows.Count; rowLoop++)
                {
                    if (rowLoop >= this.summaryViewFlexGridEx.Rows.Fixed && !isRow)
                    {
                        isRow = true;
                        rowLoop = this._printRow == 0 ? rowLoop - 1 : this._printRow;
                        continue;
                    }

                    if (linePointY + rowCount + 19 > pageBounds.Bottom)
                    {
                        break;
                    }

                    if (this.summaryViewFlexGridEx.Rows[rowLoop].Visible)
                    {
                        rowCount += 19;
                    }
                }
                // linePointY is now the bottom of the last row that fits.
                linePointY += rowCount;
                #endregion

                // Left border of the table.
                e.Graphics.DrawLine(pen, rowBottomY - 5, headerY - 5, rowBottomY - 5, linePointY);

                #region ヘッダーを描画します。

                // Second pass: draws the headers of visible columns, fixed columns first, then
                // resumes after _printCol in the same way as the row pass. The colCount check lets
                // at least one column onto each page even if it is wider than the page.
                bool isCol = false;
                int colCount = 0;
                for (int colLoop = 0; colLoop < this.summaryViewFlexGridEx.Cols.Count; colLoop++)
                {
                    Column column = this.summaryViewFlexGridEx.Cols[colLoop];
                    if (column.Visible)
                    {
                        if (colLoop >= this.summaryViewFlexGridEx.Cols.Fixed && !isCol)
                        {
                            isCol = true;
                            headerCount = colLoop;
                            colLoop = this._printColumnCount == 0 && this._printCol == 0 ? colLoop - 1 : this._printCol;
                            continue;
                        }
                        if (colCount != 0 && rowBottomY + column.Width > pageBounds.Right)
                        {
                            // Records the first column that does not fit, so the next horizontal
                            // page starts there.
                            lastPrintCol = colLoop;
                            isAllColPrint = false;
                            break;
                        }

                        // Each header cell is 19 high. The vertical rule to its right runs from
                        // the header down to linePointY.
                        RectangleF headerRect = new RectangleF(rowBottomY - 5, headerY, column.Width, 19);
                        e.Graphics.DrawString(column.Caption, titleFont, brush, headerRect, format);
                        rowBottomY += column.Width;
                        e.Graphics.DrawLine(pen, rowBottomY - 5, headerY - 5, rowBottomY - 5, linePointY);
                        colCount++;
                    }
                }

                // Top rule across the width of the columns printed.
                e.Graphics.DrawLine(pen, pageBounds.Left - 5, headerY - 5, rowBottomY - 5, headerY - 5);
                #endregion

                #region 罫線及び、行情報を作成します。

                // Third pass: draws the rule under each visible row, with the same resume logic.
                // It stops at the first row whose 19-high slot would pass the bottom and records
                // that row as lastPrintRow.
                bool isRowPrint = false;
                for (int rowLoop = 0; rowLoop < this.summaryViewFlexGridEx.Rows.Count; rowLoop++)
                {
                    if (rowLoop >= this.summaryViewFlexGridEx.Rows.Fixed && !isRowPrint)
                    {
                        isRowPrint = true;
                        headerRowCount = rowLoop;
                        rowLoop = this._printRow == 0 ? rowLoop - 1 : this._printRow;
                        continue;
                    }

                    if (headerY + 19 > pageBounds.Bottom)
                    {
                        lastPrintRow = rowLoop;
                        isAllRowPrint = false;
                        break;
                    }

                    #region headerY + 19 < pageBounds.Bottomの時に行の下線を作成します。

                    if (this.summaryViewFlexGridEx.Rows[rowLoop].Visible)
                    {
                        headerY += 19;
                        int bottomLineY = headerY - 5;

                        e.Graphics.DrawLine(pen, pageBounds.Left - 5, bottomLineY, rowBottomY - 5, bottomLineY);
                    }

                    #endregion
                }

                #endregion

                #region rectColumn.Right位置を算出

                // x where data cells start: the summed widths of every column before headerCount,
                // whether visible or not.
                int right = pageBounds.Left;
                for (int headerLoop = 0; headerLoop < headerCount; headerLoop++)
                {
                    right += this.summaryViewFlexGridEx.Cols[headerLoop].Width;
                }
                #endregion

                // When everything fitted, the cell loops run to the grid's full row or column
                // count.
                lastPrintCol = isAllColPrint ? this.summaryViewFlexGridEx.Cols.Count : lastPrintCol;
                lastPrintRow = isAllRowPrint ? this.summaryViewFlexGridEx.Rows.Count : lastPrintRow;

                // 行情報を設定します。
                for (int colLoop = this._printColumnCount == 0 && this._printCol == 0 ? this._printCol + headerCount : this._printCol + 1;
                    colLoop < lastPrintCol; colLoop++)
                {
                    // The column loop starts at headerCount on the first horizontal page, or else
                    // at _printCol+1, the first column left over from the previous page.
                    Column column = this.summaryViewFlexGridEx.Cols[colLoop];
                    if (column.Visible)
                    {
                        // Data cells start below the fixed rows: captionY plus 19 for each fixed
                        // row.
                        int captionYPoint = captionY;
                        for (int headerLoop = 0; headerLoop < headerRowCount; headerLoop++)
                        {
                            captionYPoint += 19;
                        }

                        // Rows start at the first data row on the first band, or else at
                        // _printRow+1.
                        for (int rowLoop = this._printRow == 0 ? this._printRow + headerRowCount : this._printRow + 1; rowLoop < lastPrintRow; rowLoop++)
                        {
                            if (this.summaryViewFlexGridEx.Rows[rowLoop].Visible)
                            {
                                if (rowLoop >= this.summaryViewFlexGridEx.Rows.Fixed)
                                {
                                    string cellData = this.summaryViewFlexGridEx.GetDataDisplay(rowLoop, colLoop);
                                    RectangleF textRect = new RectangleF(right - 5, captionYPoint, this.summaryViewFlexGridEx.Cols[colLoop].Width, 19);
                                    // Column 0 text is centred like the headers, and the other
                                    // columns are left-aligned.
                                    if (colLoop == 0)
                                    {
                                        e.Graphics.DrawString(cellData, titleFont, brush, textRect, format);
                                    }
                                    else
                                    {
                                        e.Graphics.DrawString(cellData, titleFont, brush, textRect, titleFormat);
                                    }
                                }

                                // y moves down only for visible rows, which keeps it in line with
                                // the rules from the third pass.
                                captionYPoint += 19;
                            }
                        }

                        // x moves right only past visible columns.
                        right += this.summaryViewFlexGridEx.Cols[colLoop].Width;
                    }
                }

                // Pages go across the columns first, then down the rows. While columns remain,
                // _printRow stays, so the same rows print with the next columns. For example, if
                // 30 rows and half the columns fit: page 1 prints rows 1-30 with the first half,
                // page 2 prints rows 1-30 with the rest, and then _printRow becomes 30 and the
                // column cursor resets, so page 3 starts at row 31.
                this._printRow = isAllRowPrint || !isAllColPrint ? this._printRow : lastPrintRow - 1;
                this._printCol = isAllColPrint ? 0 : lastPrintCol - 1;
                this._printColumnCount = isAllColPrint ? 0 : this._printColumnCount + 1;
            }

            // Asks for another page while any rows or columns are left.
            e.HasMorePages = !isAllRowPrint || !isAllColPrint;
        }

        /// <summary>
        /// Exports the grid to a file chosen by the user.
        /// </summary>
        private void ExportToolButton_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.FileName = string.Empty;
                dialog.Filter = Properties.Resources.SummaryForm_ExportFilter;
                dialog.AutoUpgradeEnabled = true;

                DialogResult result = dialog.ShowDialog();

                if (result == DialogResult.OK)
                {
                    // FilterIndex is 1-based: 1 means comma-separated, 2 means tab-separated, and
                    // any other index means Excel. The entries in the resource filter string must
                    // stay in that order.
                    FileFormatEnum fileFormatEnum = FileFormatEnum.TextCustom;
                    try
                    {
                        if (dialog.FilterIndex == 1)
                        {
                            fileFormatEnum = FileFormatEnum.TextComma;
                        }
                        else if (dialog.FilterIndex == 2)
                        {
                            fileFormatEnum = FileFormatEnum.TextTab;
                        }
                        else
                        {
                            fileFormatEnum = FileFormatEnum.Excel;
                        }

                        // IncludeFixedCells writes the header row as well, and AsDisplayed writes
                        // mapped display text instead of raw values.
                        this.summaryViewFlexGridEx.SaveGrid(dialog.FileName, fileFormatEnum, FileFlags.IncludeFixedCells | FileFlags.AsDisplayed, Encoding.UTF8);
                    }
                    catch (Exception ex)
                    {
                        // A failed save is logged and shown to the user, and the form stays open.
                        TraceLog.TraceError(ex);
                        MessageBox.Show(this, ex.Message, AppConfigUtil.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        /// <summary>
        /// 記録が追加されたときのイベント
        /// </summary>
        private void Instance_RecordAdded(object sender, SummaryEventArgs e)
        {
            // The event may be raised off the UI thread. BeginInvoke queues the insert on the UI
            // thread without blocking the caller, and on the UI thread it runs at once.
            System.Windows.Forms.MethodInvoker action = () => { this.AddSummaryDisplay(e.Record); };

            if(this.InvokeRequired)
            {
                this.BeginInvoke(action);
            }
            else
            {
                action();
            }
        }

        private void AlarmViewFlexGridEx_AfterEdit(object sender, RowColEventArgs e)
        {
            // Stores the edited cell's displayed text as the comment of the record whose ID is in
            // that row's user data.
            string comment = this.summaryViewFlexGridEx.GetDataDisplay(e.Row, e.Col);
            Guid id = (Guid)this.summaryViewFlexGridEx.GetUserData(e.Row, EventTypeColumn);

            SummaryManager.Instance.SetComment(id, comment);

            // Now that the edit is done, queued records are inserted one by one at the top, so the
            // last one queued ends up uppermost.
            while (_bufferRecords.Any())
            {
                SummaryRecord record = _bufferRecords.Dequeue();
                this.AddSummaryDisplay(record);
            }
        }

        private void DeleteButton_Click(object sender, EventArgs e)
        {
            // Does nothing when the grid has only header rows.
            if (this.summaryViewFlexGridEx.Rows.Count > this.summaryViewFlexGridEx.Rows.Fixed)
            {
                this.DeleteRecords();
            }
        }

        void SummaryForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Stops the singleton manager from calling into this form after it has closed.
            SummaryManager.Instance.RecordAdded -= this.Instance_RecordAdded;
        }

        #region SortResetMenu
        private void SortResetMenuItem_Click(object sender, System.EventArgs e)
        {
            // Runs from the grid's context menu and restores the manager's order, keeping the
            // filters.
            this.ClearSummarySort();
        }
        #endregion
    }
}
