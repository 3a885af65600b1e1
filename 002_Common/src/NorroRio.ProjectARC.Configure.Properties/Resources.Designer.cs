namespace NorroRio.ProjectARC.Configure.Properties {
    /// <summary>
    ///   リソースのローカライズなどを行うための、型指定された文字列リソースなどを検索する
    ///   厳密に型指定されたリソース クラスです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager のインスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("NorroRio.ProjectARC.Configure.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   厳密に型指定されたこのリソース クラスを使用して、すべての資源検索に関し、
        ///   現在のスレッドの CurrentUICulture プロパティをオーバーライドします。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   型 {0} にキャストできません。 に似たローカライズされた文字列を検索します。
        /// </summary>
        internal static string ConfigDataCell_InvalidCast {
            get {
                return ResourceManager.GetString("ConfigDataCell_InvalidCast", resourceCulture);
            }
        }
        
        /// <summary>
        ///   キャストできない操作です。 に似たローカライズされた文字列を検索します。
        /// </summary>
        internal static string ConfigDataCell_InvalidOperation {
            get {
                return ResourceManager.GetString("ConfigDataCell_InvalidOperation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   異なるキーを持つ複数のカラムが見つかりました に似たローカライズされた文字列を検索します。
        /// </summary>
        internal static string ConfigDataColumnCollection_ArgumentMultiFound {
            get {
                return ResourceManager.GetString("ConfigDataColumnCollection_ArgumentMultiFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   大項目が見つかりませんでした に似たローカライズされた文字列を検索します。
        /// </summary>
        internal static string ConfigDataColumnCollection_ArgumentNotFound {
            get {
                return ResourceManager.GetString("ConfigDataColumnCollection_ArgumentNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   異なるコードを持つ複数の行が見つかりました に似たローカライズされた文字列を検索します。
        /// </summary>
        internal static string ConfigDataRowCollection_ArgumentMultiFound {
            get {
                return ResourceManager.GetString("ConfigDataRowCollection_ArgumentMultiFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   中項目が見つかりませんでした に似たローカライズされた文字列を検索します。
        /// </summary>
        internal static string ConfigDataRowCollection_ArgumentNotFound {
            get {
                return ResourceManager.GetString("ConfigDataRowCollection_ArgumentNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   コードが一致しません に似たローカライズされた文字列を検索します。
        /// </summary>
        internal static string ConfigDataSet_NotMatchCode {
            get {
                return ResourceManager.GetString("ConfigDataSet_NotMatchCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   対象ロボットと文書の型番・シリーズが異なります に似たローカライズされた文字列を検索します。
        /// </summary>
        internal static string ConfigDataSet_NotMatchSeries {
            get {
                return ResourceManager.GetString("ConfigDataSet_NotMatchSeries", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Copy に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Copy {
            get {
                object obj = ResourceManager.GetObject("Copy", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   CsvOutput に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap CsvOutput {
            get {
                object obj = ResourceManager.GetObject("CsvOutput", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cut に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Cut {
            get {
                object obj = ResourceManager.GetObject("Cut", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   該当する参照No({0})のレコードが見つかりませんでした に似たローカライズされた文字列を検索します。
        /// </summary>
        internal static string ErrorReferenceNoRecord_MessageFormat {
            get {
                return ResourceManager.GetString("ErrorReferenceNoRecord_MessageFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Export に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Export {
            get {
                object obj = ResourceManager.GetObject("Export", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Export1 に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Export1 {
            get {
                object obj = ResourceManager.GetObject("Export1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Folder に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Folder {
            get {
                object obj = ResourceManager.GetObject("Folder", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Help に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Help {
            get {
                object obj = ResourceManager.GetObject("Help", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Import に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Import {
            get {
                object obj = ResourceManager.GetObject("Import", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Import1 に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Import1 {
            get {
                object obj = ResourceManager.GetObject("Import1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Info に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Info {
            get {
                object obj = ResourceManager.GetObject("Info", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   NewFile に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap NewFile {
            get {
                object obj = ResourceManager.GetObject("NewFile", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   参照No {0} の現在値の取得に失敗しました。
        ///
        ///{1} に似たローカライズされた文字列を検索します。
        /// </summary>
        internal static string ParamerterSettingForm_FailedReadingReferenceNoFormat {
            get {
                return ResourceManager.GetString("ParamerterSettingForm_FailedReadingReferenceNoFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   参照No {0} の現在値の書き込みに失敗しました。
        ///
        ///{1} に似たローカライズされた文字列を検索します。
        /// </summary>
        internal static string ParamerterSettingForm_FailedWritingReferenceNoFormat {
            get {
                return ResourceManager.GetString("ParamerterSettingForm_FailedWritingReferenceNoFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   {0} し型 に似たローカライズされた文字列を検索します。
        /// </summary>
        internal static string ParamerterSettingForm_TitleFormat {
            get {
                return ResourceManager.GetString("ParamerterSettingForm_TitleFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   {0} に似たローカライズされた文字列を検索します。
        /// </summary>
        internal static string ParameterSettingFonm_EditorToolTipFormat {
            get {
                return ResourceManager.GetString("ParameterSettingFonm_EditorToolTipFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   読込が正常終了しました。 に似たローカライズされた文字列を検索します。
        /// </summary>
        internal static string ParameterSettingForm_CompletedReading {
            get {
                return ResourceManager.GetString("ParameterSettingForm_CompletedReading", resourceCulture);
            }
        }
        
        /// <summary>
        ///   デバイスへの書込みが正常に終了しました。 に似たローカライズされた文字列を検索します。
        /// </summary>
        internal static string ParameterSettingForm_CompletedWriting {
            get {
                return ResourceManager.GetString("ParameterSettingForm_CompletedWriting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   作成しますか？ に似たローカライズされた文字列を検索します。
        /// </summary>
        internal static string ParameterSettingForm_CreateConfirmationMessage {
            get {
                return ResourceManager.GetString("ParameterSettingForm_CreateConfirmationMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   CSV (コンマ区切り) (*.csv)|*.csv に似たローカライズされた文字列を検索します。
        /// </summary>
        internal static string ParameterSettingForm_CSVFilter {
            get {
                return ResourceManager.GetString("ParameterSettingForm_CSVFilter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   対象ロボットへの出力中に例外が発生しました に似たローカライズされた文字列を検索します。
        /// </summary>
        internal static string ParameterSettingForm_Export {
            get {
                return ResourceManager.GetString("ParameterSettingForm_Export", resourceCulture);
            }
        }
        
        /// <summary>
        ///   参照No {0} の現在値の取得に失敗しました。
        ///
        ///{1} に似たローカライズされた文字列を検索します。
        /// </summary>
        internal static string ParameterSettingForm_FailedReadingFormat {
            get {
                return ResourceManager.GetString("ParameterSettingForm_FailedReadingFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   参照No {0} の現在値の書き込みに失敗しました。
        ///
        ///{1} に似たローカライズされた文字列を検索します。
        /// </summary>
        internal static string ParameterSettingForm_FailedWritingFormat {
            get {
                return ResourceManager.GetString("ParameterSettingForm_FailedWritingFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   CDB (*.cdb)|*.cdb に似たローカライズされた文字列を検索します。
        /// </summary>
        internal static string ParameterSettingForm_FileFilter {
            get {
                return ResourceManager.GetString("ParameterSettingForm_FileFilter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   対象ロボットからの入力中に例外が発生しました に似たローカライズされた文字列を検索します。
        /// </summary>
        internal static string ParameterSettingForm_Import {
            get {
                return ResourceManager.GetString("ParameterSettingForm_Import", resourceCulture);
            }
        }
        
        /// <summary>
        ///   通信の設定が行われていません に似たローカライズされた文字列を検索します。
        /// </summary>
        internal static string ParameterSettingForm_InvalidComm {
            get {
                return ResourceManager.GetString("ParameterSettingForm_InvalidComm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   対象ロボットとデータパラメータ文書の機種に対し非対応のFC（Read）が含まれています に似たローカライズされた文字列を検索します。
        /// </summary>
        internal static string ParameterSettingForm_NotHoldFunctionCodeForReading {
            get {
                return ResourceManager.GetString("ParameterSettingForm_NotHoldFunctionCodeForReading", resourceCulture);
            }
        }
        
        /// <summary>
        ///   対象ロボットとデータパラメータ文書の機種に対し非対応のFC（Write）が含まれています に似たローカライズされた文字列を検索します。
        /// </summary>
        internal static string ParameterSettingForm_NotHoldFunctionCodeForWriting {
            get {
                return ResourceManager.GetString("ParameterSettingForm_NotHoldFunctionCodeForWriting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   接続されている装置のシステムバージョンから、モデルコードを取得できませんでした に似たローカライズされた文字列を検索します。
        /// </summary>
        internal static string ParameterSettingForm_NotReadableModelCodeMessage {
            get {
                return ResourceManager.GetString("ParameterSettingForm_NotReadableModelCodeMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   文書をひとつ選択して下さい。 に似たローカライズされた文字列を検索します。
        /// </summary>
        internal static string ParameterSettingForm_NotSelectedDocumentMessage {
            get {
                return ResourceManager.GetString("ParameterSettingForm_NotSelectedDocumentMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   新しく対象となる装置については、ソフトウェアバージョンが対応していない可能性があります に似たローカライズされた文字列を検索します。
        /// </summary>
        internal static string ParameterSettingForm_NotSupportedDeviceMessage {
            get {
                return ResourceManager.GetString("ParameterSettingForm_NotSupportedDeviceMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ファイルを開くのに失敗しました。
        ///
        ///{0} に似たローカライズされた文字列を検索します。
        /// </summary>
        internal static string ParameterSettingForm_OpenFileFailedFormat {
            get {
                return ResourceManager.GetString("ParameterSettingForm_OpenFileFailedFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   対象ロボットのパラメータ量の出力に成功しました。 に似たローカライズされた文字列を検索します。
        /// </summary>
        internal static string ParameterSettingForm_OutputCsvCompleteMessage {
            get {
                return ResourceManager.GetString("ParameterSettingForm_OutputCsvCompleteMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   デバイスから読み込みますか？ に似たローカライズされた文字列を検索します。
        /// </summary>
        internal static string ParameterSettingForm_ReadDeviceConfirmationMessage {
            get {
                return ResourceManager.GetString("ParameterSettingForm_ReadDeviceConfirmationMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   現在値の取得中です [{0}/{1}] に似たローカライズされた文字列を検索します。
        /// </summary>
        internal static string ParameterSettingForm_ReadingFormat {
            get {
                return ResourceManager.GetString("ParameterSettingForm_ReadingFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   読込対象の項目を選択してください。 に似たローカライズされた文字列を検索します。
        /// </summary>
        internal static string ParameterSettingForm_ReadItemNotSelectMessage {
            get {
                return ResourceManager.GetString("ParameterSettingForm_ReadItemNotSelectMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   反映しています に似たローカライズされた文字列を検索します。
        /// </summary>
        internal static string ParameterSettingForm_Reflecting {
            get {
                return ResourceManager.GetString("ParameterSettingForm_Reflecting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   対象ロボットの機種情報が文書と異なります。異なるパラメータ量は読み込まれません。 に似たローカライズされた文字列を検索します。
        /// </summary>
        internal static string ParameterSettingForm_ReplaceDeviceModelConfirmationMessage {
            get {
                return ResourceManager.GetString("ParameterSettingForm_ReplaceDeviceModelConfirmationMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   値の反映後、ロボットパターンファイルへの保存を実行して下さい に似たローカライズされた文字列を検索します。
        /// </summary>
        internal static string ParameterSettingForm_Run_WriteDeviceConfirmationMessage {
            get {
                return ResourceManager.GetString("ParameterSettingForm_Run_WriteDeviceConfirmationMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ファイルを保存するのに失敗しました。
        ///
        ///{0} に似たローカライズされた文字列を検索します。
        /// </summary>
        internal static string ParameterSettingForm_SaveFileFailedFormat {
            get {
                return ResourceManager.GetString("ParameterSettingForm_SaveFileFailedFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   読込が中断されました。 に似たローカライズされた文字列を検索します。
        /// </summary>
        internal static string ParameterSettingForm_StoppedReading {
            get {
                return ResourceManager.GetString("ParameterSettingForm_StoppedReading", resourceCulture);
            }
        }
        
        /// <summary>
        ///   デバイスへの書込みが中断されました。 に似たローカライズされた文字列を検索します。
        /// </summary>
        internal static string ParameterSettingForm_StoppedWriting {
            get {
                return ResourceManager.GetString("ParameterSettingForm_StoppedWriting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   開いているファイルにこの文書の内容を上書きしますか？ に似たローカライズされた文字列を検索します。
        /// </summary>
        internal static string ParameterSettingForm_UpdateConfirmationMessage {
            get {
                return ResourceManager.GetString("ParameterSettingForm_UpdateConfirmationMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   デバイスへ書き込みますか？ に似たローカライズされた文字列を検索します。
        /// </summary>
        internal static string ParameterSettingForm_WriteDeviceConfirmationMessage {
            get {
                return ResourceManager.GetString("ParameterSettingForm_WriteDeviceConfirmationMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   書込み対象の項目を選択してください。 に似たローカライズされた文字列を検索します。
        /// </summary>
        internal static string ParameterSettingForm_WriteItemNotSelectMessage {
            get {
                return ResourceManager.GetString("ParameterSettingForm_WriteItemNotSelectMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   現在値を書き込み中です [{0}/{1}] に似たローカライズされた文字列を検索します。
        /// </summary>
        internal static string ParameterSettingForm_WritingFormat {
            get {
                return ResourceManager.GetString("ParameterSettingForm_WritingFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Paste に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Paste {
            get {
                object obj = ResourceManager.GetObject("Paste", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   PramListPrintpng に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap PramListPrintpng {
            get {
                object obj = ResourceManager.GetObject("PramListPrintpng", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Printer に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Printer {
            get {
                object obj = ResourceManager.GetObject("Printer", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Save に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Save {
            get {
                object obj = ResourceManager.GetObject("Save", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   読込時の注意メッセージに似たローカライズされた文字列を検索します。
        /// </summary>
        internal static string SummaryManager_ReadWarning {
            get {
                return ResourceManager.GetString("SummaryManager_ReadWarning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   書込み時の注意メッセージに似たローカライズされた文字列を検索します。
        /// </summary>
        internal static string SummaryManager_WriteWarning {
            get {
                return ResourceManager.GetString("SummaryManager_WriteWarning", resourceCulture);
            }
        }
    }
}
