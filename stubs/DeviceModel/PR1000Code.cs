// Stand-in for the maker's device-model plug-ins (not in the project): the model code of the one stand-in series, PR1000.

namespace NorroRio.ProjectARC.DeviceModel
{
    /// <summary>
    /// PR1000 シリーズの型番「PR1000-{入力点数}{出力}」を組み立て、読み取ります。
    /// 入力点数は 1～3、出力は R（リレー）、V（電圧パルス）、I（電流）です。例: PR1000-3R
    /// </summary>
    internal static class PR1000Code
    {
        /// <summary>
        /// シリーズ名です。
        /// </summary>
        internal const string Series = "PR1000";

        /// <summary>
        /// 入力点数の最大です。
        /// </summary>
        internal const int MaxInputs = 3;

        /// <summary>
        /// 出力の記号です。装置の出力種類の番号の順に並びます。
        /// </summary>
        internal const string Outputs = "RVI";

        /// <summary>
        /// 型番を組み立てます。
        /// </summary>
        /// <param name="inputs">入力点数。</param>
        /// <param name="output">出力の記号。</param>
        internal static string Create(int inputs, char output)
        {
            return string.Format("{0}-{1}{2}", Series, inputs, output);
        }

        /// <summary>
        /// 型番を読み取ります。
        /// </summary>
        /// <param name="modelCode">型番。</param>
        /// <param name="inputs">入力点数。</param>
        /// <param name="output">出力の記号。</param>
        /// <param name="message">読み取れない場合の理由。</param>
        /// <returns>PR1000 シリーズの型番であれば true。</returns>
        internal static bool TryParse(string modelCode, out int inputs, out char output, out string message)
        {
            inputs = 0;
            output = '\0';
            message = string.Empty;
            if (modelCode == null || modelCode.Length != Series.Length + 3 || !modelCode.StartsWith(Series + "-"))
            {
                message = string.Format("型番 {0} は {1} シリーズの型番（{1}-入力点数出力、例: {1}-3R）ではありません。", modelCode, Series);
                return false;
            }

            inputs = modelCode[Series.Length + 1] - '0';
            output = modelCode[Series.Length + 2];
            if (inputs < 1 || MaxInputs < inputs)
            {
                message = string.Format("入力点数は 1～{0} で指定してください。", MaxInputs);
                return false;
            }

            if (Outputs.IndexOf(output) < 0)
            {
                message = "出力は R（リレー）、V（電圧パルス）、I（電流）のいずれかで指定してください。";
                return false;
            }

            return true;
        }
    }
}
