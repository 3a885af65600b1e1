using System;

namespace NorroRio.ProjectARC.Recorder.Recording
{
    /// <summary>
    /// 通信の成否情報通知用のイベントアーギュメント
    /// </summary>
    public class CommunicationEventArgs : EventArgs
    {
        /// <summary>
        /// 対象のデバイス
        /// </summary>
        public IRecorder Device { get; private set; }

        /// <summary>
        /// 成否
        /// </summary>
        public bool Succeed { get; private set; }

        /// <summary>
        /// インスタンスを作成します。
        /// </summary>
        /// <param name="device">接続を行ったデバイス</param>
        /// <param name="succeed">成否</param>
        public CommunicationEventArgs(IRecorder device, bool succeed)
        {
            // No null check, so Device is null if the caller passes null; private setters keep
            // both values fixed after construction.
            this.Device = device;
            this.Succeed = succeed;
        }
    }
}
