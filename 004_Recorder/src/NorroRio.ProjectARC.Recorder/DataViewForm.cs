/*
 * Displays the live values and alarm states of one entry group in a grid, one row per non-null
 * entry, and lets the user pause updates, zoom, change view settings and print. The constructor
 * builds the rows once from the group's EntryDatas and subscribes to DataMap.Instance.Update. Each
 * update event then refreshes only the alarm and value columns through UpdateDataList, on the UI
 * thread. Column visibility, stripe and alarm colours, and fonts all come from the group's
 * DataViewConfig via UpdateViewConfig, which ends by applying the current zoom step. Printing
 * splits the grid into row bands and column bands and carries the position between PrintPage calls
 * in the _print fields, which BeginPrint and EndPrint reset.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using NorroRio.ProjectARC.Extentions;
using NorroRio.ProjectARC.Recorder.Recording;

namespace NorroRio.ProjectARC.Recorder
{
    public partial class DataViewForm : Form
    {
        /// <summary>
        /// ヘッダ行。
        /// </summary>
        private const int HeaderRow = 0;
        /// <summary>
        /// データ番号列。
        /// </summary>
        private const int DataNumberColumn = 0;
        /// <summary>
        /// データ名称列。
        /// </summary>
        private const int NameColumn = 1;
        /// <summary>
        /// アラーム＋１状態列。
        /// </summary>
        private const int Alarm1Column = 2;
        /// <summary>
        /// アラーム＋２状態列。
        /// </summary>
        private const int Alarm2Column = 3;
        /// <summary>
        /// アラーム＋３状態列。
        /// </summary>
        private const int Alarm3Column = 4;
        /// <summary>
        /// アラーム＋４状態列。
        /// </summary>
        private const int Alarm4Column = 5;
        /// <summary>
        /// データ値。
        /// </summary>
        private const int DataValueColumn = 6;
        /// <summary>
        /// 単位列。
        /// </summary>
        private const int UnitColumn = 7;

        /// <summary>
        /// デフォルトサイズインデックス。
        /// </summary>
        private const int DefaultSizeIndex = 5;

        // ズームサイズ
        private int _currentSizeIndex = DefaultSizeIndex;
        /// <summary>
        /// Zoom multipliers applied to the configured font size. Index DefaultSizeIndex (5) is
        /// 1.00, so the user can shrink five steps to 0.50 or grow five steps to 2.00; with a 10 pt
        /// configured font, index 7 gives 14 pt.
        /// </summary>
        private float[] _fontSizeArray = new float[]
		{
			0.50f, 0.60f, 0.70f, 0.80f, 0.90f, 1.00f,
			1.20f, 1.40f, 1.60f, 1.80f, 2.00f
		};

        /// <summary>
        /// Group whose entries, view settings and name this form shows; its DataViewConfig is also
        /// written back when the settings are accepted.
        /// </summary>
        private EntryGroupConfigRecord _groupConfigRecord;

        /// <summary>
        /// データビューフォームを初期化します。
        /// </summary>
        public DataViewForm(EntryGroupConfigRecord groupConfigRecord)
        {
            // Must run first so the grid and tool buttons exist before Initialize touches them.
            InitializeComponent();
            // Assigned before Initialize because UpdateViewConfig and ApplayZoom read the field,
            // not the parameter.
            _groupConfigRecord = groupConfigRecord;

            Initialize(_groupConfigRecord);
        }


        #region 初期化

        /// <summary>
        /// 初期化処理を行います。
        /// </summary>
        /// <param name="groupConfigRecord">データグループ構成レコード。</param>
        private void Initialize(EntryGroupConfigRecord groupConfigRecord)
        {
            // Appends the group name to the caption loaded from resources, so a group named G adds
            // " - [G]"; the printed page title reuses this caption.
            Text += string.Format(" - [{0}]", groupConfigRecord.GroupName);

            InitializeDisplay(groupConfigRecord);
        }

        /// <summary>
        /// 表示に関する初期化処理を行います。
        /// </summary>
        /// <param name="groupConfigRecord">データグループ構成レコード。</param>
        private void InitializeDisplay(EntryGroupConfigRecord groupConfigRecord)
        {
            // The three named styles start as copies of Normal and must exist before
            // UpdateViewConfig, which looks them up by name to set their colours and fonts.
            dataViewFlexGridEx.Styles.Add(Definition.EvenStyleName, dataViewFlexGridEx.Styles.Normal);
            dataViewFlexGridEx.Styles.Add(Definition.UnevenStyleName, dataViewFlexGridEx.Styles.Normal);
            dataViewFlexGridEx.Styles.Add(Definition.AlarmStyleName, dataViewFlexGridEx.Styles.Normal);

            UpdateViewConfig(_groupConfigRecord.DataViewConfig);

            // Grid row index for the next entry; data rows start right after the fixed header
            // rows.
            int count = dataViewFlexGridEx.Rows.Fixed;

            foreach (EntryDataConfigRecord recordElement in groupConfigRecord.EntryDatas)
            {
                // Null entries get no row, so grid rows do not line up one-to-one with EntryDatas
                // indexes; UpdateDataList skips nulls the same way to stay aligned.
                if (recordElement != null)
                {
                    dataViewFlexGridEx.Rows.Count++;
                    int line = dataViewFlexGridEx.Rows.Count - dataViewFlexGridEx.Rows.Fixed;
                    if (line % 2 == 0)
                    {
                        dataViewFlexGridEx.Rows[count].Style = dataViewFlexGridEx.Styles[Definition.EvenStyleName];
                    }
                    else
                    {
                        dataViewFlexGridEx.Rows[count].Style = dataViewFlexGridEx.Styles[Definition.UnevenStyleName];
                    }

                    // Number, name and unit are static and are written only here; UpdateDataList
                    // fills the alarm and value columns.
                    dataViewFlexGridEx.SetData(count, DataNumberColumn, recordElement.DataNumber);
                    dataViewFlexGridEx.SetData(count, NameColumn, recordElement.DataName);
                    dataViewFlexGridEx.SetData(count, UnitColumn, recordElement.DisplayUnit);
                    count++;
                }
            }

            // Subscribed only after all rows exist, so an update never indexes a missing row; it
            // is removed again in DataViewForm_FormClosed.
            DataMap.Instance.Update += DataMap_Update;
        }

        /// <summary>
        /// データリストを更新します。
        /// </summary>
        private void UpdateDataList()
        {
            // Walks the same non-null entries in the same order as InitializeDisplay, so count
            // reaches the same grid row each entry was given there.
            int count = dataViewFlexGridEx.Rows.Fixed;
            foreach (EntryDataConfigRecord recordElement in _groupConfigRecord.EntryDatas)
            {
                if (recordElement != null)
                {
                    // Live entry for this record, looked up by DataIndex rather than by its
                    // position in the list.
                    DataEntry data = DataMap.Instance.GetData(recordElement.DataIndex);
                    // Alarm cells are emptied and given the row's stripe style first, so an alarm
                    // that has cleared since the last update leaves neither its short name nor the
                    // alarm colours behind.
                    dataViewFlexGridEx.Clear(ClearFlags.Content, count, Alarm1Column, count, Alarm4Column);

                    CellStyle newStyle = null;
                    // Here the stripe is chosen by the grid row index itself, e.g. row 1 is uneven
                    // and row 2 is even.
                    if (count % 2 == 0)
                    {
                        newStyle = dataViewFlexGridEx.Styles[Definition.EvenStyleName];
                    }
                    else
                    {
                        newStyle = dataViewFlexGridEx.Styles[Definition.UnevenStyleName];
                    }

                    dataViewFlexGridEx.SetCellStyle(count, Alarm1Column, newStyle);
                    dataViewFlexGridEx.SetCellStyle(count, Alarm2Column, newStyle);
                    dataViewFlexGridEx.SetCellStyle(count, Alarm3Column, newStyle);
                    dataViewFlexGridEx.SetCellStyle(count, Alarm4Column, newStyle);

                    // アラーム1。
                    if (data.Alarm1.Status == true)
                    {
                        // Only active alarms show text: the alarm's ShortName in the alarm style.
                        // After the four alarm columns, the value column is rewritten on every
                        // pass, formatted with the entry's DisplayFormat.
                        dataViewFlexGridEx.SetData(count, Alarm1Column, data.Alarm1.Info.ShortName);
                        dataViewFlexGridEx.SetCellStyle(count, Alarm1Column, dataViewFlexGridEx.Styles[Definition.AlarmStyleName]);
                    }
                    // アラーム2。
                    if (data.Alarm2.Status == true)
                    {
                        dataViewFlexGridEx.SetData(count, Alarm2Column, data.Alarm2.Info.ShortName);
                        dataViewFlexGridEx.SetCellStyle(count, Alarm2Column, dataViewFlexGridEx.Styles[Definition.AlarmStyleName]);
                    }
                    // アラーム3。
                    if (data.Alarm3.Status == true)
                    {
                        dataViewFlexGridEx.SetData(count, Alarm3Column, data.Alarm3.Info.ShortName);
                        dataViewFlexGridEx.SetCellStyle(count, Alarm3Column, dataViewFlexGridEx.Styles[Definition.AlarmStyleName]);
                    }
                    // アラーム4。
                    if (data.Alarm4.Status == true)
                    {
                        dataViewFlexGridEx.SetData(count, Alarm4Column, data.Alarm4.Info.ShortName);
                        dataViewFlexGridEx.SetCellStyle(count, Alarm4Column, dataViewFlexGridEx.Styles[Definition.AlarmStyleName]);
                    }

                    // データ値。
                    dataViewFlexGridEx.SetData(count, DataValueColumn, data.ToString(DataFormatExtentions.GetFormat(recordElement.DisplayFormat)));
                    // Incremented only for non-null entries, matching the row layout built at
                    // start-up.
                    count++;
                }
            }
        }

        /// <summary>
        /// 表示設定を更新します。
        /// </summary>
        /// <param name="dataViewConfig">データビュー構成設定。</param>
        private void UpdateViewConfig(DataViewConfig dataViewConfig)
        {
            // Each flag in the config shows or hides one of the eight fixed column indexes defined
            // above.
            dataViewFlexGridEx.Cols[DataNumberColumn].Visible = dataViewConfig.IsDataNumberView;
            dataViewFlexGridEx.Cols[NameColumn].Visible = dataViewConfig.IsDataNameView;
            dataViewFlexGridEx.Cols[Alarm1Column].Visible = dataViewConfig.IsAlarm1StatusView;
            dataViewFlexGridEx.Cols[Alarm2Column].Visible = dataViewConfig.IsAlarm2StatusView;
            dataViewFlexGridEx.Cols[Alarm3Column].Visible = dataViewConfig.IsAlarm3StatusView;
            dataViewFlexGridEx.Cols[Alarm4Column].Visible = dataViewConfig.IsAlarm4StatusView;
            dataViewFlexGridEx.Cols[DataValueColumn].Visible = dataViewConfig.IsDataValueView;
            dataViewFlexGridEx.Cols[UnitColumn].Visible = dataViewConfig.IsUnitView;

            // Colours are set on the shared named styles, so rows and alarm cells that already use
            // them change without being restyled one by one.
            dataViewFlexGridEx.Styles[Definition.EvenStyleName].ForeColor = dataViewConfig.EvenLineForeColor;
            dataViewFlexGridEx.Styles[Definition.EvenStyleName].BackColor = dataViewConfig.EvenLineBackColor;

            dataViewFlexGridEx.Styles[Definition.UnevenStyleName].ForeColor = dataViewConfig.UnevenLineForeColor;
            dataViewFlexGridEx.Styles[Definition.UnevenStyleName].BackColor = dataViewConfig.UnevenLineBackColor;

            dataViewFlexGridEx.Styles[Definition.AlarmStyleName].ForeColor = dataViewConfig.AlarmForeColor;
            dataViewFlexGridEx.Styles[Definition.AlarmStyleName].BackColor = dataViewConfig.AlarmBackColor;

            // Fonts are rebuilt from the config's FontStyle, so a changed base font takes effect
            // at the current zoom step.
            ApplayZoom();
        }

        /// <summary>
        /// ズームを適用します。
        /// </summary>
        private void ApplayZoom()
        {
            Font prototypeFont = _groupConfigRecord.DataViewConfig.FontStyle;
            // Scaled size = configured size × multiplier; e.g. 12 pt at index 3 (0.80) gives 9.6
            // pt.
            float fontSize = prototypeFont.Size * _fontSizeArray[_currentSizeIndex];
            // A new Font is built from the family name, scaled size and style of the configured
            // font; the configured font object is not changed.
            Font font = new Font(prototypeFont.FontFamily.Name, fontSize, prototypeFont.Style);

            // The same font goes to the grid, the fixed header style and the three named styles,
            // so header and data text scale together.
            dataViewFlexGridEx.Font = font;
            dataViewFlexGridEx.Styles.Fixed.Font = font;
            dataViewFlexGridEx.Styles[Definition.EvenStyleName].Font = font;
            dataViewFlexGridEx.Styles[Definition.UnevenStyleName].Font = font;
            dataViewFlexGridEx.Styles[Definition.AlarmStyleName].Font = font;
        }

        #endregion

        #region イベント

        /// <summary>
        /// データマップの更新イベント。
        /// </summary>
        private void DataMap_Update(object sender, DataMapUpdateEventArgs e)
        {
            // The suspend button's enabled state doubles as the live flag: after
            // SuspendToolButton_Click disables it, updates are dropped until
            // RestartToolButton_Click enables it again. Nothing is queued, and the first update
            // after restarting reads the current values.
            if (!suspendToolButton.Enabled) { return; }
            // Updates can still arrive while the form is closing, and a disposed form must not be
            // touched.
            if (Disposing || IsDisposed) { return; }

            try
            {
                // When the event is raised on another thread, Invoke runs UpdateDataList on the
                // form's UI thread and waits for it to finish.
                MethodInvoker updateMethod = UpdateDataList;
                if (InvokeRequired)
                {
                    Invoke(updateMethod);
                }
                else
                {
                    updateMethod();
                }
            }
            catch
            {
                // The form can be disposed between the check above and the end of Invoke. An
                // exception raised then is dropped, while any failure on a form that is still
                // alive is rethrown unchanged.
                if (!Disposing && !IsDisposed)
                {
                    throw;
                }
            }
        }

        #region ツールバー

        /// <summary>
        /// 再開ツールボタンのクリックイベント。
        /// </summary>
        private void RestartToolButton_Click(object sender, EventArgs e)
        {
            // After either toolbar click, exactly one of the two buttons is enabled, so the
            // toolbar shows which action is available.
            restartToolButton.Enabled = false;
            suspendToolButton.Enabled = true;
        }

        /// <summary>
        /// 一時停止ツールボタンのクリックイベント。
        /// </summary>
        private void SuspendToolButton_Click(object sender, EventArgs e)
        {
            suspendToolButton.Enabled = false;
            restartToolButton.Enabled = true;
        }

        /// <summary>
        /// ビュー構成ツールのボタンクリックイベント。
        /// </summary>
        private void SettingToolButton_Click(object sender, EventArgs e)
        {
            // The dialog is given the group's own DataViewConfig object. On OK the view re-reads
            // that object and then writes it back; Cancel changes nothing on screen here.
            using (DataViewConfigDialog dialog = new DataViewConfigDialog(_groupConfigRecord.DataViewConfig))
            {
                DialogResult result = dialog.ShowDialog();

                if (result == DialogResult.OK)
                {
                    UpdateViewConfig(_groupConfigRecord.DataViewConfig);
                    _groupConfigRecord.WriteDataViewConfig();
                }
            }
        }

        /// <summary>
        /// ズームインツールボタンのクリックイベント。
        /// </summary>
        private void ZoomInToolButton_Click(object sender, EventArgs e)
        {
            // Clamped to the last index, so at 2.00 further clicks do nothing and the font is not
            // rebuilt.
            int nextSizeIndex = Math.Min(_fontSizeArray.Length - 1, _currentSizeIndex + 1);
            if (_currentSizeIndex != nextSizeIndex)
            {
                _currentSizeIndex = nextSizeIndex;
                ApplayZoom();
            }
        }

        /// <summary>
        /// ズームアウトツールボタンのクリックイベント。
        /// </summary>
        private void ZoomOutToolButton_Click(object sender, EventArgs e)
        {
            // Clamped at index 0 (0.50) in the same way.
            int nextSizeIndex = Math.Max(0, _currentSizeIndex - 1);
            if (_currentSizeIndex != nextSizeIndex)
            {
                _currentSizeIndex = nextSizeIndex;
                ApplayZoom();
            }
        }

        /// <summary>
        /// Print position kept across PrintPage calls. _printRow is the last data row printed in
        /// the finished row band (0 before any), _printCol is the index just before the first
        /// column of the next column band, and _printColumnCount counts the column-band pages
        /// printed for the current row band.
        /// </summary>
        private int _printCurrentIndex;
        private int _printColumnCount;
        private int _printRow;
        private int _printCol;

        /// <summary>
        /// 印刷ツールボタンのクリックイベント。
        /// </summary>
        private void PrintToolButton_Click(object sender, EventArgs e)
        {
            using (NorroRio.Controls.PrintOperationDialog printOperationDialog = new NorroRio.Controls.PrintOperationDialog())
            using (PrintDocument documentItem = new PrintDocument())
            {
                // Handlers are attached before the document is handed to the dialog, so any print
                // run through it uses the paging logic below; landscape is set and orientation
                // switching is turned off.
                documentItem.BeginPrint += documentItem_BeginPrint;
                documentItem.PrintPage += DocumentItem_PrintPage;
                documentItem.EndPrint += documentItem_EndPrint;
                printOperationDialog.Document = documentItem;
                printOperationDialog.SetLandscape(true);
                printOperationDialog.AllowOrientation = false;
                printOperationDialog.ShowDialog();
            }
        }

        /// <summary>
        /// Resets the paging state so each print run starts at the first row band and column band,
        /// even if an earlier run stopped part way.
        /// </summary>
        void documentItem_BeginPrint(object sender, PrintEventArgs e)
        {
            _printCurrentIndex = dataViewFlexGridEx.Rows.Fixed;
            _printColumnCount = 0;
            _printRow = 0;
            _printCol = 0;
        }

        /// <summary>
        /// Resets again after a run, so a later run from the same form also starts from the
        /// beginning.
        /// </summary>
        void documentItem_EndPrint(object sender, PrintEventArgs e)
        {
            _printCurrentIndex = dataViewFlexGridEx.Rows.Fixed;
            _printColumnCount = 0;
            _printRow = 0;
            _printCol = 0;
        }

        void DocumentItem_PrintPage(object sender, PrintPageEventArgs e)
        {
            Rectangle rect = e.MarginBounds;
            // The print area is the margin box moved 50 units up and left and made 50 units
            // larger, so its Right and Bottom match the margin box. E.g. margins (100,100,900,650)
            // give (50,50,950,700), with Right 1000 and Bottom 750.
            Rectangle bounds = new Rectangle(rect.Left - 50, e.MarginBounds.Top - 50, e.MarginBounds.Width + 50, e.MarginBounds.Height + 50);
            // Each flag stays true only if this page reached the last row or the last column; both
            // must be true for printing to stop.
            bool rowPrintFlag = true;
            bool colPrintFlag = true;
            using (Brush brush = new SolidBrush(Color.Black))
            using (Font font = new Font(Definition.DefaultFontFamily, 9.0f))
            using (Pen pen = new Pen(Color.Black, 1))
            using (StringFormat centerAlignmentFormat = new StringFormat())
            using (StringFormat nearAlignmentFormat = new StringFormat())
            using (StringFormat farAlignmentFormat = new StringFormat())
            {
                centerAlignmentFormat.Alignment = StringAlignment.Center;
                centerAlignmentFormat.LineAlignment = StringAlignment.Near;
                centerAlignmentFormat.FormatFlags = StringFormatFlags.NoWrap;
                nearAlignmentFormat.Alignment = StringAlignment.Near;
                nearAlignmentFormat.LineAlignment = StringAlignment.Near;
                nearAlignmentFormat.FormatFlags = StringFormatFlags.NoWrap;
                farAlignmentFormat.Alignment = StringAlignment.Far;
                farAlignmentFormat.LineAlignment = StringAlignment.Near;
                farAlignmentFormat.FormatFlags = StringFormatFlags.NoWrap;

                // A small 12 by 12 diamond is drawn at the top-left corner as a marker before the
                // title, which is the form caption.
                List<Point> pointList = new List<Point>();
                Rectangle bounds2 = bounds;
                pointList.Add(new Point(bounds2.Left + 6, bounds2.Top));
                pointList.Add(new Point(bounds2.Left, bounds2.Top + 6));
                pointList.Add(new Point(bounds2.Left + 6, bounds2.Top + 12));
                pointList.Add(new Point(bounds2.Left + 12, bounds2.Top + 6));
                e.Graphics.FillPolygon(Brushes.Black, pointList.ToArray());
                e.Graphics.DrawString(Text, font, brush, bounds.Left + 15, bounds.Top, nearAlignmentFormat);

                // y1 is the top of the header text row. y2 starts 5 above it and becomes the
                // bottom of the vertical grid lines once the rows that fit have been measured.
                // Every row is 19 units high.
                int y1 = bounds.Top + 25;
                int y2 = y1 - 5;
                int x = bounds.Left;
                int y = y1;

                int lastRow = 0;
                int lastCol = 0;
                int firstCol = 0;
                int firstRow = 0;
                int height = 0;
                // 行高さ計算。
                bool isAfterFixed = false;
                // Measures how many rows fit before anything is drawn, so the vertical lines get
                // the right length. Fixed rows are always counted. At the first data row the loop
                // jumps to _printRow, so the next pass resumes right after the last printed row,
                // or re-enters the same row on the first band.
                for (int row = 0; row < dataViewFlexGridEx.Rows.Count; row++)
                {
                    if (row >= dataViewFlexGridEx.Rows.Fixed && !isAfterFixed)
                    {
                        isAfterFixed = true;
                        row = _printRow != 0 ? _printRow : row - 1;
                    }
                    else
                    {
                        // Stops at the first row that would cross the bottom, and invisible rows
                        // add no height. E.g. with y2 = 70 and Bottom 750, 35 rows fit: 70 + 35×19
                        // = 735, while one more row would reach 754.
                        if (y2 + height + 19 > bounds.Bottom)
                        {
                            break;
                        }

                        if (dataViewFlexGridEx.Rows[row].Visible)
                        {
                            height += 19;
                        }
                    }
                }
                y2 += height;

                // 一番左の縦線。
                e.Graphics.DrawLine(pen, x - 5, y - 5, x - 5, y2);

                int printedCount = 0;
                bool isAfterFixed2 = false;
                // Draws header captions and vertical lines for the columns that fit across the
                // page. Visible fixed columns print on every page. The first visible non-fixed
                // column is remembered as firstCol, and on later column bands the loop jumps to
                // _printCol so it resumes at that band's first column.
                for (int col = 0; col < dataViewFlexGridEx.Cols.Count; col++)
                {
                    Column c = dataViewFlexGridEx.Cols[col];
                    if (c.Visible)
                    {
                        if (col >= dataViewFlexGridEx.Cols.Fixed && !isAfterFixed2)
                        {
                            isAfterFixed2 = true;
                            firstCol = col;
                            col = _printColumnCount > 0 || _printCol != 0 ? _printCol : col - 1;
                        }
                        else
                        {
                            // printedCount > 0 guarantees at least one column per page, so a
                            // column wider than the page cannot make paging loop forever; the
                            // first column that does not fit is saved as lastCol.
                            if (printedCount > 0 && x + c.Width > bounds.Right)
                            {
                                lastCol = col;
                                colPrintFlag = false;
                                break;
                            }
                            // The caption is centred in a 19-high cell shifted 5 left, matching
                            // the vertical line drawn at x − 5 after x advances by the column
                            // width.
                            RectangleF headerCellBounds = new RectangleF(x - 5, y, c.Width, 19);
                            e.Graphics.DrawString(c.Caption, font, brush, headerCellBounds, centerAlignmentFormat);
                            x += c.Width;

                            // 縦線。
                            e.Graphics.DrawLine(pen, x - 5, y - 5, x - 5, y2);
                            printedCount++;
                        }
                    }
                }

                // ヘッダ下の横線。
                e.Graphics.DrawLine(pen, bounds.Left - 5, y - 5, x - 5, y - 5);

                // データ部分を表示。
                bool isAfterFixed3 = false;

                // Walks the rows again to draw a horizontal line under each visible row, using the
                // same jump to _printRow and the same bottom limit as the measuring loop. The
                // first row that does not fit becomes lastRow and clears rowPrintFlag.
                for (int row = 0; row < dataViewFlexGridEx.Rows.Count; row++)
                {
                    if (row >= dataViewFlexGridEx.Rows.Fixed && !isAfterFixed3)
                    {
                        isAfterFixed3 = true;
                        firstRow = row;
                        row = _printRow != 0 ? _printRow : row - 1;
                    }
                    else
                    {
                        if (y + 19 > bounds.Bottom)
                        {
                            lastRow = row;
                            rowPrintFlag = false;
                            break;
                        }
                        if (dataViewFlexGridEx.Rows[row].Visible)
                        {
                            y += 19;

                            // 横線。
                            int lineY = y - 5;
                            e.Graphics.DrawLine(pen, bounds.Left - 5, lineY, x - 5, lineY);
                        }
                    }
                }

                // Cell text starts after the widths of the visible columns before firstCol; the
                // text loop below does not print the content of those columns.
                int printedX = bounds.Left;
                for (int col = 0; col < firstCol; col++)
                {
                    Column c = dataViewFlexGridEx.Cols[col];
                    if (c.Visible)
                    {
                        printedX += c.Width;
                    }
                }

                // 表示範囲が規定の範囲を超えた場合。
                lastCol = colPrintFlag ? dataViewFlexGridEx.Cols.Count : lastCol;
                // When a band reached the end, the text loops run to the grid's last column or row
                // instead of a saved stop index.
                lastRow = rowPrintFlag ? dataViewFlexGridEx.Rows.Count : lastRow;
                // The first column band starts at firstCol; later bands start at _printCol + 1,
                // which is the column that did not fit on the previous page.
                for (int col = _printColumnCount > 0 || _printCol != 0 ? _printCol + 1 : _printCol + firstCol; col < lastCol; col++)
                {
                    Column c = dataViewFlexGridEx.Cols[col];
                    if (c.Visible)
                    {
                        // Text starts below the rows before firstRow, at 19 units each; with one
                        // fixed row it begins at y1 + 19. The first row band starts at firstRow,
                        // and later ones at _printRow + 1.
                        int printedY = y1;
                        for (int line = 0; line < firstRow; line++)
                        {
                            printedY += 19;
                        }

                        for (int row = _printRow != 0 ? _printRow + 1 : _printRow + firstRow; row < lastRow; row++)
                        {
                            Row r = dataViewFlexGridEx.Rows[row];
                            if (r.Visible)
                            {
                                if (row >= dataViewFlexGridEx.Rows.Fixed)
                                {
                                    string data = dataViewFlexGridEx.GetDataDisplay(row, col);
                                    // Number and value columns are right-aligned in a box 6 units
                                    // narrower than the column, and other columns are
                                    // left-aligned; NoWrap keeps each cell on one line.
                                    if (col == DataNumberColumn || col == DataValueColumn)
                                    {
                                        RectangleF rectangle1 = new RectangleF(printedX, printedY, dataViewFlexGridEx.Cols[col].Width - 6, 19);
                                        e.Graphics.DrawString(data, font, brush, rectangle1, farAlignmentFormat);
                                    }
                                    else
                                    {
                                        RectangleF rectangle2 = new RectangleF(printedX, printedY, dataViewFlexGridEx.Cols[col].Width, 19);
                                        e.Graphics.DrawString(data, font, brush, rectangle2, nearAlignmentFormat);
                                    }
                                }
                                // Only visible rows move the y position down, matching the
                                // line-drawing loop.
                                printedY += 19;
                            }
                        }

                        printedX += dataViewFlexGridEx.Cols[col].Width;
                    }
                }

                // All column bands of a row band print before the next row band. The row position
                // moves on to lastRow − 1 only when all columns fitted but the rows did not; while
                // columns remain, the same row band repeats for the next column band.
                _printRow = rowPrintFlag || !colPrintFlag ? _printRow : lastRow - 1;
                // _printCol and _printColumnCount go back to 0 whenever the columns were finished,
                // so the next row band starts again from the first column band.
                _printCol = colPrintFlag ? 0 : lastCol - 1;
                _printColumnCount = colPrintFlag ? 0 : (_printColumnCount + 1);
            }
            // Another page is requested unless this page finished both the rows and the columns.
            e.HasMorePages = !(rowPrintFlag && colPrintFlag);
        }

        #endregion


        /// <summary>
        /// データビューフォームのクローズイベント。
        /// </summary>
        private void DataViewForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // DataMap.Instance outlives the form. Without this line, the event would keep the form
            // reachable and keep calling DataMap_Update after the form closes.
            DataMap.Instance.Update -= DataMap_Update;
        }

        /// <summary>
        /// データビューフレックスグリッドのDoubleClickイベント。
        /// </summary>
        private void DataViewFlexGridEx_DoubleClick(object sender, EventArgs e)
        {
            // Opens the same settings dialog as the toolbar button, but only when
            // ValidateContaintsLocation with HitTestTypeEnum.Cell returns true.
            if (dataViewFlexGridEx.ValidateContaintsLocation(HitTestTypeEnum.Cell))
            {
                using (DataViewConfigDialog dialog = new DataViewConfigDialog(_groupConfigRecord.DataViewConfig))
                {
                    DialogResult result = dialog.ShowDialog();

                    if (result == DialogResult.OK)
                    {
                        UpdateViewConfig(_groupConfigRecord.DataViewConfig);
                        _groupConfigRecord.WriteDataViewConfig();
                    }
                }
            }
        }


        #endregion

    }
}
