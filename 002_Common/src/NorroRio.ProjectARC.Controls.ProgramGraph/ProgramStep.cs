namespace NorroRio.ProjectARC.Controls.ProgramGraph
{
    /// <summary>
    /// プログラムの 1 ステップです。前のステップの値から <see cref="Value"/> まで <see cref="Time"/> をかけて変化します。
    /// 値または時間が END (3276.7) のステップでプログラムは終わります。
    /// </summary>
    public class ProgramStep
    {
        /// <summary>
        /// <see cref="ProgramStep"/> の新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="value">ステップの終わりに到達する値</param>
        /// <param name="time">ステップの時間（装置の時間単位）</param>
        public ProgramStep(decimal value, decimal time)
        {
            Value = value;
            Time = time;
        }

        /// <summary>
        /// ステップの終わりに到達する値を取得します。
        /// </summary>
        public decimal Value { get; private set; }

        /// <summary>
        /// ステップの時間を取得します。
        /// </summary>
        public decimal Time { get; private set; }

        /// <summary>
        /// END のステップかどうかを取得します。
        /// </summary>
        internal bool IsEnd
        {
            get { return Value == EndCellObject.EndValue || Time == EndCellObject.EndValue; }
        }
    }
}
