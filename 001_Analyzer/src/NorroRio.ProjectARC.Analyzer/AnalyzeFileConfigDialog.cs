/*
 * Edits an AnalyzeFileConfig in place. The constructor keeps the caller's object and fills a grid
 * with one row per entry of its Datas list. When the dialog closes with OK, the file name and the
 * edited grid cells are written back into those same records, so the caller sees the changes
 * without any return value. Column setup runs before the rows are filled, so the format column
 * already has its data map and the text columns their editors. A blank file name stops the close
 * and shows an error instead.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Windows.Forms;
using NorroRio.ComponentOne.Controls;
using NorroRio.ProjectARC.Analyzer.Properties;

namespace NorroRio.ProjectARC.Analyzer
{
    /// <summary>
    /// ログファイル設定データ編集ダイアログ
    /// </summary>
    public partial class AnalyzeFileConfigDialog : Form
    {
        /// <summary>
        /// Grid column indexes shared by the fill in InitializeDisplay and the read-back in
        /// FormClosing, so both sides always address the same cell layout; FieldsNumberColumn is
        /// shown but never read back.
        /// </summary>
        private const int DataNumberColumn = 0;
        private const int FieldsNumberColumn = 1;
        private const int DataNameColumn = 2;
        private const int UnitColumn = 3;
        private const int FormatColumn = 4;
        private const int Alarm1NameColumn = 5;
        private const int Alarm2NameColumn = 6;
        private const int Alarm3NameColumn = 7;
        private const int Alarm4NameColumn = 8;

        /// <summary>
        /// 編集対象のログファイル設定データ
        /// </summary>
        private AnalyzeFileConfig _analyzeFileConfig;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="analyzeFileConfig"></param>
        public AnalyzeFileConfigDialog(AnalyzeFileConfig analyzeFileConfig)
        {
            InitializeComponent();
            // The reference is kept rather than copied because the closing handler writes edits
            // straight into this object.
            _analyzeFileConfig = analyzeFileConfig;
            // This runs after InitializeComponent because it configures columns of the grid the
            // designer creates.
            Initialize(_analyzeFileConfig);
        }
        #region 初期化
        /// <summary>
        /// 初期化
        /// </summary>
        private void Initialize(AnalyzeFileConfig analyzeFileConfig)
        {
            InitializeLayout();
            InitializeDisplay(analyzeFileConfig);
        }
        /// <summary>
        /// レイアウト初期化
        /// </summary>
        private void InitializeLayout()
        {
            // グリッドの編集オブジェクト設定
            analyzeFileDataListFlexGridEx.Cols[FormatColumn].DataType = typeof(DataFormat);
            // Maps each DataFormat value to its display name, so the cell shows the name while
            // GetData still returns the enum value that the closing handler casts back.
            analyzeFileDataListFlexGridEx.Cols[FormatColumn].DataMap = 
                Enum.GetValues(typeof(DataFormat))
                .Cast<DataFormat>()
                .ToDictionary(r => r, r => r.GetDisplayName());

            // The free-text columns each get their own TextCellEditor built with 30; the number
            // and format columns keep the grid's own editing.
            analyzeFileDataListFlexGridEx.Cols[DataNameColumn].Editor =
                new TextCellEditor(30);
            analyzeFileDataListFlexGridEx.Cols[UnitColumn].Editor =
                new TextCellEditor(30);
            analyzeFileDataListFlexGridEx.Cols[Alarm1NameColumn].Editor =
                new TextCellEditor(30);
            analyzeFileDataListFlexGridEx.Cols[Alarm2NameColumn].Editor =
                new TextCellEditor(30);
            analyzeFileDataListFlexGridEx.Cols[Alarm3NameColumn].Editor =
                new TextCellEditor(30);
            analyzeFileDataListFlexGridEx.Cols[Alarm4NameColumn].Editor =
                new TextCellEditor(30);
        }
        /// <summary>
        /// 表示設定初期化
        /// </summary>
        private void InitializeDisplay(AnalyzeFileConfig analyzeFileConfig)
        {
            analyzeFileNameTextBox.Text = analyzeFileConfig.FileName;

            int rowCounter = 0;
            foreach (DataConfigRecord dataConfig in analyzeFileConfig.Datas)
            {
                // Data rows start below the fixed header rows; with one fixed row, the third
                // record (rowCounter 2) lands on row 3 and is numbered 3.
                int targetRow = 
                    analyzeFileDataListFlexGridEx.Rows.Fixed + rowCounter;
                int targetNumber = rowCounter + 1;

                // Growing Count by one on each pass makes targetRow the newest last row; this
                // assumes the grid starts with only its fixed rows.
                analyzeFileDataListFlexGridEx.Rows.Count++;
                // The value written here is the 1-based list position, not the record's
                // DataNumber, yet FormClosing looks records up by DataNumber, so write-back relies
                // on the two being equal.
                analyzeFileDataListFlexGridEx.SetData(targetRow, DataNumberColumn, targetNumber);
                analyzeFileDataListFlexGridEx.SetData(targetRow, FieldsNumberColumn, dataConfig.FieldsNumber);
                analyzeFileDataListFlexGridEx.SetData(targetRow, DataNameColumn, dataConfig.DataName);
                analyzeFileDataListFlexGridEx.SetData(targetRow, UnitColumn, dataConfig.Unit);
                analyzeFileDataListFlexGridEx.SetData(targetRow, FormatColumn, dataConfig.Format);
                analyzeFileDataListFlexGridEx.SetData(targetRow, Alarm1NameColumn, dataConfig.Alarm1Name);
                analyzeFileDataListFlexGridEx.SetData(targetRow, Alarm2NameColumn, dataConfig.Alarm2Name);
                analyzeFileDataListFlexGridEx.SetData(targetRow, Alarm3NameColumn, dataConfig.Alarm3Name);
                analyzeFileDataListFlexGridEx.SetData(targetRow, Alarm4NameColumn, dataConfig.Alarm4Name);

                rowCounter++;
            }
        }
        #endregion

        #region 確認処理
        /// <summary>
        /// 入力項目構成確認
        /// </summary>
        private void ValidateConfig()
        {
            // Only the file name is checked; a null or empty text throws, and the closing handler
            // catches it.
            if (string.IsNullOrEmpty(analyzeFileNameTextBox.Text))
            {
                throw new InvalidOperationException(Resources.AnalyzeFileConfigDialog_NotSettingFileNameMessage);
            }
        }
        #endregion

        #region 終了処理
        /// <summary>
        /// フォーム終了
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AnalyzeFileConfigDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only an OK close copies grid values back; Cancel or the window's close box leaves
            // the config untouched.
            if (DialogResult == DialogResult.OK)
            {
                // OKの場合
                try
                {
                    // Validation comes first, so a blank name leaves the config unchanged.
                    ValidateConfig();

                    _analyzeFileConfig.FileName = analyzeFileNameTextBox.Text;
                    // Loops over the data rows only, from the first non-fixed row to the last row.
                    for (int targetRow = analyzeFileDataListFlexGridEx.Rows.Fixed;
                        targetRow < analyzeFileDataListFlexGridEx.Rows.Count; targetRow++)
                    {
                        // The cast expects the int that InitializeDisplay put in the number
                        // column.
                        int targetNumber = (int)analyzeFileDataListFlexGridEx.GetData(targetRow, DataNumberColumn);
                        // A row whose number matches no record's DataNumber is skipped without an
                        // error.
                        DataConfigRecord targetRecord = _analyzeFileConfig.Datas.Find(delegate(DataConfigRecord item) { return item.DataNumber == targetNumber; });
                        if (targetRecord != null)
                        {
                            // Text columns are read with GetDataDisplay, the shown string, while
                            // the format below uses GetData so that it yields the enum value
                            // rather than its display name.
                            targetRecord.DataName = analyzeFileDataListFlexGridEx.GetDataDisplay(targetRow, DataNameColumn);
                            targetRecord.Unit = analyzeFileDataListFlexGridEx.GetDataDisplay(targetRow, UnitColumn);
                            targetRecord.Format = (DataFormat)analyzeFileDataListFlexGridEx.GetData(targetRow, FormatColumn);
                            targetRecord.Alarm1Name = analyzeFileDataListFlexGridEx.GetDataDisplay(targetRow, Alarm1NameColumn);
                            targetRecord.Alarm2Name = analyzeFileDataListFlexGridEx.GetDataDisplay(targetRow, Alarm2NameColumn);
                            targetRecord.Alarm3Name = analyzeFileDataListFlexGridEx.GetDataDisplay(targetRow, Alarm3NameColumn);
                            targetRecord.Alarm4Name = analyzeFileDataListFlexGridEx.GetDataDisplay(targetRow, Alarm4NameColumn);
                        }
                    }
                }
                catch (InvalidOperationException ex)
                {
                    // Shows the validation message and cancels the close, so the user can fix the
                    // name and press OK again.
                    MessageBox.Show(this, ex.Message, AppConfigUtil.Title,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    e.Cancel = true;
                }
            }
        }
        #endregion
    }
}
