/*
 * A setting cell whose change marking also covers a set of other cells. It reuses every base
 * behaviour and only extends IsUpdateByNeed: the cell is reported as changed, and so drawn blue by
 * the inherited GetForeColor, when either its own value differs from the device snapshot or any
 * referenced cell reports a difference.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using NorroRio.Communication;

namespace NorroRio.ProjectARC.Configure.ConfigDataSet
{
    /// <summary>
    /// パラメータ量パレットによって編集を受け付ける項目を追加した
    /// <see cref="ConfigDataCell{T}"/> クラスのそのサブクラスです。
    /// </summary>
    /// <typeparam name="T">設定値の型を指定します。</typeparam>
    public class ParamEditReferencedConfigCell<T> : ConfigDataCell<T>
    {
        /// <summary>
        /// パラメータ量パレットによって編集を受け付ける項目を取得します。
        /// </summary>
        public IEnumerable<IConfigDataCell> ReferencedCells
        {
            // Each read copies the stored sequence into a new array, so callers cannot modify it
            // through a cast, and a lazily built query is re-evaluated at every read. The stored
            // sequence must be non-null, because ToArray throws on null.
            get { return _referencedCells.ToArray(); }
        }

        private readonly IEnumerable<IConfigDataCell> _referencedCells;

        /// <summary>
        /// 左側差異塗装対象判定
        /// </summary>
        public override bool IsUpdateByNeed
        {
            get
            {
                // Checked first so the referenced cells are inspected only when this cell's own
                // value matches its device snapshot.
                if (base.IsUpdateByNeed)
                {
                    return true;
                }
                else
                {
                    // Any stops at the first referenced cell reporting a change, and an empty
                    // sequence yields false. Referenced cells may themselves be of this type, in
                    // which case the check continues through their own references.
                    return this.ReferencedCells.Any(r => r.IsUpdateByNeed);
                }
            }
        }

        /// <summary>
        /// <see cref="ParamEditReferencedConfigCell{T}"/> クラスの新しいインスタンスを初期化します。
        /// 受信データの変換処理には、受け取ったデータをそのまま返す処理が使われます。
        /// </summary>
        /// <param name="refCode">参照NO</param>
        /// <param name="functionCode">ファンクションコード</param>
        /// <param name="createEditor">編集用コントロール</param>
        /// <param name="validate">妥当性判定</param>
        /// <param name="convertBytes">デバイス送信用値変換処理</param>
        /// <param name="convertItem">デバイス受信値変換処理</param>
        /// <param name="referencedCells">パラメータ量パレットによって編集を受け付ける項目の一覧</param>
        public ParamEditReferencedConfigCell(
            int refCode, DeviceFunction[] functionCode, Func<Control> createEditor, Func<T, bool> validate, Func<T, byte[]> convertBytes, Func<byte[], T> convertItem,
            IEnumerable<IConfigDataCell> referencedCells)
            : base(refCode, functionCode, createEditor, validate, convertBytes, convertItem)
        {

            // Stored as given, without a null check or copy.
            _referencedCells = referencedCells;
        }
        /// <summary>
        /// <see cref="ParamEditReferencedConfigCell{T}"/> クラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="refCode">参照NO</param>
        /// <param name="functionCode">ファンクションコード</param>
        /// <param name="createEditor">編集用コントロール</param>
        /// <param name="validate">妥当性判定</param>
        /// <param name="convertBytes">デバイス送信用値変換処理</param>
        /// <param name="convertItem">デバイス受信値変換処理</param>
        /// <param name="convertReceivesToEditer"> デバイスより取得した受信データを編集に使われる受信データに変換処理するデリゲート。</param>
        /// <param name="referencedCells">パラメータ量パレットによって編集を受け付ける項目の一覧</param>
        public ParamEditReferencedConfigCell(
            int refCode, DeviceFunction[] functionCode, Func<Control> createEditor, Func<T, bool> validate, Func<T, byte[]> convertBytes, Func<byte[], T> convertItem,
            Func<byte[], byte[]> convertReceivesToEditer, IEnumerable<IConfigDataCell> referencedCells)
            : base(refCode, functionCode, createEditor, validate, convertBytes, convertItem, convertReceivesToEditer)
        {

            _referencedCells = referencedCells;
        }
    }
}
