/*
 * Declares the contracts the configuration grid works through. A cell converts between a typed
 * value and command bytes, creates its own editor and validates input. A table finds cells by
 * position, by name or by column and row objects. Two enums classify cells and their input
 * controls.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using NorroRio.Communication;
using C1.Win.C1FlexGrid;

namespace NorroRio.ProjectARC.Configure.ConfigDataSet
{
    public enum CellType
    {
        PriorityCell,
        NormalCell,
        SyncCell
    }
    public enum InputType
    {
        /// <summary>
        /// Only TextBox has an explicit value, so the rest follow as 1 to 5.
        /// </summary>
        TextBox = 0,
        NumericBox,
        ComboBox,
        CheckBox,
        RadioButton,
        RefButton
    }

    public interface IConfigDataCell
    {
        int ReferenceCode { get; }
        NorroRio.Communication.DeviceFunction[] FunctionCode { get; }
        IConfigDataTable Table { get; }
        ConfigDataColumn Column { get; set; }
        ConfigDataRow Row { get; set; }
        InputType DataInputType { get; }
        /// <summary>
        /// ParamConcatConfigCell returns true here when the command bytes of either half differ
        /// from that half's before value.
        /// </summary>
        bool IsUpdateByNeed { get; }
        string DisplayFormat { get; set; }
        Type DataType { get; }
        IDictionary DataMap { get; }

        event EventHandler ValueChanged;
        event EventHandler StyleChanged;

        /// <summary>
        /// ParamLowerConfigCell compares this result with GetBeforeValue to decide whether the cell
        /// was edited.
        /// </summary>
        byte[] GetCommandValue();

        void SetCommandValue(byte[] command);


        bool SetValue(object item);
        bool SetFileValue(object item);

        object GetValue();
        object GetDefaultValue();


        Control CreateEditor();

        void InitializeValue();

        CopyDataCell GetCopyCell();

        object GetBeforeValue();

        System.Drawing.Color GetForeColor();
        
        bool Validate();
    }

    public interface IConfigDataTable
    {
        bool IsPatternTable { get; }
        string TableName { get; }
        string DisplayName { get; }

        bool HasReadSyncTable { get; }

        event Action Update;

        ConfigDataColumnCollection Cols { get; }
        ConfigDataRowCollection Rows { get; }

        /// <summary>
        /// The column index comes first, then the row index, which is how ConfigDataColumn.GetCell
        /// and ConfigDataRow.GetCell call it.
        /// </summary>
        IConfigDataCell this[int colIndex, int rowIndex] { get; }
        /// <summary>
        /// ConfigDataColumn.GetCell(ConfigDataRow) and ConfigDataRow.GetCell(ConfigDataColumn) use
        /// this name-based form.
        /// </summary>
        IConfigDataCell this[string colName, string rowName] { get; }
        IConfigDataCell this[ConfigDataColumn col, ConfigDataRow row] { get; }

        IDictionary<int, IEnumerable<IConfigDataCell>> GetPriorityCells();

        IEnumerable<IConfigDataCell> GetSyncCells();
        IEnumerable<IConfigDataTable> GetSyncTables();

        IConfigDataCell FindCell(int refCode);
        IEnumerable<IConfigDataCell> FindAllCell(int refCode);

        void OnUpdate();

        void UpdateReceiveData();

        void ClearReceiveData();

        void InitiallizeTable();
    }
}
