using System.Collections.Generic;
using NorroRio.Communication;
using NorroRio.ProjectARC.Recorder.Recording;

namespace NorroRio.ProjectARC.Recorder
{
    /// <summary>
    /// 記録できる機器を表します。
    /// </summary>
    public interface IRecorder : IDevice
    {
        /// <summary>
        /// 記録できるパラメータを取得します。
        /// </summary>
        IEnumerable<ParameterInfo> SupportedParameters { get; }

        /// <summary>
        /// 記録の前に機種を確かめる読込みを作成します。
        /// </summary>
        /// <returns>機種を確かめる読込み。確かめない場合は null。</returns>
        IScanable CreateScanable();
    }
}
