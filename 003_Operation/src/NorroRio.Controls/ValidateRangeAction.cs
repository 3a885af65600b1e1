namespace NorroRio.Controls
{
    /// <summary>
    /// 検証時に入力値が範囲外の場合の動作を表します。
    /// </summary>
    public enum ValidateRangeAction
    {
        /// <summary>
        /// 範囲外の数値を最小値または最大値に丸めます。空欄や数値でない入力は空欄にします。
        /// </summary>
        Clamp,

        /// <summary>
        /// 常に範囲内の数値に補正します。空欄や数値でない入力は 0 に最も近い範囲内の値にします。
        /// </summary>
        Adjust,
    }
}
