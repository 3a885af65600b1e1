using System.Windows.Forms;

namespace NorroRio.ProjectARC.Operation
{
    /// <summary>
    /// 収集方法を表す列挙型です。
    /// </summary>
    public enum AcquisitionCondition
    { 
        /// <summary>
        /// 全て
        /// </summary>
        All,

        /// <summary>
        /// 増分
        /// </summary>
        Increase
    }
}
