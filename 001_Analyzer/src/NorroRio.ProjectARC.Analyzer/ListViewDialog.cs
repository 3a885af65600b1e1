/*
 * Shows the data of one loaded analysis archive as a time-ordered table, which can hold numeric
 * samples, messages or marker texts, and lets the user narrow, export and print that table. The
 * constructor stores the archive info and calls Initialize, which applies the list colours and
 * fonts and fills the grid through UpdateDisplay; UpdateDisplay picks the fill routine from
 * _extractionDataKind. The extraction handlers rebuild _currentRecords and the two message sets
 * from the full archive data, first by time area and then by a detail condition, and then redraw.
 * _gridViewRecords mirrors the numeric rows so that UpdateTimePosition can map a trend time to a
 * grid row. Export hands ExportFile_DoWork to a progress form, passing the chosen format and path
 * through fields. Printing keeps its page position in _printRow, _printCol and _printColumnCount
 * across PrintPage calls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using C1.Win.C1FlexGrid;

using NorroRio.ComponentOne.Controls;
using NorroRio.Controls;
using NorroRio.ProjectARC.Controls.Progress;
using NorroRio.ExcelInterop;
using CellRange = NorroRio.ExcelInterop.CellRange;
using NorroRio.Extensions;
using NorroRio.Log;
using NorroRio.ProjectARC;
using NorroRio.ProjectARC.Analyzer.Properties;
using NorroRio.ProjectARC.Controls.TrendGraph;
using NorroRio.ProjectARC.Extentions;
using NorroRio.ProjectARC.Memory;
using NorroRio.ProjectARC.License;

namespace NorroRio.ProjectARC.Analyzer
{
	/// <summary>
	/// 表示リスト表示フォームのクラスです。
	/// </summary>
	public class ListViewDialog : Form
	{
		//-------------------------------------------------------------------------------------
		#region 定数
		/// <summary>
		/// 日付時刻の固定列インデックスを表します。
		/// </summary>
		private const int DateTimeColumn = 0;

		/// <summary>
		/// メッセージ列名を表します。
		/// </summary>
		private const string MessageColName = "MessageColumn";

		/// <summary>
		/// カーソル表示列名を表します。
		/// </summary>
		private const string CursorViewStateStyleName = "CursorViewStateStyle";
		#endregion

		//-------------------------------------------------------------------------------------
		#region 変数
		/// <summary>
		/// 構成要素を表します。
		/// </summary>
		private IContainer components;

		/// <summary>
		/// メニュー
		/// </summary>
		private ToolStrip menuToolStrip;

		/// <summary>
		/// 抽出ボタン
		/// </summary>
		private ToolStripButton extractionToolButton;

		/// <summary>
		/// エクスポートボタン
		/// </summary>
		private ToolStripButton exportToolButton;

		/// <summary>
		/// 設定ボタン
		/// </summary>
		private ToolStripButton configToolButton;

		/// <summary>
		/// 一覧
		/// </summary>
		private FlexGridEx listFlexGridEx;
		/// <summary>
		/// Toolbar button that opens the print dialog; InitializeComponent wires it to
		/// PrintToolButton_Click.
		/// </summary>
		private ToolStripButton printToolButton;

		/// <summary>
		/// ZIP圧縮解析情報を表します。
		/// </summary>
		private ZipAnalyzeInfo _zipAnalyzeInfo;

		/// <summary>
		/// 表示対象のデータリストを表します。
		/// </summary>
		private IEnumerable<MemoryRecord> _currentRecords;

		/// <summary>
		/// 一覧に表示中のデータリストを表します。
		/// </summary>
		private List<MemoryRecord> _gridViewRecords;

		/// <summary>
		/// 現在のメッセージ情報を表します。
		/// </summary>
		private IEnumerable<MessageInfo> _currentMessageInfos;

		/// <summary>
		/// 現在のマーカー文字情報を表します。
		/// </summary>
		private IEnumerable<MessageInfo> _currentMarkerTextInfos;

		/// <summary>
		/// 現在のエクストラクション後のデータ種別を表します。
		/// </summary>
		private DataKind _extractionDataKind;

		/// <summary>
		/// カーソル表示スタイルを表します。
		/// </summary>
		private CellStyle _cursorViewStateStyle;
		/// <summary>
		/// Counts the pages in a row that ended with columns still left over to the right. It is
		/// reset to 0 as soon as a page reaches the last column.
		/// </summary>
		private int _printColumnCount;
		/// <summary>
		/// Grid row after which the next page resumes its rows; 0 means start at the first data
		/// row. It stays unchanged while a band of rows is still being printed across several
		/// column pages.
		/// </summary>
		private int _printRow;
		/// <summary>
		/// Grid column after which the next page resumes its columns (colStart - 1); 0 once a page
		/// has reached the last column.
		/// </summary>
		private int _printCol;
		/// <summary>
		/// SaveFileDialog filter index (1-based) chosen for the running export. It is kept in a
		/// field because ExportFile_DoWork only receives the worker and its event arguments.
		/// </summary>
		private int _exportIndex;
		/// <summary>
		/// Target path of the running export; it is cleared back to empty when ExportFile finishes.
		/// </summary>
		private string _exportFileName;
		#endregion

		//-------------------------------------------------------------------------------------
		#region コンストラクタ
		/// <summary>
		/// 指定された引数から最初のインスタンスを初期化します。
		/// </summary>
		/// <param name="zipAnalyzeInfo">ZIP圧縮解析情報</param>
		public ListViewDialog(ZipAnalyzeInfo zipAnalyzeInfo)
		{
			// Must run first, because Initialize styles and fills listFlexGridEx, which only
			// exists after this call.
			InitializeComponent();
			_zipAnalyzeInfo = zipAnalyzeInfo;
			// Created before Initialize, because UpdateDataNumber clears and fills this list
			// during the first display.
			_gridViewRecords = new List<MemoryRecord>();
			// _zipAnalyzeInfo is assigned first because Initialize reads the list view config
			// through the field as well as through its arguments.
			Initialize(zipAnalyzeInfo.MemoryFileData, zipAnalyzeInfo.TrendAttachedInfo, zipAnalyzeInfo.ListViewConfig);
		}
		#endregion

		//-------------------------------------------------------------------------------------
		#region 終了メソッド
		/// <summary>
		/// リソースが使用されているかどうかを判定して解放します。
		/// </summary>
		/// <param name="disposing">
		/// マネージリソースが破棄される場合はtrue、破棄されない場合はfalseです。
		/// </param>
		protected override void Dispose(bool disposing)
		{
			// Only the designer container is disposed here, and only on an explicit Dispose rather
			// than on finalization.
			if (disposing && components != null)
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}
		#endregion

		//-------------------------------------------------------------------------------------
		#region 初期化
		/// <summary>
		/// コンポーネントを初期化します。
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(ListViewDialog));
			menuToolStrip = new ToolStrip();
			exportToolButton = new ToolStripButton();
			extractionToolButton = new ToolStripButton();
			configToolButton = new ToolStripButton();
			printToolButton = new ToolStripButton();
			listFlexGridEx = new FlexGridEx();
			menuToolStrip.SuspendLayout();
			((ISupportInitialize)listFlexGridEx).BeginInit();
			SuspendLayout();
			menuToolStrip.GripStyle = ToolStripGripStyle.Hidden;
			menuToolStrip.ImageScalingSize = new System.Drawing.Size(48, 48);
			menuToolStrip.Items.AddRange(new ToolStripItem[] {
            exportToolButton,
            extractionToolButton,
            configToolButton,
            printToolButton});
			menuToolStrip.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;
			resources.ApplyResources(menuToolStrip, "menuToolStrip");
			menuToolStrip.Name = "menuToolStrip";
			exportToolButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
			exportToolButton.Image = Properties.Resources.Export;
			resources.ApplyResources(exportToolButton, "exportToolButton");
			exportToolButton.Name = "exportToolButton";
			exportToolButton.Click += ExportToolButton_Click;
			extractionToolButton.Image = Properties.Resources.Extraction;
			resources.ApplyResources(extractionToolButton, "extractionToolButton");
			extractionToolButton.Name = "extractionToolButton";
			extractionToolButton.Click += ExtractionToolButton_Click;
			configToolButton.Image = Properties.Resources.Gear;
			resources.ApplyResources(configToolButton, "configToolButton");
			configToolButton.Name = "configToolButton";
			configToolButton.Click += ConfigToolButton_Click;
			printToolButton.Image = Properties.Resources.Printer;
			resources.ApplyResources(printToolButton, "printToolButton");
			printToolButton.Name = "printToolButton";
			printToolButton.Click += PrintToolButton_Click;
			resources.ApplyResources(listFlexGridEx, "listFlexGridEx");
			listFlexGridEx.Name = "listFlexGridEx";
			listFlexGridEx.Rows.Count = 1;
			listFlexGridEx.Rows.DefaultSize = 18;
			listFlexGridEx.ScrollOptions = ScrollFlags.AlwaysVisible;
			listFlexGridEx.SelectionMode = SelectionModeEnum.Row;
			listFlexGridEx.ShowSortPosition = ShowSortPositionEnum.None;
			listFlexGridEx.StyleInfo = resources.GetString("listFlexGridEx.StyleInfo");
			listFlexGridEx.MouseDoubleClick += ListFlexGridEx_MouseDoubleClick;
			resources.ApplyResources(this, "$this");
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(listFlexGridEx);
			Controls.Add(menuToolStrip);
			HelpButton = true;
			Name = "ListViewDialog";
			ShowInTaskbar = false;
			FormClosed += ListViewDialog_FormClosed;
			menuToolStrip.ResumeLayout(false);
			menuToolStrip.PerformLayout();
			((ISupportInitialize)listFlexGridEx).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}
		#endregion

		//-------------------------------------------------------------------------------------
		#region Privateメソッド
		/// <summary>
		/// 指定された引数を使用して、フォームを初期化します。
		/// </summary>
		/// <param name="memoryFile">メモリファイル情報</param>
		/// <param name="trendAttachedInfo">トレンド付加情報</param>
		/// <param name="listViewConfig">一覧ビュー設定情報</param>
		private void Initialize(MemoryFile memoryFile, TrendAttachedInfo trendAttachedInfo, ListViewConfig listViewConfig)
		{
			// The form always opens in numeric-data mode on the complete, unfiltered archive; only
			// an extraction replaces these sets later.
			_extractionDataKind = DataKind.NumberData;
			_currentRecords = memoryFile.Records;
			_currentMessageInfos = trendAttachedInfo.MessageList;
			_currentMarkerTextInfos = trendAttachedInfo.MarkerTextList;
			// Fonts and colours are applied before the cursor style is created, so the highlight
			// style is built from the configured Normal style.
			UpdateViewConfig(_zipAnalyzeInfo.ListViewConfig);

			// The highlight style is derived from Normal and differs only in its light cyan
			// background. ConfigToolButton_Click recreates it whenever the colours change.
			_cursorViewStateStyle = listFlexGridEx.Styles.Add(CursorViewStateStyleName, listFlexGridEx.Styles.Normal);
			_cursorViewStateStyle.BackColor = Color.LightCyan;

			// The wait cursor covers the first fill, which can take some time for long recordings.
			Cursor = Cursors.WaitCursor;
			UpdateDisplay();
			Cursor = Cursors.Default;
			// Numeric mode stores DateTime values in column 0, so this format decides how they are
			// shown and what the double-click handler later parses. Message mode instead stores
			// strings already formatted the same way.
			listFlexGridEx.Cols[0].Format = Definition.DateTimeCustomFormat;
			// The extraction button is shown only when the license info enables extraction.
			this.extractionToolButton.Visible = NorroRio.ProjectARC.License.LicenseUtil.Info.Analysis.EnabledExtraction;
		}

		/// <summary>
		/// 指定された引数を使用して、リスト表示設定情報を更新します。
		/// </summary>
		private void UpdateViewConfig(ListViewConfig listViewConfig)
		{
			// The same font goes to the grid and to the fixed, normal and alternate styles. The
			// even-line colours go to Normal and the uneven-line colours go to Alternate.
			listFlexGridEx.Font = listViewConfig.FontStyle;
			listFlexGridEx.Styles.Fixed.Font = listViewConfig.FontStyle;
			listFlexGridEx.Styles.Normal.Font = listViewConfig.FontStyle;
			listFlexGridEx.Styles.Normal.ForeColor = listViewConfig.EvenLineForeColor;
			listFlexGridEx.Styles.Normal.BackColor = listViewConfig.EvenLineBackColor;
			listFlexGridEx.Styles.Alternate.Font = listViewConfig.FontStyle;
			listFlexGridEx.Styles.Alternate.ForeColor = listViewConfig.UnevenLineForeColor;
			listFlexGridEx.Styles.Alternate.BackColor = listViewConfig.UnevenLineBackColor;
		}

		/// <summary>
		/// ビューを更新します。
		/// </summary>
		private void UpdateDisplay()
		{
			// 表示先を初期化
			int rowIndex = listFlexGridEx.Rows.Fixed;
			// Drops every data row but keeps the fixed header rows, and keeps only the date-time
			// column. Each redraw therefore rebuilds all value columns from scratch, and rowIndex
			// starts at the first data row.
			listFlexGridEx.Rows.Count = rowIndex;
			listFlexGridEx.Cols.Count = 1;
			// Painting is suspended while rows and columns are rebuilt and resumes at EndUpdate
			// below.
			listFlexGridEx.BeginUpdate();

			switch (_extractionDataKind)
			{
				// Numeric mode builds one column per data number; the two message modes share one
				// routine that takes a different source set and header text.
				case DataKind.NumberData:
					UpdateDataNumber(rowIndex);
					break;
				case DataKind.Message:
					UpdateMessageData(rowIndex, _currentMessageInfos, Resources.ListViewDialog_Message);
					break;
				case DataKind.MarkerText:
					UpdateMessageData(rowIndex, _currentMarkerTextInfos, Resources.ListViewDialog_MarkerText);
					break;
				default:
					// Any other DataKind raises an exception.
					throw new Exception();
			}

			listFlexGridEx.EndUpdate();
		}

		/// <summary>
		/// 数値データを一覧表に反映します。
		/// </summary>
		/// <param name="rowIndex">行インデックス</param>
		private void UpdateDataNumber(int rowIndex)
		{
			// MinValue marks that no row has been added yet, so the first record is always shown
			// even when thinning by interval is on.
			DateTime dateTime = DateTime.MinValue;
			_gridViewRecords.Clear();

			foreach (MemoryRecord memoryRecord in _currentRecords)
			{
				// With interval thinning, a record is skipped while it lies less than Interval
				// seconds after the last shown record. Example with Interval 5 and times 0, 2, 5,
				// 7, 11 s: the shown rows are 0, 5 and 11, because 2 and 7 are each 2 s after a
				// shown row.
				if (dateTime != DateTime.MinValue && _zipAnalyzeInfo.ListViewConfig.IsUseInterval)
				{
					if ((memoryRecord.Time - dateTime).TotalSeconds < (double)_zipAnalyzeInfo.ListViewConfig.Interval)
					{
						continue;
					}
				}
				// The list stays parallel to the data rows: entry i belongs to grid row Rows.Fixed
				// + i. UpdateTimePosition depends on this order.
				_gridViewRecords.Add(memoryRecord);
				dateTime = memoryRecord.Time;

				// 行を追加
				listFlexGridEx.Rows.Count++;
				// The raw DateTime is stored, and the column 0 Format set in Initialize controls
				// how it is shown.
				listFlexGridEx.SetData(rowIndex, DateTimeColumn, memoryRecord.Time);

				int colIndex = 0;
				foreach (MemoryData memoryData in memoryRecord.Datas)
				{
					string columnName;
					DataConfigRecord dataConfigRecord;

					// データ名称取得
					dataConfigRecord = _zipAnalyzeInfo.AnalyzeFileConfig.Datas.Find(item => item.FieldsNumber == memoryData.DataNumber);
					columnName = string.Format(Definition.KeyFormat, memoryData.DataNumber, dataConfigRecord.DataName);
					Column column = listFlexGridEx.Cols[columnName];
					// A column is created the first time its key appears, so the column order
					// follows the order in which data numbers first show up in the records.
					if (column == null)
					{
						// 存在しなかった場合は列を追加
						listFlexGridEx.Cols.Add();
						column = listFlexGridEx.Cols[listFlexGridEx.Cols.Count - 1];
						column.Name = columnName;
						// The caption is "Name[Unit]" when a unit is set and just the name
						// otherwise; for example, name Temp with unit C gives "Temp[C]".
						string format = string.IsNullOrWhiteSpace(dataConfigRecord.Unit) ? "{0}" : "{0}[{1}]";
						column.Caption = string.Format(format, dataConfigRecord.DataName, dataConfigRecord.Unit);
						column.Width = 100;
						column.TextAlignFixed = TextAlignEnum.CenterCenter;
						column.TextAlign = TextAlignEnum.RightCenter;
					}
					// The cell receives the display value that the status builds from the raw
					// value and the configured format, not the raw number. Exports and printing
					// read this value back from the grid.
					listFlexGridEx.SetData(rowIndex, column.Name, memoryData.Status.ToDisplay(memoryData.Data, dataConfigRecord.Format.GetFormat()));
					colIndex++;
				}

				rowIndex++;
			}
		}

		/// <summary>
		/// メッセージ情報を一覧表に反映します。
		/// </summary>
		/// <param name="rowIndex">行インデックス</param>
		/// <param name="messageInfos">メッセージ情報</param>
		/// <param name="headerName">ヘッダー名</param>
		private void UpdateMessageData(int rowIndex, IEnumerable<MessageInfo> messageInfos, string headerName)
		{
			// Cleared so that UpdateTimePosition finds no record in message modes and leaves the
			// grid unchanged.
			_gridViewRecords.Clear();
			// Message modes show just two columns: the date-time column kept by UpdateDisplay and
			// this single text column.
			Column column = listFlexGridEx.Cols.Add();
			column.Name = MessageColName;
			column.Caption = headerName;
			column.Width = 300;
			column.TextAlignFixed = TextAlignEnum.CenterCenter;
			column.TextAlign = TextAlignEnum.LeftCenter;

			// Rows are ordered by time whatever the order of the source list. Column 0 gets a
			// preformatted string here, unlike the DateTime stored in numeric mode.
			foreach (MessageInfo messageInfo in messageInfos.OrderBy(r => r.Time))
			{
				// 行を追加
				listFlexGridEx.Rows.Count++;
				listFlexGridEx.SetData(rowIndex, DateTimeColumn, messageInfo.Time.ToString(Definition.DateTimeCustomFormat));
				listFlexGridEx.SetData(rowIndex, MessageColName, messageInfo.Text);
				rowIndex++;
			}
		}
		#endregion

		//-------------------------------------------------------------------------------------
		#region Publicメソッド
		/// <summary>
		/// 指定された日付と時刻に相当する行にカーソルを移動します。
		/// </summary>
		/// <param name="time">カーソル位置の日付と時刻</param>
		public void UpdateTimePosition(DateTime time)
		{
			// The match uses exact time equality, so a negative result leaves the selection
			// unchanged. This happens for a time of a record dropped by interval thinning, or for
			// any time in message mode.
			int cursorPosition = _gridViewRecords.IndexOf(item => item.Time.Equals(time));
			if (0 <= cursorPosition)
			{
				// Resets all row styles first, so at most one row carries the highlight.
				ClearTimePosition();
				// Converts the list position to a grid row; for example, with one fixed row,
				// position 0 is grid row 1.
				int rowIndex = cursorPosition + listFlexGridEx.Rows.Fixed;
				// Selects the row starting at column 0; the true argument asks the grid to show
				// the selection.
				listFlexGridEx.Select(rowIndex, 0, true);
				listFlexGridEx.Rows[rowIndex].Style = _cursorViewStateStyle;
			}
		}

		/// <summary>
		/// カーソル表示情報を破棄します。
		/// </summary>
		public void ClearTimePosition()
		{
			// Gives every data row an explicit style again, alternating from Alternate on the
			// first data row to Normal on the next. This removes the cursor highlight wherever it
			// was.
			bool normal = true;
			for (int index = listFlexGridEx.Rows.Fixed; index < listFlexGridEx.Rows.Count; index++)
			{
				listFlexGridEx.Rows[index].Style = normal ? listFlexGridEx.Styles.Alternate : listFlexGridEx.Styles.Normal;
				normal = !normal;
			}
		}

		/// <summary>
		/// エクスポートデータを作成します。
		/// </summary>
		/// <returns>エクスポートデータ</returns>
		private object[,] CreateExportData()
		{
			// Sized to the whole grid, header row included, so sheet row 1 holds the captions and
			// data begins at sheet row 2.
			object[,] values = new object[listFlexGridEx.Rows.Count, listFlexGridEx.Cols.Count];

			for (int colIndex = 0; colIndex < listFlexGridEx.Cols.Count; colIndex++)
			{
				for (int rowIndex = 0; rowIndex < listFlexGridEx.Rows.Count; rowIndex++)
				{
					// The top-left cell is left null.
					if (colIndex == 0 && rowIndex == 0)
					{
						continue;
					}
					// Raw values are read, so numeric mode exports DateTime objects in column 0
					// while value columns hold the text put in by UpdateDataNumber.
					object data = listFlexGridEx.GetData(rowIndex, colIndex);

					// Empty header cells get Definition.SpaceChar instead of null.
					if (rowIndex == 0 && data == null)
						data = Definition.SpaceChar;

					values[rowIndex, colIndex] = data;
				}
			}
			return values;
		}

		/// <summary>
		/// エクスポートデータを文字列として作成します。
		/// </summary>
		/// <returns>エクスポートデータ</returns>
		private string[,] CreateExportText()
		{
			// Unlike CreateExportData, this reads the displayed text, so dates come out in the
			// grid's column format. The null top-left cell becomes an empty field when joined.
			string[,] values = new string[listFlexGridEx.Rows.Count, listFlexGridEx.Cols.Count];

			for (int colIndex = 0; colIndex < listFlexGridEx.Cols.Count; colIndex++)
			{
				for (int rowIndex = 0; rowIndex < listFlexGridEx.Rows.Count; rowIndex++)
				{
					if (colIndex == 0 && rowIndex == 0)
					{
						continue;
					}
					values[rowIndex, colIndex] = listFlexGridEx.GetDataDisplay(rowIndex, colIndex);
				}
			}
			return values;
		}

		/// <summary>
		/// 　一覧表データをExcel形式に書き出します。
		/// </summary>
		/// <param name="filePath">出力ファイルのパス</param>
		private void ExportExcel(string filePath)
		{
			// The factory result is checked for null; with no spreadsheet engine available, the
			// export fails with the ExcelNotFound resource message.
			using (IExcelFile excel = ExcelFileFactory.Create())
			{
				if (excel == null)
				{
					throw new InvalidOperationException(Resources.Report_Exception_ExcelNotFound);
				}

				AnalyzeFileConfig analyzeFileConfig = _zipAnalyzeInfo.AnalyzeFileConfig;
				TrendConfig trendConfig = _zipAnalyzeInfo.TrendConfig;

				// A new workbook is created and only its first worksheet is written.
				excel.CreateNew();
				using (IExcelWorksheet worksheet = excel.GetWorkSheet(0))
				{
					object[,] datas = CreateExportData();
					// Writes the whole array as one block starting at the top-left cell, using
					// 1-based sheet coordinates.
					worksheet.SetValue(1, 1, datas);
					// Holds the length of dimension 0, which is the grid row count including the
					// header row; for example, 1 header plus 100 data rows gives 101.
					int columnCount = datas.GetUpperBound(0) - datas.GetLowerBound(0) + 1;
					// Applies the current culture's long time pattern as the number format of the
					// first column, so the exported DateTime values show as times.
					worksheet.SetNumberFormatLocal(1, "A", columnCount, 1, System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.LongTimePattern);
					using (IExcelChart chart = worksheet.AddChart(20, 100, 300, 250))
					{
						chart.Type = XlChartTypeWrap.xlLine;
						// タイトル
						chart.HasTitle = !string.IsNullOrEmpty(analyzeFileConfig.FileName);
						if (chart.HasTitle)
						{
							using (IExcelTitle title = chart.GetTitle())
							{
								if (title != null)
									title.Text = analyzeFileConfig.FileName;
							}
						}

						// グラフ表示エリア
						chart.PlotArea.BackColor = trendConfig.Area.BackColor;
						{
							// 系列
							int startRowIndex = 2;
							// The last data row on the sheet equals the array row count; for
							// example, 101 array rows give data in sheet rows 2 to 101.
							int endRowIndex = startRowIndex + columnCount - 1 - 1;
							// Going by how the series ranges are built, the first two arguments
							// pick the column and the last two pick the rows; the X values come
							// from column 1, the date-time column.
							CellRange xValues = new CellRange(1, 1, startRowIndex, endRowIndex);
							// Series are paired with sheet columns only by position: the first
							// trend series record reads column 2, the second column 3, and so on.
							// Names are not matched against the grid captions.
							int columnNo = 1;
							foreach (TrendSeriesConfigRecord serieConfigRecord in trendConfig.Series.Records)
							{
								using (IExcelSeries series = chart.AddSeries())
								{
									CellRange yValues = new CellRange(1 + columnNo, 1 + columnNo, startRowIndex, endRowIndex);
									series.SetValues(worksheet, yValues);
									series.SetXValues(worksheet, xValues);
									series.Name = serieConfigRecord.DataName;
									// An AxisScaleIndex of 1 puts the series on the secondary
									// axis, and every other value puts it on the primary axis.
									series.AxisGroup = serieConfigRecord.AxisScaleIndex == 1 ? XlAxisGroupWrap.xlSecondary : XlAxisGroupWrap.xlPrimary;
									series.LineStyle = MsoLineStyleWrap.msoLineSingle;
									series.LineDashStyle = ExportUtil.ToExcelDashStyle(serieConfigRecord.LineStyle);
									series.LineForeColor = serieConfigRecord.LineColor;
									series.LineWeight = (float)serieConfigRecord.LineWidth.GetValue();
									series.MarkerSize = serieConfigRecord.DotSize.GetValue();
									series.MarkerWeight = 3;
									series.MarkerForeColor = serieConfigRecord.DotColor;
									// Outline-only and None marker styles get no fill; the four
									// solid styles are filled with the dot colour.
									if (ExportUtil.IsTransparent(serieConfigRecord.DotStyle))
									{
										series.MarkerBackColorIndex = XlColorIndexWrap.xlColorIndexNone;
									}
									else
									{
										series.MarkerBackColor = serieConfigRecord.DotColor;
									}
									series.MarkerStyle = ExportUtil.ToExcelMarkerStyle(serieConfigRecord.DotStyle);
								}
								columnNo++;
							}

							// 軸
							var axises = new[]
							{
								new { AxisType = XlAxisTypeWrap.xlValue, AxisGroup = XlAxisGroupWrap.xlPrimary, AxisConfig = trendConfig.Axis.Axis1 },
								new { AxisType = XlAxisTypeWrap.xlValue, AxisGroup = XlAxisGroupWrap.xlSecondary, AxisConfig = trendConfig.Axis.Axis2 }
							};
							foreach (var axisItem in axises)
							{
								// An axis is styled only when the chart reports that it exists, so
								// the secondary axis settings have no effect unless some series
								// was placed on it.
								if (chart.GetHasAxis(axisItem.AxisType, axisItem.AxisGroup))
								{
									using (IExcelAxis axis = chart.GetAxis(axisItem.AxisType, axisItem.AxisGroup))
									{
										TrendAxisScaleRecord config = axisItem.AxisConfig;
										axis.ScaleType = config.IsLogarithmic ? XlScaleTypeWrap.xlScaleLogarithmic : XlScaleTypeWrap.xlScaleLinear;
										axis.MinimumScale = (double)config.Minimum;
										axis.MaximumScale = (double)config.Maximum;
										ExportUtil.SetFont(axis.Font, config.Font, config.ForeColor);
										axis.LineColor = config.AxisColor;
										axis.MajorRuluColor = trendConfig.Area.RuleColor;
										axis.MinorRuluColor = trendConfig.Area.RuleColor;
									}
								}
							}

							// 時刻軸
							chart.SetElement(MsoChartElementTypeWrap.msoElementPrimaryCategoryAxisShow);
							using (IExcelAxis axis = chart.GetAxis(XlAxisTypeWrap.xlCategory, XlAxisGroupWrap.xlPrimary))
							{
								ExportUtil.SetFont(axis.Font, trendConfig.Area.Font, trendConfig.Area.AxisTimeForeColor);
								axis.LineColor = trendConfig.Area.RuleColor;
								axis.MajorRuluColor = trendConfig.Area.RuleColor;
								axis.MinorRuluColor = trendConfig.Area.RuleColor;
							}


							// 凡例
							chart.HasLegend = trendConfig.Legend.Direction != ViewPositionType.Delete;
							if (chart.HasLegend)
							{
								using (IExcelLegend legend = chart.GetLegend())
								{
									if (legend != null)
									{
										TrendLegendConfig config = trendConfig.Legend;
										legend.Position = ExportUtil.ToExcelPosition(config.Direction);
										ExportUtil.SetFont(legend.Font, config.Font, config.ForeColor);
									}
								}
							}
						}
					}
				}

				// Only the exact lower-case ".xls" extension selects the legacy format; any other
				// extension, including ".XLS", is saved as an Open XML workbook.
				string ext = Path.GetExtension(filePath);
				if (ext == ".xls")
				{
					excel.Save(filePath, XlFileFormatWrapper.xlExcel8);
				}
				else
				{
					excel.Save(filePath, XlFileFormatWrapper.xlOpenXMLWorkbook);
				}
			}
		}

		/// <summary>
		/// Converts the app's font, marker, line and legend settings into the chart wrapper values
		/// used by ExportExcel.
		/// </summary>
		private static class ExportUtil
		{
			/// <summary>
			/// Copies name, size, style flags and the given colour onto the chart font; underline
			/// maps to single or none.
			/// </summary>
			public static void SetFont(IExcelFont xlFont, System.Drawing.Font font, Color color)
			{
				xlFont.Name = font.Name;
				xlFont.Size = (double)font.Size;
				xlFont.Color = color;
				xlFont.Bold = font.Bold;
				xlFont.Italic = font.Italic;
				xlFont.Strikethrough = font.Strikeout;
				xlFont.Underline = font.Underline ? XlUnderlineStyleWrap.xlUnderlineStyleSingle : XlUnderlineStyleWrap.xlUnderlineStyleNone;
			}

			/// <summary>
			/// The blank and solid variants of a shape map to the same marker shape; whether the
			/// marker is filled is decided separately by IsTransparent.
			/// </summary>
			public static XlMarkerStyleWrap ToExcelMarkerStyle(MarkerStyle style)
			{
				switch (style)
				{
					case MarkerStyle.SquareBlank:
					case MarkerStyle.SquareSolid:
						return XlMarkerStyleWrap.xlMarkerStyleSquare;
					case MarkerStyle.RhoBlank:
					case MarkerStyle.RhoSolid:
						return XlMarkerStyleWrap.xlMarkerStyleDiamond;
					case MarkerStyle.TriangleBlank:
					case MarkerStyle.TriangleSolid:
						return XlMarkerStyleWrap.xlMarkerStyleTriangle;
					case MarkerStyle.XLine:
						return XlMarkerStyleWrap.xlMarkerStyleX;
					case MarkerStyle.Star:
						return XlMarkerStyleWrap.xlMarkerStyleStar;
					case MarkerStyle.CircleBlank:
					case MarkerStyle.CircleSolid:
						return XlMarkerStyleWrap.xlMarkerStyleCircle;
					case MarkerStyle.CrossLine:
						return XlMarkerStyleWrap.xlMarkerStylePlus;
					// None and any unlisted style give no marker.
					case MarkerStyle.None:
					default:
						return XlMarkerStyleWrap.xlMarkerStyleNone;
				}
			}

			/// <summary>
			/// Unlisted line styles fall back to a solid line.
			/// </summary>
			public static MsoLineDashStyleWrap ToExcelDashStyle(SeriesStyle style)
			{
				switch (style)
				{
					case SeriesStyle.Solid:
						return MsoLineDashStyleWrap.msoLineSolid;
					case SeriesStyle.RoundDot:
						return MsoLineDashStyleWrap.msoLineRoundDot;
					case SeriesStyle.Dash:
						return MsoLineDashStyleWrap.msoLineDash;
					// SingleDash maps to dash-dot and MultipleDash to dash-dot-dot.
					case SeriesStyle.SingleDash:
						return MsoLineDashStyleWrap.msoLineDashDot;
					case SeriesStyle.MultipleDash:
						return MsoLineDashStyleWrap.msoLineDashDotDot;
					default:
						return MsoLineDashStyleWrap.msoLineSolid;
				}
			}

			/// <summary>
			/// True means the marker is left unfilled. Only the four solid shape variants return
			/// false, and any unlisted style counts as unfilled.
			/// </summary>
			public static bool IsTransparent(MarkerStyle style)
			{
				switch (style)
				{
					case MarkerStyle.None:
					case MarkerStyle.SquareBlank:
					case MarkerStyle.RhoBlank:
					case MarkerStyle.TriangleBlank:
					case MarkerStyle.XLine:
					case MarkerStyle.Star:
					case MarkerStyle.CircleBlank:
					case MarkerStyle.CrossLine:
						return true;
					case MarkerStyle.SquareSolid:
					case MarkerStyle.RhoSolid:
					case MarkerStyle.TriangleSolid:
					case MarkerStyle.CircleSolid:
						return false;
					default:
						return true;
				}
			}

			/// <summary>
			/// Unlisted positions map to a custom legend position; ExportExcel calls this only when
			/// the direction is not Delete.
			/// </summary>
			public static XlLegendPositionWrap ToExcelPosition(ViewPositionType position)
			{
				switch (position)
				{
					case ViewPositionType.Left:
						return XlLegendPositionWrap.xlLegendPositionLeft;
					case ViewPositionType.Bottom:
						return XlLegendPositionWrap.xlLegendPositionBottom;
					case ViewPositionType.Right:
						return XlLegendPositionWrap.xlLegendPositionRight;
					case ViewPositionType.Top:
						return XlLegendPositionWrap.xlLegendPositionTop;
					default:
						return XlLegendPositionWrap.xlLegendPositionCustom;
				}
			}
		}

		/// <summary>
		/// 一覧表データをCSV形式で出力します。
		/// </summary>
		/// <param name="filePath">出力ファイルのパス</param>
		private void ExportCsv(string filePath)
		{
			// Comma-separated variant of the shared text export.
			ExportSeparatorTextFile(filePath, ",");
		}

		/// <summary>
		/// 一覧表データをTSV形式で出力します。
		/// </summary>
		/// <param name="filePath">出力ファイルのパス</param>
		private void ExportTsv(string filePath)
		{
			// Tab-separated variant of the shared text export.
			ExportSeparatorTextFile(filePath, "\t");
		}

		/// <summary>
		/// 一覧表データを区切り文字形式で出力します。
		/// </summary>
		/// <param name="filePath">出力ファイルのパス</param>
		/// <param name="separator">区切り文字</param>
		private void ExportSeparatorTextFile(string filePath, string separator)
		{
			// 文字列に変換
			string[,] values = CreateExportText();
			// The counts come from the array bounds, so every grid row, header included, becomes
			// one line.
			int rowCount = values.GetUpperBound(0) - values.GetLowerBound(0) + 1;
			int colCount = values.GetUpperBound(1) - values.GetLowerBound(1) + 1;

			// 出力
			using (FileStream fs = new FileStream(filePath, FileMode.Create, FileAccess.Write))
			using (StreamWriter sw = new StreamWriter(fs, Encoding.UTF8))
			{
				for (int rowIndex = 0; rowIndex < rowCount; rowIndex++)
				{
					string[] rowData = new string[colCount];
					for (int columnIndex = 0; columnIndex < colCount; columnIndex++)
					{
						rowData[columnIndex] = values[rowIndex, columnIndex];
					}
					// Each grid row becomes one line. Cell text is placed between separators as it
					// is, and the null top-left cell becomes an empty first field.
					sw.WriteLine(string.Join(separator, rowData));
				}
			}
		}
		
		#endregion

		//-------------------------------------------------------------------------------------
		#region イベントハンドラ
		/// <summary>
		/// 一覧をダブルクリックしたときに発生するイベントハンドラです。
		/// </summary>
		/// <param name="sender">イベント発生送</param>
		/// <param name="e">イベント引数</param>
		private void ListFlexGridEx_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			// Reacts only to a left-button double-click that lands on a cell, not on blank space
			// or a header.
			if (e.Button == MouseButtons.Left && listFlexGridEx.ValidateContaintsLocation(HitTestTypeEnum.Cell))
			{
				int row = listFlexGridEx.RowSel;
				if (listFlexGridEx.IsCellValid(row, DateTimeColumn))
				{
					// 選択した行を中心へスクロール
					string timeText = listFlexGridEx.GetDataDisplay(row, DateTimeColumn);
					if (DateTime.TryParseExact(timeText, Definition.DateTimeCustomFormat, null, DateTimeStyles.AssumeLocal, out DateTime time))
					{
						// Only a TrendViewForm owner is scrolled. The clicked row is then
						// highlighted with the cursor style after all row styles are reset.
						if (Owner is TrendViewForm trendViewForm)
						{
							trendViewForm.ScrollToCenter(time);
							ClearTimePosition();
							listFlexGridEx.Rows[listFlexGridEx.Row].Style = _cursorViewStateStyle;
						}
					}
				}
			}
		}

		/// <summary>
		/// 表示設定ボタンを押したときに発生するイベントハンドラです。
		/// </summary>
		/// <param name="sender">イベント発生元</param>
		/// <param name="e">イベント引数</param>
		private void ConfigToolButton_Click(object sender, EventArgs e)
		{
			// The dialog receives the shared ListViewConfig object itself, and after OK the
			// settings are read back from that same object.
			using (ListViewConfigDialog f = new ListViewConfigDialog(_zipAnalyzeInfo.ListViewConfig))
			{
				DialogResult result = f.ShowDialog();
				if (result == DialogResult.OK)
				{
					Cursor = Cursors.WaitCursor;
					UpdateViewConfig(_zipAnalyzeInfo.ListViewConfig);
					// The rebuild also applies a changed interval setting, because
					// UpdateDataNumber reads it while filling.
					UpdateDisplay();

					// カーソル表示スタイル更新
					if (listFlexGridEx.Styles.Contains(CursorViewStateStyleName))
					{
						listFlexGridEx.Styles.Remove(CursorViewStateStyleName);
					}
					_cursorViewStateStyle = listFlexGridEx.Styles.Add(CursorViewStateStyleName, listFlexGridEx.Styles.Normal);
					_cursorViewStateStyle.BackColor = Color.LightCyan;

					Cursor = Cursors.Default;
				}
			}
		}

		/// <summary>
		/// 出力ボタンをクリックしたときに発生するイベントハンドラです。
		/// </summary>
		/// <param name="sender">イベント発生元</param>
		/// <param name="e">イベント引数</param>
		private void ExportToolButton_Click(object sender, EventArgs e)
		{
			using (SaveFileDialog saveDialog = new SaveFileDialog())
			{
				// Suggests the first archive file's name without its extension as the default name
				// when the archive lists any files.
				if (_zipAnalyzeInfo != null && 0 < _zipAnalyzeInfo.Files.Count)
				{
					saveDialog.FileName = Path.GetFileNameWithoutExtension(_zipAnalyzeInfo.Files[0].Name);
				}
				saveDialog.Filter = Resources.ListViewDialog_ExportFilter;
				saveDialog.AutoUpgradeEnabled = true;
				saveDialog.AddExtension = true;
				saveDialog.RestoreDirectory = true;
				DialogResult result = saveDialog.ShowDialog();
				if (result == DialogResult.OK)
				{
					// FilterIndex is 1-based and decides the format in ExportFile_DoWork.
					ExportFile(saveDialog.FilterIndex, saveDialog.FileName);
				}
			}
		}

		/// <summary>
		/// 出力を行います。
		/// </summary>
		/// <param name="index">フィルタインデックス</param>
		/// <param name="fileName">ファイル名</param>
		private void ExportFile(int index, string fileName)
		{
			// Stored in fields because the work handler only receives the worker and its event
			// arguments.
			_exportIndex = index;
			_exportFileName = fileName;

			using (ProgressBarForm processForm = new ProgressBarForm(ExportFile_DoWork))
			{
				processForm.ProgressFormTitle = Resources.ListViewDialog_Export;
				processForm.ProgressStatusLabel = "Exporting...";
				processForm.CancelButtonVisible = true;

				// Cancel, Abort and OK each get their own message; on Abort, the error kept by the
				// progress form is logged and its text is shown.
				DialogResult result = processForm.ShowDialog(this);
				if (result == DialogResult.Cancel)
				{
					MessageBox.Show(this, Resources.ListViewDialog_CancelExportMessage, AppConfigUtil.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
				else if (result == DialogResult.Abort)
				{
					Exception ex = processForm.Error;
					TraceLog.TraceError(ex);
					MessageBox.Show(this, ex.Message, AppConfigUtil.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				else if (result == DialogResult.OK)
				{
					MessageBox.Show(this, Resources.ListViewDialog_SuccessExportMessage, AppConfigUtil.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
			}
			// Cleared after the progress dialog closes, whatever the result.
			_exportIndex = 0;
			_exportFileName = string.Empty;
		}

		/// <summary>
		/// ファイル出力処理を行います。
		/// </summary>
		/// <param name="sender">イベント送信元</param>
		/// <param name="e">イベント引数</param>
		private void ExportFile_DoWork(object sender, DoWorkEventArgs e)
		{
			// The worker thread gets the app culture, so number and date text and any resource
			// messages raised during the export follow the app setting.
			Thread.CurrentThread.CurrentCulture = new CultureInfo(AppConfigUtil.Culture);
			Thread.CurrentThread.CurrentUICulture = new CultureInfo(AppConfigUtil.Culture);

			BackgroundWorker worker = sender as BackgroundWorker;
			// The export runs only when the sender is a BackgroundWorker; otherwise the handler
			// does nothing.
			if (worker != null)
			{
				try
				{
					// Index 1 writes CSV, 2 writes TSV, and 3 or any other value writes a
					// workbook.
					if (_exportIndex == 1)
					{
						ExportCsv(_exportFileName);
					}
					else if (_exportIndex == 2)
					{
						ExportTsv(_exportFileName);
					}
					else if (_exportIndex == 3)
					{
						ExportExcel(_exportFileName);
					}
					else
					{
						ExportExcel(_exportFileName);
					}
				}
				catch (Exception ex)
				{
					throw ex;
				}
			}
		}

		/// <summary>
		/// 検索ボタンをクリックしたときに発生するイベントハンドラです。
		/// </summary>
		/// <param name="sender">イベント発生元</param>
		/// <param name="e">イベント引数</param>
		private void ExtractionToolButton_Click(object sender, EventArgs e)
		{
			// A new modeless dialog is created on each click. Disabling the button until that
			// dialog closes keeps one extraction dialog open at a time.
			ExtractionDialog extractionDialog = new ExtractionDialog(_zipAnalyzeInfo.MemoryFileData);
			extractionDialog.FormClosed += (senderObject, eventArgs) => extractionToolButton.Enabled = true;
			extractionDialog.ExtractionClick += ExtractionDialog_ExtractionClick;
			// Closing this list window also closes the extraction dialog.
			FormClosing += (senderObject, eventArgs) => extractionDialog.Close();

			extractionToolButton.Enabled = false;
			extractionDialog.Show(this);
		}

		/// <summary>
		/// 実行ボタンをクリックしたときに発生するイベントハンドラです。
		/// </summary>
		/// <param name="sender">イベント発生元</param>
		/// <param name="e">>イベント引数</param>
		private void ExtractionDialog_ExtractionClick(object sender, EventArgs e)
		{
			Cursor = Cursors.WaitCursor;
			ExtractionDialog extractionDialog = sender as ExtractionDialog;
			TrendViewForm parentForm = Owner as TrendViewForm;
			// Nothing changes unless the event comes from an ExtractionDialog and this window is
			// owned by a TrendViewForm, whose cursor and view times the area filters read.
			if (extractionDialog != null && parentForm != null)
			{
				ExtractionArea(extractionDialog, parentForm);
				// The display is rebuilt from the newly extracted sets and the stored data kind.
				UpdateViewConfig(_zipAnalyzeInfo.ListViewConfig);
				UpdateDisplay();
			}
			Cursor = Cursors.Default;
		}   
		#endregion
		
		//-------------------------------------------------------------------------------------
		#region 解析関連処理

		/// <summary>
		/// エリア抽出を行います。
		/// </summary>
		/// <param name="extractionDialog">解析実行ダイアログ</param>
		/// <param name="parentForm">トレンド画面を表示しているフォーム</param>
		private void ExtractionArea(ExtractionDialog extractionDialog, TrendViewForm parentForm)
		{
			// Every branch starts again from the full archive data, so successive extractions
			// replace each other instead of narrowing the previous result.
			switch (extractionDialog.ExtractionParameter.ExtractionAreaType)
			{
				case ExtractionAreaType.All:
					_currentRecords = _zipAnalyzeInfo.MemoryFileData.Records;
					_currentMessageInfos = _zipAnalyzeInfo.TrendAttachedInfo.MessageList;
					_currentMarkerTextInfos = _zipAnalyzeInfo.TrendAttachedInfo.MarkerTextList;
					break;

				case ExtractionAreaType.ABCursor:
					// Keeps items between cursor A and cursor B, both ends included; if either
					// cursor time is null, or A is later than B, nothing passes. The queries are
					// deferred and are evaluated when ExtractionDetail turns them into lists.
					_currentRecords = _zipAnalyzeInfo.MemoryFileData.Records.Where(
						item => (parentForm.CursorATime != null && parentForm.CursorBTime != null 
							&& item.Time >= parentForm.CursorATime && item.Time <= parentForm.CursorBTime));

					_currentMessageInfos = _zipAnalyzeInfo.TrendAttachedInfo.MessageList.Where(
						item => (parentForm.CursorATime != null && parentForm.CursorBTime != null
							&& item.Time >= parentForm.CursorATime && item.Time <= parentForm.CursorBTime));

					_currentMarkerTextInfos = _zipAnalyzeInfo.TrendAttachedInfo.MarkerTextList.Where(
						item => (parentForm.CursorATime != null && parentForm.CursorBTime != null
							&& item.Time >= parentForm.CursorATime && item.Time <= parentForm.CursorBTime));
					break;

				case ExtractionAreaType.CurrentView:
					// Same inclusive filter, using the start and end times of the range currently
					// shown in the trend view.
					_currentRecords = _zipAnalyzeInfo.MemoryFileData.Records.Where(
						item => (parentForm.ViewStartTime != null && parentForm.ViewEndTime != null
							&& item.Time >= parentForm.ViewStartTime && item.Time <= parentForm.ViewEndTime));

					_currentMessageInfos = _zipAnalyzeInfo.TrendAttachedInfo.MessageList.Where(
						item => (parentForm.ViewStartTime != null && parentForm.ViewEndTime != null
							&& item.Time >= parentForm.ViewStartTime && item.Time <= parentForm.ViewEndTime));

					_currentMarkerTextInfos = _zipAnalyzeInfo.TrendAttachedInfo.MarkerTextList.Where(
						item => (parentForm.ViewStartTime != null && parentForm.ViewEndTime != null
							&& item.Time >= parentForm.ViewStartTime && item.Time <= parentForm.ViewEndTime));
					break;

				case ExtractionAreaType.Designate:
					// Uses the start and end times entered in the extraction dialog, both
					// inclusive.
					_currentRecords = _zipAnalyzeInfo.MemoryFileData.Records.Where(
						item => (item.Time >= extractionDialog.ExtractionParameter.StartTime
							&& item.Time <= extractionDialog.ExtractionParameter.EndTime));

					_currentMessageInfos = _zipAnalyzeInfo.TrendAttachedInfo.MessageList.Where(
						item => (item.Time >= extractionDialog.ExtractionParameter.StartTime
							&& item.Time <= extractionDialog.ExtractionParameter.EndTime));

					_currentMarkerTextInfos = _zipAnalyzeInfo.TrendAttachedInfo.MarkerTextList.Where(
						item => (item.Time >= extractionDialog.ExtractionParameter.StartTime
							&& item.Time <= extractionDialog.ExtractionParameter.EndTime));
					break;

				default:
					throw new Exception();
			}
			// The detail filter always runs after the area filter and works on its result.
			ExtractionDetail(extractionDialog, parentForm);
		}

		/// <summary>
		/// 詳細なエクストラクション処理を行います。
		/// </summary>
		/// <param name="parentForm">トレンド画面を表示しているフォーム</param>
		private void ExtractionDetail(ExtractionDialog extractionDialog, TrendViewForm parentForm)
		{

			// 詳細抽出
			switch (extractionDialog.ExtractionParameter.DataKind)
			{
				// Only the set matching the chosen kind gets the detail condition; the other two
				// keep only the area filter.
				case DataKind.NumberData:
					ExtractionNumberDataDetail(extractionDialog, parentForm);
					break;
				case DataKind.Message:
					ExtractionMessageDataDetail(extractionDialog);
					break;
				case DataKind.MarkerText:
					ExtractionMarkerTextDataDetail(extractionDialog);
					break;
				default:
					throw new Exception();
			}
			// Storing the kind makes UpdateDisplay show the set that was just filtered.
			_extractionDataKind = extractionDialog.ExtractionParameter.DataKind;
			// ToList runs the deferred queries now. Later redraws, such as after a settings
			// change, then no longer depend on the dialog or on the trend form's current cursor
			// and view times.
			_currentRecords = _currentRecords.ToList();
			_currentMessageInfos = _currentMessageInfos.ToList();
			_currentMarkerTextInfos = _currentMarkerTextInfos.ToList();
		}

		/// <summary>
		/// メッセージのみのエクストラクション処理を行います。
		/// </summary>
		/// <param name="extractionDialog">解析実行ダイアログ</param>
		private void ExtractionMessageDataDetail(ExtractionDialog extractionDialog)
		{
			// All keeps every message. Match needs exact, culture-sensitive equality; Contain and
			// NotContain use ordinal substring tests. A null or unlisted compare type throws.
			StringCompareType? stringCompareType = extractionDialog.ExtractionParameter.StringCompareType;
			switch (stringCompareType)
			{
				case StringCompareType.All:
					// 何もしない
					break;
				case StringCompareType.Match:
					_currentMessageInfos = _currentMessageInfos.Where(item =>
						string.Equals(item.Text, extractionDialog.ExtractionParameter.DesignateMessage, StringComparison.CurrentCulture)
					);
					break;
				case StringCompareType.Contain:
					_currentMessageInfos = _currentMessageInfos.Where(item =>
						item.Text.Contains(extractionDialog.ExtractionParameter.DesignateMessage)
					);
					break;
				case StringCompareType.NotContain:
					_currentMessageInfos = _currentMessageInfos.Where(item =>
						!item.Text.Contains(extractionDialog.ExtractionParameter.DesignateMessage)
					);
					break;
				default:
					throw new Exception();
			}
		}

		/// <summary>
		/// マーカー文字列のみのエクストラクション処理を行います。
		/// </summary>
		/// <param name="extractionDialog">解析実行ダイアログ</param>
		private void ExtractionMarkerTextDataDetail(ExtractionDialog extractionDialog)
		{
			// Same rules as for messages, applied to the marker text set.
			StringCompareType? stringCompareType = extractionDialog.ExtractionParameter.StringCompareType;
			switch (stringCompareType)
			{
				case StringCompareType.All:
					// 何もしない
					break;
				case StringCompareType.Match:
					_currentMarkerTextInfos = _currentMarkerTextInfos.Where(item =>
						string.Equals(item.Text, extractionDialog.ExtractionParameter.DesignateMessage, StringComparison.CurrentCulture)
					);
					break;
				case StringCompareType.Contain:
					_currentMarkerTextInfos = _currentMarkerTextInfos.Where(item =>
						item.Text.Contains(extractionDialog.ExtractionParameter.DesignateMessage)
					);
					break;
				case StringCompareType.NotContain:
					_currentMarkerTextInfos = _currentMarkerTextInfos.Where(item =>
						!item.Text.Contains(extractionDialog.ExtractionParameter.DesignateMessage)
					);
					break;
				default:
					throw new Exception();
			}
		}

		/// <summary>
		/// 数値データのみのエクストラクション処理を行います。
		/// </summary>
		/// <param name="extractionDialog">抽出実行ダイアログ</param>
		/// <param name="parentForm">トレンド画面を表示しているフォーム</param>
		private void ExtractionNumberDataDetail(ExtractionDialog extractionDialog, TrendViewForm parentForm)
		{
			// データ名に紐付くレコードを取得
			MemoryRecord firstRecord = _zipAnalyzeInfo.MemoryFileData.Records.FirstOrDefault();
			if (firstRecord != null)
			{
				// The key is built from the number and the name in the memory file header. First
				// throws when no item in the first record matches the chosen data name.
				MemoryData data = firstRecord.Datas.First(r => {
					DataHeaderRecord headerRecord = _zipAnalyzeInfo.MemoryFileData.Header.Data.Records.FirstOrDefault(item => item.Number == r.DataNumber);
					string key = string.Format(Definition.KeyFormat, r.DataNumber, headerRecord.Name);
					return extractionDialog.ExtractionParameter.DataName.Equals(key);
				});
				// Maps the chosen statistic to a record set. Every branch reads _currentRecords,
				// which at this point holds the area-filtered records.
				Func<NumberDataKind, IEnumerable<MemoryRecord>> extractDetails = kind =>
				{
					double max, min;
					switch (kind)
					{
						case NumberDataKind.All:
							return _currentRecords;
						case NumberDataKind.Max:
							// Each record must contain the chosen data number, because First
							// throws otherwise. Only values with valid status take part.
							IEnumerable<MemoryData> maxDatas = _currentRecords
								.Select(r => r.Datas.First(r2 => r2.DataNumber == data.DataNumber))
								.Where(r => r.Status == DataStatus.Valid);

							if (maxDatas.Any())
							{
								max = maxDatas.Max(item => item.Data);

								// Keeps every record whose valid value reaches the maximum, so
								// ties all survive; for example, values 3, 7, 7 keep two records.
								return _currentRecords.Where(r => r.Datas
									.Any(r2 => r2.Status == DataStatus.Valid && r2.DataNumber == data.DataNumber && r2.Data >= max));
							}
							// With no valid value in the area, the result is empty.
							return Enumerable.Empty<MemoryRecord>();
							
						case NumberDataKind.Min:
							IEnumerable<MemoryData> minDatas = _currentRecords
								.Select(r => r.Datas.First(r2 => r2.DataNumber == data.DataNumber))
								.Where(r => r.Status == DataStatus.Valid);

							if (minDatas.Any())
							{
								min = minDatas.Min(item => item.Data);

								// Mirror of the maximum case: every record at the minimum is kept.
								return _currentRecords.Where(r => r.Datas
									.Any(r2 => r2.Status == DataStatus.Valid && r2.DataNumber == data.DataNumber && r2.Data <= min));
							}
							return Enumerable.Empty<MemoryRecord>();
							
						case NumberDataKind.Average:
							IEnumerable<MemoryData> memoryDatas = _currentRecords
								.Select(r => r.Datas.First(r2 => r2.DataNumber == data.DataNumber))
								.Where(r => r.Status == DataStatus.Valid);

							if (memoryDatas.Any())
							{
								// The records are compared against the mean using the dialog's
								// condition; for example, values 2, 4, 9 give a mean of 5, and
								// Large keeps only the record with 9.
								double average = memoryDatas.Average(item => item.Data);
								return ExtractionDesignateConditon(
									extractionDialog.ExtractionParameter.DesignateConditon.Value,
									data.DataNumber,
									average);
							}
							return Enumerable.Empty<MemoryRecord>();

						case NumberDataKind.CenterValue:
							// No emptiness check is needed here: with no valid values,
							// GetCenterValue returns 0 and the condition compares against 0.
							double centerValue = GetCenterValue(_currentRecords, data.DataNumber);
							return ExtractionDesignateConditon(
								extractionDialog.ExtractionParameter.DesignateConditon.Value,
								data.DataNumber,
								centerValue);

						case NumberDataKind.StandardVariation:
							// Likewise, with no valid values the standard deviation is 0 and the
							// condition compares values against 0.
							double standardVariation = GetStandardVariation(_currentRecords, data.DataNumber);
							return ExtractionDesignateConditon(
								extractionDialog.ExtractionParameter.DesignateConditon.Value,
								data.DataNumber,
								standardVariation);

						case NumberDataKind.DesignateValue:
							// Compares against the number typed in the dialog, converted to
							// double.
							return ExtractionDesignateConditon(
								extractionDialog.ExtractionParameter.DesignateConditon.Value,
								data.DataNumber,
								(double)extractionDialog.ExtractionParameter.DesignateValue);

						case NumberDataKind.Alarm:
							// Filters by the alarm flags of the chosen data number instead of by
							// its value.
							return ExtractionAlarmConditon(
								extractionDialog.ExtractionParameter.AlarmCondition.Value,
								data.DataNumber);

						default:
							return Enumerable.Empty<MemoryRecord>();
					}
				};
				// A null statistic kind falls back to the enum's zero value.
				_currentRecords = extractDetails(extractionDialog.ExtractionParameter.NumberDataKind ?? default(NumberDataKind));
			}
			else
			{
				// A recording without records yields an empty numeric set.
				_currentRecords = Enumerable.Empty<MemoryRecord>();
			}
		}

		/// <summary>
		/// 中央値を求めます
		/// </summary>
		private double GetCenterValue(IEnumerable<MemoryRecord> memoryRecords, int number)
		{
			double value = 0;
			// Only values with valid status count, and every record must contain the data number.
			IEnumerable<MemoryData> memoryDatas = memoryRecords.Select(r => r.Datas.First(r2 => r2.DataNumber == number)).Where(r => r.Status == DataStatus.Valid);
			int count = memoryDatas.Count();
			if (count > 0)
			{
				// データを昇順で並び替えて、リストの要素数の半数の小数部を切り上げた数値
				// 偶数であればその2個の平均値、奇数であればその1個のみ
				IOrderedEnumerable<MemoryData> orderBy = memoryDatas.OrderBy(item => item.Data);
				// index is ceil(count / 2) - 1. For count 4, index is 1, and the sorted values 1,
				// 3, 5, 8 give (3 + 5) / 2 = 4; for count 5, index is 2, the middle value.
				int index = (int)Math.Ceiling((double)count / 2) - 1;
				if (count % 2 == 0)
				{
					value = (orderBy.ElementAt(index).Data + orderBy.ElementAt(index + 1).Data) / 2;
				}
				else
				{
					value = orderBy.ElementAt(index).Data;
				}
			}
			else
			{
				// With no valid values, the result is 0.
				value = 0;
			}
			return value;
		}

		/// <summary>
		/// 標準偏差を求めます
		/// </summary>
		private double GetStandardVariation(IEnumerable<MemoryRecord> memoryRecords, int number)
		{
			double value = 0;
			// Only valid values count, as in GetCenterValue.
			IEnumerable<MemoryData> memoryDatas = memoryRecords.Select(r => r.Datas.First(r2 => r2.DataNumber == number)).Where(r => r.Status == DataStatus.Valid);
			int count = memoryDatas.Count();
			if (count > 0)
			{
				double sum = 0;
				double sum2 = 0;
				foreach (MemoryData memoryData in memoryDatas)
				{
					sum += memoryData.Data;
					sum2 += memoryData.Data * memoryData.Data;
				}
				double average = sum / count;
				// Population variance as the mean of squares minus the squared mean. For 2, 4, 4,
				// 4, 5, 5, 7, 9: 232 / 8 - 5 * 5 = 4, so the result is 2.
				double variance = sum2 / count - average * average;
				// Clamping at 0 keeps a tiny negative from rounding from reaching Math.Sqrt.
				value = Math.Sqrt(Math.Max(0.0, variance));
			}
			else
			{
				value = 0;
			}
			return value;
		}

		/// <summary>
		/// 指定された抽出条件及びデータ番号と目標値を使用して、データのみ抽出します。
		/// </summary>
		/// <param name="methodType">抽出条件（等しい、以上、以下）</param>
		/// <param name="dataNumber">データ番号</param>
		/// <param name="targetValue">目標値</param>
		/// <returns>抽出データ</returns>
		private IEnumerable<MemoryRecord> ExtractionDesignateConditon(MethodType methodType, int dataNumber, double targetValue)
		{
			// Only valid values of the given data number are compared. Match uses exact double
			// equality, Large means greater than or equal, and Small means less than or equal; any
			// other condition throws.
			switch (methodType)
			{
				case MethodType.Match:
					return _currentRecords.Where(r => r.Datas.Any(r2 => r2.DataNumber == dataNumber && r2.Status == DataStatus.Valid && r2.Data == targetValue));
				case MethodType.Large:
					return _currentRecords.Where(r => r.Datas.Any(r2 => r2.DataNumber == dataNumber && r2.Status == DataStatus.Valid && r2.Data >= targetValue));
				case MethodType.Small:
					return _currentRecords.Where(r => r.Datas.Any(r2 => r2.DataNumber == dataNumber && r2.Status == DataStatus.Valid && r2.Data <= targetValue));
				default:
					throw new Exception();
			}
		}

		/// <summary>
		/// アラーム抽出処理を行います。
		/// </summary>
		/// <param name="alarmCondition">アラーム抽出条件</param>
		/// <param name="dataNumber">データ番号</param>
		/// <returns>メモリレコードリスト</returns>
		private IEnumerable<MemoryRecord> ExtractionAlarmConditon(AlarmCondition alarmCondition, int dataNumber)
		{
			// Alarm keeps records whose item has any alarm flag. Alarm1 to Alarm4 test one flag
			// each, so a record with several flags matches each of them. Any other condition
			// throws.
			switch (alarmCondition)
			{
				case AlarmCondition.Alarm:
					return _currentRecords.Where(r => r.Datas.Any(r2 => r2.DataNumber == dataNumber && r2.Alarm != MemoryDataAlarm.None));

				case AlarmCondition.Alarm1:
					return _currentRecords.Where(r => r.Datas.Any(r2 => r2.DataNumber == dataNumber && r2.Alarm.HasFlag(MemoryDataAlarm.One)));

				case AlarmCondition.Alarm2:
					return _currentRecords.Where(r => r.Datas.Any(r2 => r2.DataNumber == dataNumber && r2.Alarm.HasFlag(MemoryDataAlarm.Two)));

				case AlarmCondition.Alarm3:
					return _currentRecords.Where(r => r.Datas.Any(r2 => r2.DataNumber == dataNumber && r2.Alarm.HasFlag(MemoryDataAlarm.Three)));

				case AlarmCondition.Alarm4:
					return _currentRecords.Where(r => r.Datas.Any(r2 => r2.DataNumber == dataNumber && r2.Alarm.HasFlag(MemoryDataAlarm.Four)));

				default:
					throw new Exception();
			}
		}
		#endregion

		//-------------------------------------------------------------------------------------
		#region Printメソッド
		/// <summary>
		/// 印刷から実行されるメソッドです。
		/// </summary>
		/// <param name="sender">イベント発生元</param>
		/// <param name="e">イベント引数</param>
		private void PrintToolButton_Click(object sender, EventArgs e)
		{
			using (PrintOperationDialog printOperationDialog = new PrintOperationDialog())
			using (PrintDocument documentItem = new PrintDocument())
			{
				// BeginPrint and EndPrint both reset the page position, so every print job starts
				// again at the top-left of the table.
				documentItem.BeginPrint += DocumentItem_BeginPrint;
				documentItem.PrintPage += DocumentItem_PrintPage;
				documentItem.EndPrint += documentItem_EndPrint;

				printOperationDialog.Document = documentItem;
				// The document is forced to landscape, and the user cannot change the orientation.
				printOperationDialog.SetLandscape(true);
				printOperationDialog.AllowOrientation = false;
				printOperationDialog.ShowDialog();
			}
		}

		/// <summary>
		/// 印刷中に発生するイベントハンドラです。
		/// </summary>
		/// <param name="sender">イベント発生元</param>
		/// <param name="e">イベント引数</param>
		private void DocumentItem_BeginPrint(object sender, PrintEventArgs e)
		{
			InitializePrint();
		}

		/// <summary>
		/// 印刷が終了したときに発生するイベントハンドラです。
		/// </summary>
		/// <param name="sender">イベント発生元</param>
		/// <param name="e">イベント引数</param>
		private void documentItem_EndPrint(object sender, PrintEventArgs e)
		{
			InitializePrint();
		}

		/// <summary>
		/// 印刷の管理情報を初期化します。
		/// </summary>
		private void InitializePrint()
		{
			_printColumnCount = 0;
			_printRow = 0;
			_printCol = 0;
		}

		/// <summary>
		/// ページ印刷イベント発生時に実行されるメソッドです。
		/// </summary>
		/// <param name="sender">イベント発生元</param>
		/// <param name="e">イベント引数</param>
		private void DocumentItem_PrintPage(object sender, PrintPageEventArgs e)
		{
			// The drawing area is moved 50 units up and left while keeping the right and bottom
			// edges. For example, margins (100, 100, 900, 600) become (50, 50, 950, 650), and the
			// right edge stays at 1000 and the bottom at 700.
			Rectangle extentMargin = e.MarginBounds;
			Rectangle margin = new Rectangle(extentMargin.Left - 50, e.MarginBounds.Top - 50, e.MarginBounds.Width + 50, e.MarginBounds.Height + 50);
			// Both flags stay true unless this page runs out of room for rows or columns; together
			// they decide the next page and HasMorePages.
			bool completeDrawRow = true;
			bool completeDrawColumn = true;
			using (Brush brush = new SolidBrush(Color.Black))
			using (Font font = new Font(Definition.DefaultFontFamily, 9F))
			using (Pen pen = new Pen(Color.Black))
			using (StringFormat formatCenter = new StringFormat())
			using (StringFormat formatLeft = new StringFormat())
			using (StringFormat formatItem = new StringFormat())
			{
				// stringFormat ( 文字列描画関連 )
				formatCenter.Alignment = StringAlignment.Center;
				formatCenter.LineAlignment = StringAlignment.Near;
				formatCenter.FormatFlags = StringFormatFlags.NoWrap;
				formatLeft.Alignment = StringAlignment.Near;
				formatLeft.LineAlignment = StringAlignment.Near;
				formatLeft.FormatFlags = StringFormatFlags.NoWrap;

				// Value cells take their horizontal alignment from the current data kind, while
				// dates and headers are centred.
				formatItem.Alignment = _extractionDataKind.GetAlignment();
				formatItem.LineAlignment = StringAlignment.Near;
				formatItem.FormatFlags = StringFormatFlags.NoWrap;

				// 三角座標取得
				List<Point> listPolygon = new List<Point>();
				// These four points draw a small filled diamond before the window title in the
				// top-left corner of each page.
				listPolygon.Add(new Point(margin.Left + 6, margin.Top));
				listPolygon.Add(new Point(margin.Left, margin.Top + 6));
				listPolygon.Add(new Point(margin.Left + 6, margin.Top + 12));
				listPolygon.Add(new Point(margin.Left + 12, margin.Top + 6));

				// 三角描画
				e.Graphics.FillPolygon(Brushes.Black, listPolygon.ToArray());

				// 表示フォーム名描画
				e.Graphics.DrawString(Text, font, brush, margin.Left + 15, margin.Top, formatLeft);

				// テーブルヘッダー位置定義
				int headerY = margin.Top + 25;
				// nextLineRow ends up as the bottom of the table, where the vertical lines stop.
				int nextLineRow = headerY - 5;
				int nextLineCol = margin.Left;
				int rowLineY = headerY;
				int rowEnd = 0;
				int colEnd = 0;

				// 行スタート
				int rowStart = 0;
				int colStart = 0;
				int printRowCount = 0;
				bool completeSkipFixedRow = false;

				// 表下描画最終位置
				for (int row = 0; row < listFlexGridEx.Rows.Count; row++)
				{
					if (row >= listFlexGridEx.Rows.Fixed && !completeSkipFixedRow)
					{
						// 固定行の直後
						completeSkipFixedRow = true;
						// On the first page, row - 1 plus the loop increment reprocesses the first
						// data row; otherwise counting resumes just after _printRow.
						row = _printRow != 0 ? _printRow : row - 1;
						continue;
					}

					// Stops when one more 19-unit row would pass the bottom margin.
					if (nextLineRow + printRowCount + 19 > margin.Bottom)
					{
						// 行の描画完了は閾値を超えるまで繰り返す
						break;
					}
					else
					{
						if (listFlexGridEx.Rows[row].Visible)
						{
							printRowCount += 19;
						}
					}
				}

				// 境界線位置調整
				nextLineRow += printRowCount;

				// 表左線描画
				e.Graphics.DrawLine(pen, nextLineCol - 5, rowLineY - 5, nextLineCol - 5, nextLineRow);

				// テーブルヘッダー描画フラグ
				bool completeDrawHeader = false;
				int headerCount = 0;

				// テーブルヘッダー描画
				for (int col = 0; col < listFlexGridEx.Cols.Count; col++)
				{
					Column itemCol = listFlexGridEx.Cols[col];
					if (!itemCol.Visible)
					{
						continue;
					}

					if (col >= listFlexGridEx.Cols.Fixed && !completeDrawHeader)
					{
						// ヘッダー
						completeDrawHeader = true;
						// colEnd records the index of the first non-fixed column; later code uses
						// it both as a starting column and as a count of leading columns.
						colEnd = col;
						col = _printColumnCount > 0 || _printCol != 0 ? _printCol : col - 1;
						continue;
					}

					// At least one header is always drawn, so a column wider than the page still
					// prints; later columns move to another page starting at colStart.
					if (headerCount > 0 && nextLineCol + itemCol.Width > margin.Right)
					{
						// ヘッダー範囲外
						colStart = col;
						completeDrawColumn = false;
						break;
					}

					// テーブルヘッダー描画
					RectangleF rectangle = new RectangleF(nextLineCol - 5, rowLineY, itemCol.Width, 19);
					e.Graphics.DrawString(itemCol.Caption, font, brush, rectangle, formatCenter);

					nextLineCol += itemCol.Width;
					// After each caption, a vertical line is drawn at the column's right edge,
					// down to the table bottom measured above.
					e.Graphics.DrawLine(pen, nextLineCol - 5, rowLineY - 5, nextLineCol - 5, nextLineRow);
					headerCount++;
				}

				// ヘッダー横全体線描画
				e.Graphics.DrawLine(pen, margin.Left - 5, rowLineY - 5, nextLineCol - 5, rowLineY - 5);

				// 行描画フラグ
				bool completeDrawHeaderRow = false;

				// 印刷中出力行描画
				for (int row = 0; row < listFlexGridEx.Rows.Count; row++)
				{
					if (row >= listFlexGridEx.Rows.Fixed && !completeDrawHeaderRow)
					{
						// 固定行の直後
						completeDrawHeaderRow = true;
						// rowEnd gets the index of the first data row, which equals the number of
						// fixed rows; that row is not drawn in this iteration because the loop
						// jumps ahead.
						rowEnd = row;
						row = _printRow != 0 ? _printRow : row - 1;
					}
					else
					{
						// 終了位置が下線描画位置より低い場合は抜ける
						if (rowLineY + 19 > margin.Bottom)
						{
							// The first row that did not fit becomes rowStart, the place where the
							// next page continues.
							rowStart = row;
							completeDrawRow = false;
							break;
						}

						// 表示データを描画
						if (listFlexGridEx.Rows[row].Visible)
						{
							rowLineY += 19;
							int borderY = rowLineY - 5;
							e.Graphics.DrawLine(pen, margin.Left - 5, borderY, nextLineCol - 5, borderY);
						}
					}
				}

				// 横位置描画開始
				int drawX = margin.Left;

				// Text drawing starts to the right of the leading columns, whose widths are summed
				// whether or not they are visible.
				for (int starCol = 0; starCol < colEnd; starCol++)
				{
					drawX += listFlexGridEx.Cols[starCol].Width;
				}

				// When everything fit, the column and row ends are set to the full counts so the
				// text loops run to the end.
				colStart = completeDrawColumn ? listFlexGridEx.Cols.Count : colStart;
				rowStart = completeDrawRow ? listFlexGridEx.Rows.Count : rowStart;

				// データ描画内容
				for (int col = _printColumnCount > 0 || _printCol != 0 ? _printCol + 1 : _printCol + colEnd; col < colStart; col++)
				{
					Column columnItem = listFlexGridEx.Cols[col];

					if (!columnItem.Visible)
					{
						continue;
					}

					// 縦位置描画
					int drawY = headerY;
					// The first text row sits below the header band of rowEnd rows, each 19 units
					// high.
					for (int drawRowCount = 0; drawRowCount < rowEnd; drawRowCount++)
					{
						drawY += 19;
					}

					// Rows resume after _printRow or start at the first data row, and stop before
					// rowStart.
					for (int row = _printRow != 0 ? _printRow + 1 : _printRow + rowEnd; row < rowStart; row++)
					{
						if (!listFlexGridEx.Rows[row].Visible)
						{
							continue;
						}

						if (row >= listFlexGridEx.Rows.Fixed)
						{
							string dataValue = listFlexGridEx.GetDataDisplay(row, col);
							// Column 0 is centred at full width; other columns use the kind-based
							// alignment and a rectangle 6 units narrower.
							if (col == 0)
							{
								// 日付は中央
								RectangleF rect = new RectangleF(drawX, drawY, listFlexGridEx.Cols[col].Width, 19);
								e.Graphics.DrawString(dataValue, font, brush, rect, formatCenter);
							}
							else
							{
								// その他は左よせ
								RectangleF rect = new RectangleF(drawX, drawY, listFlexGridEx.Cols[col].Width - 6, 19);
								e.Graphics.DrawString(dataValue, font, brush, rect, formatItem);
							}
						}
						drawY += 19;
					}
					drawX += listFlexGridEx.Cols[col].Width;
				}

				// 次ページ描画のために行と列の情報を更新しておく
				_printRow = completeDrawRow || !completeDrawColumn ? _printRow : rowStart - 1;
				// When columns remain, the next page continues just after the last column that
				// fitted; otherwise it starts again at the left.
				_printCol = completeDrawColumn ? 0 : colStart - 1;
				// Counts consecutive sideways pages; a non-zero count tells the next page it is a
				// continuation even when _printCol is 0.
				_printColumnCount = completeDrawColumn ? 0 : _printColumnCount + 1;
			}
			// 次ページの印刷の有無を判定。行あるいは列が残っていた場合はPrintPageイベントが続く
			e.HasMorePages = (!completeDrawRow || !completeDrawColumn);
		}
		#endregion

		/// <summary>
		/// フォームが閉じた時のイベントハンドラ
		/// </summary>
		/// <param name="sender">イベント発生元</param>
		/// <param name="e">イベント引数</param>
		private void ListViewDialog_FormClosed(object sender, FormClosedEventArgs e)
		{
			// カーソルを破棄する
			(Owner as TrendViewForm)?.DeleteListViewCursor();
		}
	}
}
