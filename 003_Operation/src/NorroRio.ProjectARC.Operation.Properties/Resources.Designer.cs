namespace NorroRio.ProjectARC.Operation.Properties {
    using System;
    
    
    /// <summary>
    ///   厳密に型指定されたリソース クラスなどを検索するためのリソース クラスです。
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
        ///   このクラスが使用するキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("NorroRio.ProjectARC.Operation.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   厳密に型指定されたこのリソース クラスを使用して、
        ///   すべての資源ルックアップの現在のスレッドの CurrentUICulture プロパティをオーバーライド
        ///   します。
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
        ///   すべて のルックアップ文字列を検索します。
        /// </summary>
        internal static string AcquisitionCondition_All {
            get {
                return ResourceManager.GetString("AcquisitionCondition_All", resourceCulture);
            }
        }
        
        /// <summary>
        ///   増分 のルックアップ文字列を検索します。
        /// </summary>
        internal static string AcquisitionCondition_Incremental {
            get {
                return ResourceManager.GetString("AcquisitionCondition_Incremental", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Add のルックアップ Bitmap オブジェクトを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Add {
            get {
                object obj = ResourceManager.GetObject("Add", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Alarm のルックアップ Bitmap オブジェクトを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Alarm {
            get {
                object obj = ResourceManager.GetObject("Alarm", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   AlarmView のルックアップ Bitmap オブジェクトを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap AlarmView {
            get {
                object obj = ResourceManager.GetObject("AlarmView", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Analysis のルックアップ Bitmap オブジェクトを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Analysis {
            get {
                object obj = ResourceManager.GetObject("Analysis", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Application のルックアップ Bitmap オブジェクトを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Application {
            get {
                object obj = ResourceManager.GetObject("Application", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   AutoCollection のルックアップ Bitmap オブジェクトを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap AutoCollection {
            get {
                object obj = ResourceManager.GetObject("AutoCollection", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   お手数ですが、使用できないアドレスが設定されている
        ///トレンド収集項目が {0} 個あります。
        ///トレンド収集項目をもう一度ご確認ください。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string AutoCollectionConfigDialog_AddressErrorMessageFormat {
            get {
                return ResourceManager.GetString("AutoCollectionConfigDialog_AddressErrorMessageFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   AutoCollectionStop のルックアップ Bitmap オブジェクトを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap AutoCollectionStop {
            get {
                object obj = ResourceManager.GetObject("AutoCollectionStop", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   CollectionConfig のルックアップ Bitmap オブジェクトを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap CollectionConfig {
            get {
                object obj = ResourceManager.GetObject("CollectionConfig", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   日時_日 のルックアップ文字列を検索します。
        /// </summary>
        internal static string CollectionSuffixType_DateTimeDay {
            get {
                return ResourceManager.GetString("CollectionSuffixType_DateTimeDay", resourceCulture);
            }
        }
        
        /// <summary>
        ///   日時_時 のルックアップ文字列を検索します。
        /// </summary>
        internal static string CollectionSuffixType_DateTimeHour {
            get {
                return ResourceManager.GetString("CollectionSuffixType_DateTimeHour", resourceCulture);
            }
        }
        
        /// <summary>
        ///   日時_分 のルックアップ文字列を検索します。
        /// </summary>
        internal static string CollectionSuffixType_DateTimeMinute {
            get {
                return ResourceManager.GetString("CollectionSuffixType_DateTimeMinute", resourceCulture);
            }
        }
        
        /// <summary>
        ///   日時_月 のルックアップ文字列を検索します。
        /// </summary>
        internal static string CollectionSuffixType_DateTimeMonth {
            get {
                return ResourceManager.GetString("CollectionSuffixType_DateTimeMonth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   通し番号 のルックアップ文字列を検索します。
        /// </summary>
        internal static string CollectionSuffixType_SequentialNumber {
            get {
                return ResourceManager.GetString("CollectionSuffixType_SequentialNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Copy のルックアップ Bitmap オブジェクトを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Copy {
            get {
                object obj = ResourceManager.GetObject("Copy", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   *.lnk|*.lnk のルックアップ文字列を検索します。
        /// </summary>
        internal static string CreateShortcut_SaveFileDialog_Filter {
            get {
                return ResourceManager.GetString("CreateShortcut_SaveFileDialog_Filter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cut のルックアップ Bitmap オブジェクトを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Cut {
            get {
                object obj = ResourceManager.GetObject("Cut", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   DataEntry のルックアップ Bitmap オブジェクトを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap DataEntry {
            get {
                object obj = ResourceManager.GetObject("DataEntry", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   DataView のルックアップ Bitmap オブジェクトを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap DataView {
            get {
                object obj = ResourceManager.GetObject("DataView", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Delete のルックアップ Bitmap オブジェクトを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Delete {
            get {
                object obj = ResourceManager.GetObject("Delete", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   グループ名
        ///{0} に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string DeviceRecordEditDialog_HeaderTextFormat {
            get {
                return ResourceManager.GetString("DeviceRecordEditDialog_HeaderTextFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   [{0}番機]はレコーダ接続情報が登録されていない為、切り替え出来ませんでした。
        ///登録されていない機能を使用した場合、不具合が発生する場合があります。に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string DeviceRegisterForm_DeviceConfigurationInformationIsMissingFormat {
            get {
                return ResourceManager.GetString("DeviceRegisterForm_DeviceConfigurationInformationIsMissingFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   指定された番号に該当するデバイス情報が見つかりませんでしたにに類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string DeviceRegisterForm_NotFindModelCode {
            get {
                return ResourceManager.GetString("DeviceRegisterForm_NotFindModelCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   貼付けエリアが存在しないため処理を実行できません に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string DeviceRegisterForm_PasteAreaIsMissing {
            get {
                return ResourceManager.GetString("DeviceRegisterForm_PasteAreaIsMissing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   正規化に失敗。
        ///に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string DeviceScanDialog_NormalizeErrorMessage {
            get {
                return ResourceManager.GetString("DeviceScanDialog_NormalizeErrorMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ポートが選択されていません。に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string DeviceScanDialog_NotSelectedPort {
            get {
                return ResourceManager.GetString("DeviceScanDialog_NotSelectedPort", resourceCulture);
            }
        }
        
        /// <summary>
        ///   {0} / {1} に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string DeviceScanDialog_ScanProgressFormat {
            get {
                return ResourceManager.GetString("DeviceScanDialog_ScanProgressFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   丸め処理に失敗。
        ///に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string DeviceScanDialog_SegmentErrorMessage {
            get {
                return ResourceManager.GetString("DeviceScanDialog_SegmentErrorMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   対象のデバイスを選択してください。
        ///に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string DeviceSelecteDialog_DeviceSelectMessage {
            get {
                return ResourceManager.GetString("DeviceSelecteDialog_DeviceSelectMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   DeviceSettings のルックアップ Bitmap オブジェクトを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap DeviceSettings {
            get {
                object obj = ResourceManager.GetObject("DeviceSettings", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   DeviceStatus のルックアップ Bitmap オブジェクトを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap DeviceStatus {
            get {
                object obj = ResourceManager.GetObject("DeviceStatus", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   失敗 のルックアップ文字列を検索します。
        /// </summary>
        internal static string DeviceStatus_Failed {
            get {
                return ResourceManager.GetString("DeviceStatus_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   成功 のルックアップ文字列を検索します。
        /// </summary>
        internal static string DeviceStatus_Succeed {
            get {
                return ResourceManager.GetString("DeviceStatus_Succeed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   読み込み中... のルックアップ文字列を検索します。
        /// </summary>
        internal static string DeviceStatus_Wait {
            get {
                return ResourceManager.GetString("DeviceStatus_Wait", resourceCulture);
            }
        }
        
        /// <summary>
        ///   デバイス情報がありませんので、機器情報のみウィザード設定を開きます。に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string DeviceWizardManagerDialog_FailedShowWizardMessage {
            get {
                return ResourceManager.GetString("DeviceWizardManagerDialog_FailedShowWizardMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   対応していない機器モデルです。に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string DirectEntryDialog_NotFoundModelCodeMessage {
            get {
                return ResourceManager.GetString("DirectEntryDialog_NotFoundModelCodeMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Edit のルックアップ Bitmap オブジェクトを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Edit {
            get {
                object obj = ResourceManager.GetObject("Edit", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Error のルックアップ Bitmap オブジェクトを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Error {
            get {
                object obj = ResourceManager.GetObject("Error", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Export のルックアップ Bitmap オブジェクトを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Export {
            get {
                object obj = ResourceManager.GetObject("Export", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Extraction のルックアップ Bitmap オブジェクトを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Extraction {
            get {
                object obj = ResourceManager.GetObject("Extraction", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   FileSetting のルックアップ Bitmap オブジェクトを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap FileSetting {
            get {
                object obj = ResourceManager.GetObject("FileSetting", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Gear のルックアップ Bitmap オブジェクトを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Gear {
            get {
                object obj = ResourceManager.GetObject("Gear", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Globe のルックアップ Bitmap オブジェクトを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Globe {
            get {
                object obj = ResourceManager.GetObject("Globe", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   GroupEdit のルックアップ Bitmap オブジェクトを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap GroupEdit {
            get {
                object obj = ResourceManager.GetObject("GroupEdit", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   GroupEntry のルックアップ Bitmap オブジェクトを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap GroupEntry {
            get {
                object obj = ResourceManager.GetObject("GroupEntry", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   GroupManage のルックアップ Bitmap オブジェクトを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap GroupManage {
            get {
                object obj = ResourceManager.GetObject("GroupManage", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Info のルックアップ Bitmap オブジェクトを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Info {
            get {
                object obj = ResourceManager.GetObject("Info", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Information のルックアップ Bitmap オブジェクトを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Information {
            get {
                object obj = ResourceManager.GetObject("Information", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Input のルックアップ Bitmap オブジェクトを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Input {
            get {
                object obj = ResourceManager.GetObject("Input", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   10分 のルックアップ文字列を検索します。
        /// </summary>
        internal static string IntervalType_10Minute {
            get {
                return ResourceManager.GetString("IntervalType_10Minute", resourceCulture);
            }
        }
        
        /// <summary>
        ///   12時間 のルックアップ文字列を検索します。
        /// </summary>
        internal static string IntervalType_12Hour {
            get {
                return ResourceManager.GetString("IntervalType_12Hour", resourceCulture);
            }
        }
        
        /// <summary>
        ///   1日 のルックアップ文字列を検索します。
        /// </summary>
        internal static string IntervalType_1Day {
            get {
                return ResourceManager.GetString("IntervalType_1Day", resourceCulture);
            }
        }
        
        /// <summary>
        ///   1時間 のルックアップ文字列を検索します。
        /// </summary>
        internal static string IntervalType_1Hour {
            get {
                return ResourceManager.GetString("IntervalType_1Hour", resourceCulture);
            }
        }
        
        /// <summary>
        ///   30分 のルックアップ文字列を検索します。
        /// </summary>
        internal static string IntervalType_30Minute {
            get {
                return ResourceManager.GetString("IntervalType_30Minute", resourceCulture);
            }
        }
        
        /// <summary>
        ///   4時間 のルックアップ文字列を検索します。
        /// </summary>
        internal static string IntervalType_4Hour {
            get {
                return ResourceManager.GetString("IntervalType_4Hour", resourceCulture);
            }
        }
        
        /// <summary>
        ///   8時間 のルックアップ文字列を検索します。
        /// </summary>
        internal static string IntervalType_8Hour {
            get {
                return ResourceManager.GetString("IntervalType_8Hour", resourceCulture);
            }
        }
        
        /// <summary>
        ///   きりがないから
        ///やめる
        ///ほどほどにしておけ
        ///w に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Launcher_BeyondNumberOfScreensDisplayed {
            get {
                return ResourceManager.GetString("Launcher_BeyondNumberOfScreensDisplayed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   自動収集開始 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Launcher_CollectionStartText {
            get {
                return ResourceManager.GetString("Launcher_CollectionStartText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   自動収集終了 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Launcher_CollectionStopText {
            get {
                return ResourceManager.GetString("Launcher_CollectionStopText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   確認 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Launcher_Confirmation {
            get {
                return ResourceManager.GetString("Launcher_Confirmation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   トレンドの自動収集を開始しますがよろしいでしょうか? に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Launcher_ConfirmAutoCollectionStartMessage {
            get {
                return ResourceManager.GetString("Launcher_ConfirmAutoCollectionStartMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   トレンドの自動収集を停止しますがよろしいでしょうか? に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Launcher_ConfirmAutoCollectionStopMessage {
            get {
                return ResourceManager.GetString("Launcher_ConfirmAutoCollectionStopMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   実行できませんでした。に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Launcher_FailedInterrupt {
            get {
                return ResourceManager.GetString("Launcher_FailedInterrupt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   {0}({1}) の起動に失敗しました。にに類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Launcher_FailedStartupFormat {
            get {
                return ResourceManager.GetString("Launcher_FailedStartupFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   実行中の処理があります。
        ///終了しますがよろしいでしょうか？ に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Launcher_MessageBox_ClosingConfirm {
            get {
                return ResourceManager.GetString("Launcher_MessageBox_ClosingConfirm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   自動収集機能を使用して収集したトレンド情報
        ///を含む保存先フォルダが存在しています。
        ///
        ///アプリケーションを終了しますがよろしいでしょうか? に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Launcher_MessageBox_ClosingConfirm_AutoCollection {
            get {
                return ResourceManager.GetString("Launcher_MessageBox_ClosingConfirm_AutoCollection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Analyzeファイル (*.licz)|*.licz に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Launcher_OpenFileFilter {
            get {
                return ResourceManager.GetString("Launcher_OpenFileFilter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   分析対象となるファイル情報を読み込んでいます。に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Launcher_ReadingAnalyzeFileHeader {
            get {
                return ResourceManager.GetString("Launcher_ReadingAnalyzeFileHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   使用できないアドレスが設定されているトレンド収集項目が存在しています。
        ///トレンド収集項目をもう一度ご確認ください。
        ///にに類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Launcher_RecorderInvalidComm {
            get {
                return ResourceManager.GetString("Launcher_RecorderInvalidComm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   設定されている機器に対し、Avgモニタの登録
        ///を行います。登録を開始しますがよろしいでしょうか? に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Launcher_RecorderStartMessage {
            get {
                return ResourceManager.GetString("Launcher_RecorderStartMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   設定されている機器に対し、Avgモニタの停止
        ///を行います。停止を行いますがよろしいでしょうか? に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Launcher_RecorderStopMessage {
            get {
                return ResourceManager.GetString("Launcher_RecorderStopMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   登録されているグループがありません。
        ///にに類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Launcher_Recording_GroupEmpty {
            get {
                return ResourceManager.GetString("Launcher_Recording_GroupEmpty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   [{0}] の登録に失敗しました。
        ///[{1}] は登録されていない為、登録を行う事が出来ません。
        ///
        ///登録を開始しない場合は、グループ編集にて、[{0}({1})] を削除して下さい。に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Launcher_Recording_IsSingleDeviceFailed {
            get {
                return ResourceManager.GetString("Launcher_Recording_IsSingleDeviceFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   登録開始 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Launcher_RecordingStartText {
            get {
                return ResourceManager.GetString("Launcher_RecordingStartText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   登録終了 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Launcher_RecordingStopText {
            get {
                return ResourceManager.GetString("Launcher_RecordingStopText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   全てのファイル (*.*)|*.* に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Launcher_SettingFileFilter {
            get {
                return ResourceManager.GetString("Launcher_SettingFileFilter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   {0}({1}) を起動しました。に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Launcher_SucceedStartup {
            get {
                return ResourceManager.GetString("Launcher_SucceedStartup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   MemorySetting のルックアップ Bitmap オブジェクトを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap MemorySetting {
            get {
                object obj = ResourceManager.GetObject("MemorySetting", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Network のルックアップ Bitmap オブジェクトを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Network {
            get {
                object obj = ResourceManager.GetObject("Network", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   NewDevice のルックアップ Bitmap オブジェクトを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap NewDevice {
            get {
                object obj = ResourceManager.GetObject("NewDevice", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   NewDeviceSetting のルックアップ Bitmap オブジェクトを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap NewDeviceSetting {
            get {
                object obj = ResourceManager.GetObject("NewDeviceSetting", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   NewEntryData のルックアップ Bitmap オブジェクトを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap NewEntryData {
            get {
                object obj = ResourceManager.GetObject("NewEntryData", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   NewPort のルックアップ Bitmap オブジェクトを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap NewPort {
            get {
                object obj = ResourceManager.GetObject("NewPort", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   NonSupportedDeviceSettings のルックアップ Bitmap オブジェクトを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap NonSupportedDeviceSettings {
            get {
                object obj = ResourceManager.GetObject("NonSupportedDeviceSettings", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   NonSupportedGlobe のルックアップ Bitmap オブジェクトを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap NonSupportedGlobe {
            get {
                object obj = ResourceManager.GetObject("NonSupportedGlobe", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   NonSupportedNetwork のルックアップ Bitmap オブジェクトを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap NonSupportedNetwork {
            get {
                object obj = ResourceManager.GetObject("NonSupportedNetwork", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   自動収集 のルックアップ文字列を検索します。
        /// </summary>
        internal static string OperationFunction_Analyzer_AutoCollection {
            get {
                return ResourceManager.GetString("OperationFunction_Analyzer_AutoCollection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   設定 のルックアップ文字列を検索します。
        /// </summary>
        internal static string OperationFunction_Analyzer_CollectionConfig {
            get {
                return ResourceManager.GetString("OperationFunction_Analyzer_CollectionConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ファイルを開く のルックアップ文字列を検索します。
        /// </summary>
        internal static string OperationFunction_Analyzer_OpenFile {
            get {
                return ResourceManager.GetString("OperationFunction_Analyzer_OpenFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   デバイス選択 のルックアップ文字列を検索します。
        /// </summary>
        internal static string OperationFunction_Configure_DeviceSelect {
            get {
                return ResourceManager.GetString("OperationFunction_Configure_DeviceSelect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ファイルを開く のルックアップ文字列を検索します。
        /// </summary>
        internal static string OperationFunction_Configure_OpenFile {
            get {
                return ResourceManager.GetString("OperationFunction_Configure_OpenFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   パラメータ設定 のルックアップ文字列を検索します。
        /// </summary>
        internal static string OperationFunction_Configure_SetParam {
            get {
                return ResourceManager.GetString("OperationFunction_Configure_SetParam", resourceCulture);
            }
        }
        
        /// <summary>
        ///   PDSソフトについて のルックアップ文字列を検索します。
        /// </summary>
        internal static string OperationFunction_Home_ShowAbout {
            get {
                return ResourceManager.GetString("OperationFunction_Home_ShowAbout", resourceCulture);
            }
        }
        
        /// <summary>
        ///   操作スペースのご案内 のルックアップ文字列を検索します。
        /// </summary>
        internal static string OperationFunction_Home_Summary {
            get {
                return ResourceManager.GetString("OperationFunction_Home_Summary", resourceCulture);
            }
        }
        
        /// <summary>
        ///   機器設定 のルックアップ文字列を検索します。
        /// </summary>
        internal static string OperationFunction_Operation_DeviceConfig {
            get {
                return ResourceManager.GetString("OperationFunction_Operation_DeviceConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   機器試験 のルックアップ文字列を検索します。
        /// </summary>
        internal static string OperationFunction_Operation_DeviceStatus {
            get {
                return ResourceManager.GetString("OperationFunction_Operation_DeviceStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ポート設定 のルックアップ文字列を検索します。
        /// </summary>
        internal static string OperationFunction_Operation_PortConfig {
            get {
                return ResourceManager.GetString("OperationFunction_Operation_PortConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   警報設定 のルックアップ文字列を検索します。
        /// </summary>
        internal static string OperationFunction_Recorder_AlarmManager {
            get {
                return ResourceManager.GetString("OperationFunction_Recorder_AlarmManager", resourceCulture);
            }
        }
        
        /// <summary>
        ///   データ入力 のルックアップ文字列を検索します。
        /// </summary>
        internal static string OperationFunction_Recorder_DataEntry {
            get {
                return ResourceManager.GetString("OperationFunction_Recorder_DataEntry", resourceCulture);
            }
        }
        
        /// <summary>
        ///   データリスト のルックアップ文字列を検索します。
        /// </summary>
        internal static string OperationFunction_Recorder_DataList {
            get {
                return ResourceManager.GetString("OperationFunction_Recorder_DataList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   データメモリ のルックアップ文字列を検索します。
        /// </summary>
        internal static string OperationFunction_Recorder_DataMemory {
            get {
                return ResourceManager.GetString("OperationFunction_Recorder_DataMemory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   グループ登録 のルックアップ文字列を検索します。
        /// </summary>
        internal static string OperationFunction_Recorder_GroupEntry {
            get {
                return ResourceManager.GetString("OperationFunction_Recorder_GroupEntry", resourceCulture);
            }
        }
        
        /// <summary>
        ///   グループ管理 のルックアップ文字列を検索します。
        /// </summary>
        internal static string OperationFunction_Recorder_GroupManager {
            get {
                return ResourceManager.GetString("OperationFunction_Recorder_GroupManager", resourceCulture);
            }
        }
        
        /// <summary>
        ///   データ登録 のルックアップ文字列を検索します。
        /// </summary>
        internal static string OperationFunction_Recorder_Recording {
            get {
                return ResourceManager.GetString("OperationFunction_Recorder_Recording", resourceCulture);
            }
        }
        
        /// <summary>
        ///   グラフ表示 のルックアップ文字列を検索します。
        /// </summary>
        internal static string OperationFunction_Recorder_TrendViewer {
            get {
                return ResourceManager.GetString("OperationFunction_Recorder_TrendViewer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Paste のルックアップ Bitmap オブジェクトを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Paste {
            get {
                object obj = ResourceManager.GetObject("Paste", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Plus のルックアップ Bitmap オブジェクトを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Plus {
            get {
                object obj = ResourceManager.GetObject("Plus", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Port のルックアップ Bitmap オブジェクトを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Port {
            get {
                object obj = ResourceManager.GetObject("Port", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   同じ番号の通信ポートが複数登録されています。
        ///ポート番号は一意になるよう登録して下さい。
        ///に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string PortEditDialog_PortNumberIsDuplicate {
            get {
                return ResourceManager.GetString("PortEditDialog_PortNumberIsDuplicate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   通信ポートに対応した番号を指定して下さい。
        ///レコーダの通信ポートと番号が一致しない場合、通信できません。
        ///に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string PortEditDialog_SetPortNumber {
            get {
                return ResourceManager.GetString("PortEditDialog_SetPortNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   １番機-１６番機にポートが紐づいている場合は
        ///デバイス機はご登録できません
        ///
        ///(但しP1とD1を設ける場合はデバイス機で登録可能)
        ///
        ///全番機を使用される場合は番機の方にご登録を
        ///行ってください
        ///に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string PortRegisterForm_PortCountIsLimited {
            get {
                return ResourceManager.GetString("PortRegisterForm_PortCountIsLimited", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Printer のルックアップ Bitmap オブジェクトを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Printer {
            get {
                object obj = ResourceManager.GetObject("Printer", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   多重起動は禁止しています。先ほど起動したプログラムを終了して下さい。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Program_AlreadyStarted {
            get {
                return ResourceManager.GetString("Program_AlreadyStarted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   RecordingStart のルックアップ Bitmap オブジェクトを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap RecordingStart {
            get {
                object obj = ResourceManager.GetObject("RecordingStart", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   RecordingStop のルックアップ Bitmap オブジェクトを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap RecordingStop {
            get {
                object obj = ResourceManager.GetObject("RecordingStop", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   RegisterDevice のルックアップ Bitmap オブジェクトを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap RegisterDevice {
            get {
                object obj = ResourceManager.GetObject("RegisterDevice", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Save のルックアップ Bitmap オブジェクトを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Save {
            get {
                object obj = ResourceManager.GetObject("Save", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   サフィックスを付加 のルックアップ文字列を検索します。
        /// </summary>
        internal static string SaveCondition_AddSuffix {
            get {
                return ResourceManager.GetString("SaveCondition_AddSuffix", resourceCulture);
            }
        }
        
        /// <summary>
        ///   上書き のルックアップ文字列を検索します。
        /// </summary>
        internal static string SaveCondition_OverWrite {
            get {
                return ResourceManager.GetString("SaveCondition_OverWrite", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Scan のルックアップ Bitmap オブジェクトを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Scan {
            get {
                object obj = ResourceManager.GetObject("Scan", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   設定情報に対するスキャンが終了していません。
        ///通信ポートと機器情報の登録を実施します。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ScanDevice_NotStartScan {
            get {
                return ResourceManager.GetString("ScanDevice_NotStartScan", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Settings のルックアップ Bitmap オブジェクトを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Settings {
            get {
                object obj = ResourceManager.GetObject("Settings", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Message のルックアップ文字列を検索します。
        /// </summary>
        internal static string Shared_ArgumentExceptionMessage {
            get {
                return ResourceManager.GetString("Shared_ArgumentExceptionMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   引数が間違っています。
        ///({0})
        ///
        ///PowerPlusソフトのインストールに失敗している
        ///可能性があります。 PowerPlusソフトの再インストールを行って下さい。
        ///に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Shared_ConstructorArgumentExceptionMessageFormat {
            get {
                return ResourceManager.GetString("Shared_ConstructorArgumentExceptionMessageFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   削除が完了しました。
        ///に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Shared_DeleteCompletedMessage {
            get {
                return ResourceManager.GetString("Shared_DeleteCompletedMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   {0}を削除(蓄積状態も一緒に削除されます)してもよろしいですか? に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Shared_DeleteConfirmationMessageFormat {
            get {
                return ResourceManager.GetString("Shared_DeleteConfirmationMessageFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   PowerPlus の起動に失敗しました。
        ///制御モジュールの起動がタイムアウトしました。
        ///
        ///PowerPlusソフトのインストールに失敗している
        ///可能性があります。 PowerPlusソフトの再インストールを行って下さい。
        ///に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Shared_FailedDisplayStartFormat {
            get {
                return ResourceManager.GetString("Shared_FailedDisplayStartFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ファイルの読み込みに失敗しました。
        ///{0}
        ///に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Shared_FailedFileReadFormat {
            get {
                return ResourceManager.GetString("Shared_FailedFileReadFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   設定ファイルの入出力対象機種と接続機器種類が異なっています。
        ///入出力内容を確認して行ってください。に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Shared_FailedFileValidateMessage {
            get {
                return ResourceManager.GetString("Shared_FailedFileValidateMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ファイルの書き込みに失敗しました。
        ///({0})
        ///に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Shared_FailedFileWriteFormat {
            get {
                return ResourceManager.GetString("Shared_FailedFileWriteFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   型式の書式が誤っています。に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Shared_ImproperModelCodeMessage {
            get {
                return ResourceManager.GetString("Shared_ImproperModelCodeMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   型式 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Shared_ModelName {
            get {
                return ResourceManager.GetString("Shared_ModelName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   すでに「{0}」フォルダが存在しています。
        ///上書きしますがよろしいですか? に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Shared_NullOrEmptyMessageFormat {
            get {
                return ResourceManager.GetString("Shared_NullOrEmptyMessageFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Summary のルックアップ Bitmap オブジェクトを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Summary {
            get {
                object obj = ResourceManager.GetObject("Summary", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   FtpWebRequest クラスのオブジェクトが作成できませんでした に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Summary_Error_FtpWebRequest {
            get {
                return ResourceManager.GetString("Summary_Error_FtpWebRequest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   *.liesu|*.liesu に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SummaryForm_ExportFilter {
            get {
                return ResourceManager.GetString("SummaryForm_ExportFilter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   開く設定ファイルが見つかりませんにに類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SummaryForm_SummaryNotFound {
            get {
                return ResourceManager.GetString("SummaryForm_SummaryNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   FTPディレクトリのアクセスに失敗. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Summray_Error_FtpDirAccess {
            get {
                return ResourceManager.GetString("Summray_Error_FtpDirAccess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Trend のルックアップ Bitmap オブジェクトを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Trend {
            get {
                object obj = ResourceManager.GetObject("Trend", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Version のルックアップ Bitmap オブジェクトを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Version {
            get {
                object obj = ResourceManager.GetObject("Version", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   バージョン情報が取得できませんでした。に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string VersionDialog_GetFailed {
            get {
                return ResourceManager.GetString("VersionDialog_GetFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Warning のルックアップ Bitmap オブジェクトを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Warning {
            get {
                object obj = ResourceManager.GetObject("Warning", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   登録情報の読込みを行います。
        ///この処理は登録されている機器情報により時間が
        ///かかる場合がありますのでお待ち下さい。
        ///に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string WizardFinishDialog_ParamaterSettingStartMessage {
            get {
                return ResourceManager.GetString("WizardFinishDialog_ParamaterSettingStartMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   収集方法 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string AutoCollectionConfigDialog_AcquisitionCondition {
            get {
                return ResourceManager.GetString("AutoCollectionConfigDialog_AcquisitionCondition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   参照... に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string AutoCollectionConfigDialog_BrowseButton {
            get {
                return ResourceManager.GetString("AutoCollectionConfigDialog_BrowseButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   FTPアドレス に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string AutoCollectionConfigDialog_FTPAddress {
            get {
                return ResourceManager.GetString("AutoCollectionConfigDialog_FTPAddress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   FTPフォルダ に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string AutoCollectionConfigDialog_FTPRootDirectory {
            get {
                return ResourceManager.GetString("AutoCollectionConfigDialog_FTPRootDirectory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   収集周期 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string AutoCollectionConfigDialog_Interval {
            get {
                return ResourceManager.GetString("AutoCollectionConfigDialog_Interval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   パスワード に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string AutoCollectionConfigDialog_Password {
            get {
                return ResourceManager.GetString("AutoCollectionConfigDialog_Password", resourceCulture);
            }
        }
        
        /// <summary>
        ///   保存方法 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string AutoCollectionConfigDialog_SaveCondition {
            get {
                return ResourceManager.GetString("AutoCollectionConfigDialog_SaveCondition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   保存先フォルダ に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string AutoCollectionConfigDialog_SaveDirectory {
            get {
                return ResourceManager.GetString("AutoCollectionConfigDialog_SaveDirectory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   サフィックス に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string AutoCollectionConfigDialog_SuffixType {
            get {
                return ResourceManager.GetString("AutoCollectionConfigDialog_SuffixType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   自動収集の設定 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string AutoCollectionConfigDialog_Title {
            get {
                return ResourceManager.GetString("AutoCollectionConfigDialog_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ユーザー名 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string AutoCollectionConfigDialog_UserName {
            get {
                return ResourceManager.GetString("AutoCollectionConfigDialog_UserName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   型式の直接入力 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string DirectEntryDialog_Title {
            get {
                return ResourceManager.GetString("DirectEntryDialog_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ボーレート に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string PortEditDialog_BaudRate {
            get {
                return ResourceManager.GetString("PortEditDialog_BaudRate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   データビット に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string PortEditDialog_DataBits {
            get {
                return ResourceManager.GetString("PortEditDialog_DataBits", resourceCulture);
            }
        }
        
        /// <summary>
        ///   パリティ に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string PortEditDialog_Parity {
            get {
                return ResourceManager.GetString("PortEditDialog_Parity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   偶数 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string PortEditDialog_ParityEven {
            get {
                return ResourceManager.GetString("PortEditDialog_ParityEven", resourceCulture);
            }
        }
        
        /// <summary>
        ///   なし に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string PortEditDialog_ParityNone {
            get {
                return ResourceManager.GetString("PortEditDialog_ParityNone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   奇数 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string PortEditDialog_ParityOdd {
            get {
                return ResourceManager.GetString("PortEditDialog_ParityOdd", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ポート に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string PortEditDialog_PortName {
            get {
                return ResourceManager.GetString("PortEditDialog_PortName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ストップビット に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string PortEditDialog_StopBits {
            get {
                return ResourceManager.GetString("PortEditDialog_StopBits", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ポートの編集 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string PortEditDialog_Title {
            get {
                return ResourceManager.GetString("PortEditDialog_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   伝送モード に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string PortEditDialog_TransmissionMode {
            get {
                return ResourceManager.GetString("PortEditDialog_TransmissionMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   追加... に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string PortRegisterForm_AddButton {
            get {
                return ResourceManager.GetString("PortRegisterForm_AddButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   削除 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string PortRegisterForm_DeleteButton {
            get {
                return ResourceManager.GetString("PortRegisterForm_DeleteButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   編集... に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string PortRegisterForm_EditButton {
            get {
                return ResourceManager.GetString("PortRegisterForm_EditButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   キャンセル に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Shared_CancelButton {
            get {
                return ResourceManager.GetString("Shared_CancelButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   閉じる に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Shared_CloseButton {
            get {
                return ResourceManager.GetString("Shared_CloseButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   OK に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Shared_OKButton {
            get {
                return ResourceManager.GetString("Shared_OKButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   背景色 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SummaryConfigDialog_BackColor {
            get {
                return ResourceManager.GetString("SummaryConfigDialog_BackColor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   保持する件数 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SummaryConfigDialog_BufferSampleCount {
            get {
                return ResourceManager.GetString("SummaryConfigDialog_BufferSampleCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   フォント に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SummaryConfigDialog_Font {
            get {
                return ResourceManager.GetString("SummaryConfigDialog_Font", resourceCulture);
            }
        }
        
        /// <summary>
        ///   文字色 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SummaryConfigDialog_ForeColor {
            get {
                return ResourceManager.GetString("SummaryConfigDialog_ForeColor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   サマリーの設定 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SummaryConfigDialog_Title {
            get {
                return ResourceManager.GetString("SummaryConfigDialog_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   キーワード に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SummarySearchForm_Keyword {
            get {
                return ResourceManager.GetString("SummarySearchForm_Keyword", resourceCulture);
            }
        }
        
        /// <summary>
        ///   次を検索 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SummarySearchForm_SearchButton {
            get {
                return ResourceManager.GetString("SummarySearchForm_SearchButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   開始日時 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SummarySearchForm_StartTime {
            get {
                return ResourceManager.GetString("SummarySearchForm_StartTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   サマリーの検索 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SummarySearchForm_Title {
            get {
                return ResourceManager.GetString("SummarySearchForm_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   バージョン {0} に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string VersionDialog_VersionFormat {
            get {
                return ResourceManager.GetString("VersionDialog_VersionFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   < 戻る に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string WizardFinishDialog_BackButton {
            get {
                return ResourceManager.GetString("WizardFinishDialog_BackButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   機器名 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string WizardFinishDialog_DeviceName {
            get {
                return ResourceManager.GetString("WizardFinishDialog_DeviceName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   完了 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string WizardFinishDialog_FinishButton {
            get {
                return ResourceManager.GetString("WizardFinishDialog_FinishButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   以下の機器を登録します。
        ///よろしければ [完了] を押して下さい。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string WizardFinishDialog_RegisterMessage {
            get {
                return ResourceManager.GetString("WizardFinishDialog_RegisterMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   機器の確認 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string WizardFinishDialog_Title {
            get {
                return ResourceManager.GetString("WizardFinishDialog_Title", resourceCulture);
            }
        }
    }
}
