using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace NorroRio.ProjectARC.Operation
{
    /// <summary>
    /// 型番を項目ごとに選んで組み立てるウィザードです。
    /// </summary>
    public interface IWizard
    {
        /// <summary>
        /// 項目の選択が変わったときに発生します。
        /// </summary>
        event EventHandler ValueChanged;

        /// <summary>
        /// 項目ごとの編集コントロールを取得します。
        /// </summary>
        IEnumerable<Control> GetEditors();

        /// <summary>
        /// 型番の内容を選んだ状態の、項目ごとの編集コントロールを取得します。
        /// </summary>
        /// <param name="modelCode">型番。</param>
        IEnumerable<Control> GetEditors(string modelCode);

        /// <summary>
        /// 選ばれた項目から型番を組み立てます。
        /// </summary>
        string CreateCode();
    }
}
