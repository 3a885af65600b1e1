namespace NorroRio.Communication.Properties {
    /// <summary>
    ///   ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラスです。
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources() {
        }

        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("NorroRio.Communication.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///   すべてのリソース検索で使用する CurrentUICulture を上書きします。
        /// </summary>
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   機器の応答のチェックコードが一致しません。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string CommError_ChecksumMismatch {
            get {
                return ResourceManager.GetString("CommError_ChecksumMismatch", resourceCulture);
            }
        }

        /// <summary>
        ///   機器が例外応答を返しました（例外コード {0:X2}）。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string CommError_ExceptionReplyFormat {
            get {
                return ResourceManager.GetString("CommError_ExceptionReplyFormat", resourceCulture);
            }
        }

        /// <summary>
        ///   機器の応答が送信したコマンドと対応しません。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string CommError_InvalidReply {
            get {
                return ResourceManager.GetString("CommError_InvalidReply", resourceCulture);
            }
        }

        /// <summary>
        ///   機器から応答がありません。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string CommError_NoReply {
            get {
                return ResourceManager.GetString("CommError_NoReply", resourceCulture);
            }
        }

        /// <summary>
        ///   通信ポートが開かれていません。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string CommError_NotOpen {
            get {
                return ResourceManager.GetString("CommError_NotOpen", resourceCulture);
            }
        }

        /// <summary>
        ///   {0} に接続できません。{1} に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string CommError_OpenFailedFormat {
            get {
                return ResourceManager.GetString("CommError_OpenFailedFormat", resourceCulture);
            }
        }

        /// <summary>
        ///   ASCII に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string TransmissionMode_ASCII {
            get {
                return ResourceManager.GetString("TransmissionMode_ASCII", resourceCulture);
            }
        }

        /// <summary>
        ///   RTU に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string TransmissionMode_RTU {
            get {
                return ResourceManager.GetString("TransmissionMode_RTU", resourceCulture);
            }
        }

        /// <summary>
        ///   この環境では USB 通信を使用できません。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string USB_NotSupported {
            get {
                return ResourceManager.GetString("USB_NotSupported", resourceCulture);
            }
        }
    }
}
