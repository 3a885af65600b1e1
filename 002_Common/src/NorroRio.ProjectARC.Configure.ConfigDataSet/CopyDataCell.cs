/*
 * Pairs a copied value with its type, as produced by ConfigDataCell.GetCopyCell; the value stays
 * settable while the type is fixed at construction.
 */
using System;

namespace NorroRio.ProjectARC.Configure.ConfigDataSet
{
    /// <summary>
    /// コピーデータに関する情報を扱う型
    /// </summary>
    public class CopyDataCell
    {
        /// <summary>
        /// 値を取得または設定する
        /// </summary>
        public object Value
        {
            get;
            set;
        }

        /// <summary>
        /// 型を取得する。
        /// </summary>
        public Type DataType
        {
            get;
            private set;
        }

        public CopyDataCell(object value, Type dataType)
        {
            this.Value = value;
            this.DataType = dataType;
        }
    }
}
