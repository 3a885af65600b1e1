/*
 * Holds the settings a recording class starts with: the slave ID byte assigned to the device, the
 * communication object used to talk to it, and three time intervals (command, device and
 * recording). Every property has a private setter, so the values are set once in the constructor
 * and cannot change afterwards.
 */
using System;
using NorroRio.Communication;

namespace NorroRio.ProjectARC.Recorder.Recording {
    /// <summary>
    /// 記録実行クラス初期化パラメータクラス
    /// </summary>
    public class InitializeParams {
        /// <summary>
        /// 機器に割り当てられたIDを参照します。
        /// </summary>
        public byte Slave { get; private set; }
        /// <summary>
        /// 記録実行クラスと機器間の通信を担当するクラスを参照します。
        /// </summary>
        public ICommunication CommObject { get; private set; }
        /// <summary>
        /// 通信時間間隔を参照します。
        /// </summary>
        public TimeSpan CommandInterval { get; private set; }
        /// <summary>
        /// 機器間の通信時間間隔を参照します。
        /// </summary>
        public TimeSpan DeviceInterval { get; private set; }
		/// <summary>
		/// 記録時間間隔を参照します。
		/// </summary>
		public TimeSpan RecordingInterval { get; private set; }

        /// <summary>
        /// <see cref="NorroRio.ProjectARC.Recorder.Recording.InitializeParams"/>クラスの新しいインスタンスを生成します。
        /// </summary>
        public InitializeParams(byte slave, ICommunication commObject, TimeSpan commandInterval, TimeSpan deviceInterval, TimeSpan recordingInterval) {
            // Each argument is stored as given, with no checks, so a null communication object or
            // a zero or negative interval is accepted here.
            Slave = slave;
            CommObject = commObject;
            CommandInterval = commandInterval;
            DeviceInterval = deviceInterval;
			RecordingInterval = recordingInterval;
        }
    }
}
