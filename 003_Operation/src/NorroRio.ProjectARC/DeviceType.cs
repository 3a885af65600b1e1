namespace NorroRio.ProjectARC
{
    /// <summary>
    /// 機器の種類を表します。
    /// </summary>
    public enum DeviceType
    {
        /// <summary>調節計。</summary>
        Controller,

        /// <summary>電力調整器。</summary>
        PowerController,

        /// <summary>記録計。</summary>
        Recorder,

        /// <summary>サイリスタ。</summary>
        Thyristor,

        /// <summary>計装機器。</summary>
        Instrumentation,

        /// <summary>入力（未選択）。</summary>
        Input,

        /// <summary>手動選択。</summary>
        Manual,
    }
}
