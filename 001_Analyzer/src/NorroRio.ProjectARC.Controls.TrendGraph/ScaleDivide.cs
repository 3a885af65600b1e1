/*
 * Maps the division setting between major scale ticks to a division count. None yields 1, Custom
 * yields 5, and any value outside the enum throws InvalidEnumArgumentException.
 */
using System.ComponentModel;

namespace NorroRio.ProjectARC.Controls.TrendGraph
{
    /// <summary>
    /// 目盛りの大目盛り間の分割を表します。
    /// </summary>
    public enum ScaleDivide
    {
        /// <summary>
        /// 分割しない（大目盛りのみ）
        /// </summary>
        None,

        /// <summary>
        /// 大目盛り間を5分割した小目盛りを付ける
        /// </summary>
        Custom,
    }

    /// <summary>
    /// <see cref="ScaleDivide"/>の機能を拡張するメソッドのクラスです。
    /// </summary>
    public static class ScaleDivideExtentions
    {
        /// <summary>
        /// 大目盛り間の分割数を取得します。
        /// </summary>
        public static int GetValue(this ScaleDivide divide)
        {
            switch (divide)
            {
                case ScaleDivide.None:
                    return 1;
                case ScaleDivide.Custom:
                    return 5;
                default:
                    throw new InvalidEnumArgumentException("divide", (int)divide, typeof(ScaleDivide));
            }
        }
    }
}
