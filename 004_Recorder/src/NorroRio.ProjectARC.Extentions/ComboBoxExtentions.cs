/*
 * Binds ComboBoxes to Tuple pairs whose Item1 is the value and Item2 is the display text; the
 * other two methods build such pairs and pass them to SetDataSource.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace NorroRio.ProjectARC.Extentions
{
    /// <summary>
    /// <see cref="ComboBox"/>の機能を拡張するメソッドのクラスです。
    /// </summary>
    public static class ComboBoxExtentions
    {
        /// <summary>
        /// 値と表示文字列の組をデータソースに設定します。同じ値の組は最初のものだけを使います。
        /// </summary>
        public static void SetDataSource<T>(this ComboBox comboBox, IEnumerable<Tuple<T, string>> items)
        {
            var values = new HashSet<T>();
            // These names are the Tuple property names, so the Item2 text is shown and the Item1
            // value is returned by SelectedValue.
            comboBox.DisplayMember = "Item2";
            comboBox.ValueMember = "Item1";
            // ToList runs the filter once, and the set's Add returns false for a repeated Item1,
            // so only the first pair for each value is bound.
            comboBox.DataSource = items.Where(item => values.Add(item.Item1)).ToList();
        }

        /// <summary>
        /// 要素と、要素から作った表示文字列をデータソースに設定します。
        /// </summary>
        public static void ApplyDataSource<T>(this ComboBox comboBox, IEnumerable<T> items, Func<T, string> converter)
        {
            // The item itself becomes the value, and the converter supplies the text.
            comboBox.SetDataSource(items.Select(item => Tuple.Create(item, converter(item))));
        }

        /// <summary>
        /// 文字列をそのまま値と表示文字列としてデータソースに設定します。
        /// </summary>
        public static void SetValueDataSource(this ComboBox comboBox, IEnumerable<string> items)
        {
            comboBox.SetDataSource(items.Select(item => Tuple.Create(item, item)));
        }
    }
}
