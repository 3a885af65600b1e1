namespace NorroRio.ProjectARC.Controls.ProgramGraph
{
    /// <summary>
    /// プログラムの終了 (END) を設定できるセルの値です。
    /// 値が <see cref="EndValue"/> (3276.7) のときは END を表します。
    /// </summary>
    public class EndCellObject
    {
        /// <summary>
        /// END を表す値です。
        /// </summary>
        internal const decimal EndValue = 3276.7m;

        /// <summary>
        /// 値を取得または設定します。
        /// </summary>
        public decimal Value { get; set; }

        /// <summary>
        /// END の場合は "END"、それ以外は値の文字列を返します。
        /// </summary>
        /// <returns>表示文字列</returns>
        public override string ToString()
        {
            return Value == EndValue ? "END" : Value.ToString();
        }
    }
}
