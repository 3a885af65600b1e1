namespace NorroRio.ProjectARC.Recorder.Properties {
    /// <summary>
    ///   ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラスです。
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
        ///   このクラスで使用されたキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("NorroRio.ProjectARC.Recorder.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   現在のスレッドの CurrentUICulture プロパティをオーバーライドします。
        ///   この現在のスレッドの CurrentUICulture プロパティをすべての
        ///   リソース参照に対して使用するには、厳密に型指定されたこのリソース クラスを使用します。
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
        ///   System.Drawing.Bitmap に類似したキャッシュされていない Bitmap を検索します。
        /// </summary>
        internal static global::System.Drawing.Bitmap Add {
            get {
                object obj = ResourceManager.GetObject("Add", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に類似したキャッシュされていない Bitmap を検索します。
        /// </summary>
        internal static global::System.Drawing.Bitmap Alarm_Accrual {
            get {
                object obj = ResourceManager.GetObject("Alarm_Accrual", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に類似したキャッシュされていない Bitmap を検索します。
        /// </summary>
        internal static global::System.Drawing.Bitmap Alarm_Confirm {
            get {
                object obj = ResourceManager.GetObject("Alarm_Confirm", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に類似したキャッシュされていない Bitmap を検索します。
        /// </summary>
        internal static global::System.Drawing.Bitmap Alarm_Unconfirm {
            get {
                object obj = ResourceManager.GetObject("Alarm_Unconfirm", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string AlarmInfo_ComputerJudgmentLowerAlarm {
            get {
                return ResourceManager.GetString("AlarmInfo_ComputerJudgmentLowerAlarm", resourceCulture);
            }
        }
        
        internal static string AlarmInfo_ComputerJudgmentUpperAlarm {
            get {
                return ResourceManager.GetString("AlarmInfo_ComputerJudgmentUpperAlarm", resourceCulture);
            }
        }
        
        internal static string AlarmInfo_UnknownAlarm {
            get {
                return ResourceManager.GetString("AlarmInfo_UnknownAlarm", resourceCulture);
            }
        }
        
        internal static string AlarmType_ComputerAlarmLower {
            get {
                return ResourceManager.GetString("AlarmType_ComputerAlarmLower", resourceCulture);
            }
        }
        
        internal static string AlarmType_ComputerAlarmUpper {
            get {
                return ResourceManager.GetString("AlarmType_ComputerAlarmUpper", resourceCulture);
            }
        }
        
        internal static string AlarmType_DeviceAlarm {
            get {
                return ResourceManager.GetString("AlarmType_DeviceAlarm", resourceCulture);
            }
        }
        
        internal static string AlarmType_None {
            get {
                return ResourceManager.GetString("AlarmType_None", resourceCulture);
            }
        }
        
        internal static string AxisScaleConfigDialog_Message_MaximumIsNull {
            get {
                return ResourceManager.GetString("AxisScaleConfigDialog_Message_MaximumIsNull", resourceCulture);
            }
        }
        
        internal static string AxisScaleConfigDialog_Message_MaximumIsZeroAndUnder {
            get {
                return ResourceManager.GetString("AxisScaleConfigDialog_Message_MaximumIsZeroAndUnder", resourceCulture);
            }
        }
        
        internal static string AxisScaleConfigDialog_Message_MimimumEqualsMaximum {
            get {
                return ResourceManager.GetString("AxisScaleConfigDialog_Message_MimimumEqualsMaximum", resourceCulture);
            }
        }
        
        internal static string AxisScaleConfigDialog_Message_MinimumIsNull {
            get {
                return ResourceManager.GetString("AxisScaleConfigDialog_Message_MinimumIsNull", resourceCulture);
            }
        }
        
        internal static string AxisScaleConfigDialog_Message_MinimumIsZeroAndUnder {
            get {
                return ResourceManager.GetString("AxisScaleConfigDialog_Message_MinimumIsZeroAndUnder", resourceCulture);
            }
        }
        
        internal static string AxisScaleConfigDialog_Message_ShownAny {
            get {
                return ResourceManager.GetString("AxisScaleConfigDialog_Message_ShownAny", resourceCulture);
            }
        }
        
        internal static string AxisScaleConfigDialog_MessageFormat_MaximumIsOver {
            get {
                return ResourceManager.GetString("AxisScaleConfigDialog_MessageFormat_MaximumIsOver", resourceCulture);
            }
        }
        
        internal static string AxisScaleConfigDialog_MessageFormat_MaximumNotIsRanged {
            get {
                return ResourceManager.GetString("AxisScaleConfigDialog_MessageFormat_MaximumNotIsRanged", resourceCulture);
            }
        }
        
        internal static string AxisScaleConfigDialog_MessageFormat_MinimumIsUnder {
            get {
                return ResourceManager.GetString("AxisScaleConfigDialog_MessageFormat_MinimumIsUnder", resourceCulture);
            }
        }
        
        internal static string AxisScaleConfigDialog_MessageFormat_MinimumNotIsRanged {
            get {
                return ResourceManager.GetString("AxisScaleConfigDialog_MessageFormat_MinimumNotIsRanged", resourceCulture);
            }
        }
        
        internal static string CompareSpanUnitType_Day {
            get {
                return ResourceManager.GetString("CompareSpanUnitType_Day", resourceCulture);
            }
        }
        
        internal static string CompareSpanUnitType_Hour {
            get {
                return ResourceManager.GetString("CompareSpanUnitType_Hour", resourceCulture);
            }
        }
        
        internal static string CompareSpanUnitType_Month {
            get {
                return ResourceManager.GetString("CompareSpanUnitType_Month", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に類似したキャッシュされていない Bitmap を検索します。
        /// </summary>
        internal static global::System.Drawing.Bitmap Copy {
            get {
                object obj = ResourceManager.GetObject("Copy", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に類似したキャッシュされていない Bitmap を検索します。
        /// </summary>
        internal static global::System.Drawing.Bitmap Cut {
            get {
                object obj = ResourceManager.GetObject("Cut", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string DataMemory_LoggingStart {
            get {
                return ResourceManager.GetString("DataMemory_LoggingStart", resourceCulture);
            }
        }
        
        internal static string DataMemory_LoggingStop {
            get {
                return ResourceManager.GetString("DataMemory_LoggingStop", resourceCulture);
            }
        }
        
        internal static string DataMemory_SummaryMessage_StopOfLicense {
            get {
                return ResourceManager.GetString("DataMemory_SummaryMessage_StopOfLicense", resourceCulture);
            }
        }
        
        internal static string DataMemory_ValidateFailed_FileNameIsEmpty {
            get {
                return ResourceManager.GetString("DataMemory_ValidateFailed_FileNameIsEmpty", resourceCulture);
            }
        }
        
        internal static string DataMemoryConfigForm_EqualTime {
            get {
                return ResourceManager.GetString("DataMemoryConfigForm_EqualTime", resourceCulture);
            }
        }
        
        internal static string DataMemoryConfigForm_FileNameEmpty {
            get {
                return ResourceManager.GetString("DataMemoryConfigForm_FileNameEmpty", resourceCulture);
            }
        }
        
        internal static string DataMemoryConfigForm_FileNameImpossibility {
            get {
                return ResourceManager.GetString("DataMemoryConfigForm_FileNameImpossibility", resourceCulture);
            }
        }
        
        internal static string DataMemoryConfigForm_SaveConfirm {
            get {
                return ResourceManager.GetString("DataMemoryConfigForm_SaveConfirm", resourceCulture);
            }
        }
        
        internal static string DataMemoryConfigRecord_InvalidValueProperty {
            get {
                return ResourceManager.GetString("DataMemoryConfigRecord_InvalidValueProperty", resourceCulture);
            }
        }
        
        internal static string DataMemoryWorker_DifferentFileHeader {
            get {
                return ResourceManager.GetString("DataMemoryWorker_DifferentFileHeader", resourceCulture);
            }
        }
        
        internal static string DataMemoryWorker_InvalidValueProperty {
            get {
                return ResourceManager.GetString("DataMemoryWorker_InvalidValueProperty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に類似したキャッシュされていない Bitmap を検索します。
        /// </summary>
        internal static global::System.Drawing.Bitmap Delete {
            get {
                object obj = ResourceManager.GetObject("Delete", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に類似したキャッシュされていない Bitmap を検索します。
        /// </summary>
        internal static global::System.Drawing.Bitmap Edit {
            get {
                object obj = ResourceManager.GetObject("Edit", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string EntryConfig_FailedFileWriteFormat {
            get {
                return ResourceManager.GetString("EntryConfig_FailedFileWriteFormat", resourceCulture);
            }
        }
        
        internal static string EntryDataEditDialog_GroupOverCountFormat {
            get {
                return ResourceManager.GetString("EntryDataEditDialog_GroupOverCountFormat", resourceCulture);
            }
        }
        
        internal static string EntryDataRegisterForm_ColumnHeader_Alarm1 {
            get {
                return ResourceManager.GetString("EntryDataRegisterForm_ColumnHeader_Alarm1", resourceCulture);
            }
        }
        
        internal static string EntryDataRegisterForm_ColumnHeader_Alarm2 {
            get {
                return ResourceManager.GetString("EntryDataRegisterForm_ColumnHeader_Alarm2", resourceCulture);
            }
        }
        
        internal static string EntryDataRegisterForm_ColumnHeader_Alarm3 {
            get {
                return ResourceManager.GetString("EntryDataRegisterForm_ColumnHeader_Alarm3", resourceCulture);
            }
        }
        
        internal static string EntryDataRegisterForm_ColumnHeader_Alarm4 {
            get {
                return ResourceManager.GetString("EntryDataRegisterForm_ColumnHeader_Alarm4", resourceCulture);
            }
        }
        
        internal static string EntryDataRegisterForm_ColumnHeader2_Judge {
            get {
                return ResourceManager.GetString("EntryDataRegisterForm_ColumnHeader2_Judge", resourceCulture);
            }
        }
        
        internal static string EntryDataRegisterForm_ColumnHeader2_Value {
            get {
                return ResourceManager.GetString("EntryDataRegisterForm_ColumnHeader2_Value", resourceCulture);
            }
        }
        
        internal static string EntryDataRegisterForm_FailedEditMessage {
            get {
                return ResourceManager.GetString("EntryDataRegisterForm_FailedEditMessage", resourceCulture);
            }
        }
        
        internal static string EntryDataRegisterForm_PasteAreaIsMissing {
            get {
                return ResourceManager.GetString("EntryDataRegisterForm_PasteAreaIsMissing", resourceCulture);
            }
        }
        
        internal static string EntryGroupConfig_GroupFormat {
            get {
                return ResourceManager.GetString("EntryGroupConfig_GroupFormat", resourceCulture);
            }
        }
        
        internal static string EntryGroupEditDialog_OverCountErrorMessage {
            get {
                return ResourceManager.GetString("EntryGroupEditDialog_OverCountErrorMessage", resourceCulture);
            }
        }
        
        internal static string EntryGroupEditDialog_Validate_IsSingleDeviceFailed {
            get {
                return ResourceManager.GetString("EntryGroupEditDialog_Validate_IsSingleDeviceFailed", resourceCulture);
            }
        }
        
        internal static string EntryGroupEditDialog_Validate_ParameterIsDistinctFailed {
            get {
                return ResourceManager.GetString("EntryGroupEditDialog_Validate_ParameterIsDistinctFailed", resourceCulture);
            }
        }
        
        internal static string EntryGroupRegisterForm_ColumnHeader_Interval {
            get {
                return ResourceManager.GetString("EntryGroupRegisterForm_ColumnHeader_Interval", resourceCulture);
            }
        }
        
        internal static string EntryGroupRegisterForm_ColumnHeader_SampleCount {
            get {
                return ResourceManager.GetString("EntryGroupRegisterForm_ColumnHeader_SampleCount", resourceCulture);
            }
        }
        
        internal static string EntryGroupRegisterForm_ColumnHeader_Trend {
            get {
                return ResourceManager.GetString("EntryGroupRegisterForm_ColumnHeader_Trend", resourceCulture);
            }
        }
        
        internal static string EntryGroupRegisterForm_OverCountErrorMessage {
            get {
                return ResourceManager.GetString("EntryGroupRegisterForm_OverCountErrorMessage", resourceCulture);
            }
        }
        
        internal static string FileSplitType_Daily {
            get {
                return ResourceManager.GetString("FileSplitType_Daily", resourceCulture);
            }
        }
        
        internal static string FileSplitType_DataCount {
            get {
                return ResourceManager.GetString("FileSplitType_DataCount", resourceCulture);
            }
        }
        
        internal static string FileSplitType_Monthly {
            get {
                return ResourceManager.GetString("FileSplitType_Monthly", resourceCulture);
            }
        }
        
        internal static string FileSplitType_None {
            get {
                return ResourceManager.GetString("FileSplitType_None", resourceCulture);
            }
        }
        
        internal static string FileSplitType_StartOf {
            get {
                return ResourceManager.GetString("FileSplitType_StartOf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に類似したキャッシュされていない Bitmap を検索します。
        /// </summary>
        internal static global::System.Drawing.Bitmap Gear {
            get {
                object obj = ResourceManager.GetObject("Gear", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string IntervalUnitType_Day {
            get {
                return ResourceManager.GetString("IntervalUnitType_Day", resourceCulture);
            }
        }
        
        internal static string IntervalUnitType_Hour {
            get {
                return ResourceManager.GetString("IntervalUnitType_Hour", resourceCulture);
            }
        }
        
        internal static string IntervalUnitType_Minute {
            get {
                return ResourceManager.GetString("IntervalUnitType_Minute", resourceCulture);
            }
        }
        
        internal static string IntervalUnitType_Second {
            get {
                return ResourceManager.GetString("IntervalUnitType_Second", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に類似したキャッシュされていない Bitmap を検索します。
        /// </summary>
        internal static global::System.Drawing.Bitmap LegendConfig {
            get {
                object obj = ResourceManager.GetObject("LegendConfig", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に類似したキャッシュされていない Bitmap を検索します。
        /// </summary>
        internal static global::System.Drawing.Bitmap ListView {
            get {
                object obj = ResourceManager.GetObject("ListView", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に類似したキャッシュされていない Bitmap を検索します。
        /// </summary>
        internal static global::System.Drawing.Bitmap MemoryError {
            get {
                object obj = ResourceManager.GetObject("MemoryError", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string MemoryErrorText {
            get {
                return ResourceManager.GetString("MemoryErrorText", resourceCulture);
            }
        }
        
        internal static string MemoryMode_Manual {
            get {
                return ResourceManager.GetString("MemoryMode_Manual", resourceCulture);
            }
        }
        
        internal static string MemoryMode_SpecifiedTime {
            get {
                return ResourceManager.GetString("MemoryMode_SpecifiedTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に類似したキャッシュされていない Bitmap を検索します。
        /// </summary>
        internal static global::System.Drawing.Bitmap MemoryStart {
            get {
                object obj = ResourceManager.GetObject("MemoryStart", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string MemoryStartText {
            get {
                return ResourceManager.GetString("MemoryStartText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に類似したキャッシュされていない Bitmap を検索します。
        /// </summary>
        internal static global::System.Drawing.Bitmap MemoryStop {
            get {
                object obj = ResourceManager.GetObject("MemoryStop", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string MemoryStopText {
            get {
                return ResourceManager.GetString("MemoryStopText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に類似したキャッシュされていない Bitmap を検索します。
        /// </summary>
        internal static global::System.Drawing.Bitmap Paste {
            get {
                object obj = ResourceManager.GetObject("Paste", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string PeriodicCommunication_Exception_CommandBuildFailed {
            get {
                return ResourceManager.GetString("PeriodicCommunication_Exception_CommandBuildFailed", resourceCulture);
            }
        }
        
        internal static string PeriodicCommunication_NotInitializedInstance {
            get {
                return ResourceManager.GetString("PeriodicCommunication_NotInitializedInstance", resourceCulture);
            }
        }
        
        internal static string PeriodicCommunication_SummaryMessage_ValidateModelFailed {
            get {
                return ResourceManager.GetString("PeriodicCommunication_SummaryMessage_ValidateModelFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に類似したキャッシュされていない Bitmap を検索します。
        /// </summary>
        internal static global::System.Drawing.Bitmap Picture {
            get {
                object obj = ResourceManager.GetObject("Picture", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に類似したキャッシュされていない Bitmap を検索します。
        /// </summary>
        internal static global::System.Drawing.Bitmap Play {
            get {
                object obj = ResourceManager.GetObject("Play", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に類似したキャッシュされていない Bitmap を検索します。
        /// </summary>
        internal static global::System.Drawing.Bitmap Printer {
            get {
                object obj = ResourceManager.GetObject("Printer", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に類似したキャッシュされていない Bitmap を検索します。
        /// </summary>
        internal static global::System.Drawing.Bitmap ScaleConfig {
            get {
                object obj = ResourceManager.GetObject("ScaleConfig", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string ScrollSpanUnitType_Day {
            get {
                return ResourceManager.GetString("ScrollSpanUnitType_Day", resourceCulture);
            }
        }
        
        internal static string ScrollSpanUnitType_Hour {
            get {
                return ResourceManager.GetString("ScrollSpanUnitType_Hour", resourceCulture);
            }
        }
        
        internal static string ScrollSpanUnitType_Minute {
            get {
                return ResourceManager.GetString("ScrollSpanUnitType_Minute", resourceCulture);
            }
        }
        
        internal static string ScrollSpanUnitType_Month {
            get {
                return ResourceManager.GetString("ScrollSpanUnitType_Month", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に類似したキャッシュされていない Bitmap を検索します。
        /// </summary>
        internal static global::System.Drawing.Bitmap SeriesConfig {
            get {
                object obj = ResourceManager.GetObject("SeriesConfig", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に類似したキャッシュされていない Bitmap を検索します。
        /// </summary>
        internal static global::System.Drawing.Bitmap Settings {
            get {
                object obj = ResourceManager.GetObject("Settings", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string Shared_DeleteCompletedMessage {
            get {
                return ResourceManager.GetString("Shared_DeleteCompletedMessage", resourceCulture);
            }
        }
        
        internal static string Shared_DeleteConfirmationMessageFormat {
            get {
                return ResourceManager.GetString("Shared_DeleteConfirmationMessageFormat", resourceCulture);
            }
        }
        
        internal static string Shared_NullOrEmptyMessageFormat {
            get {
                return ResourceManager.GetString("Shared_NullOrEmptyMessageFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に類似したキャッシュされていない Bitmap を検索します。
        /// </summary>
        internal static global::System.Drawing.Bitmap Stop {
            get {
                object obj = ResourceManager.GetObject("Stop", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string SuffixType_DateTimeDay {
            get {
                return ResourceManager.GetString("SuffixType_DateTimeDay", resourceCulture);
            }
        }
        
        internal static string SuffixType_DateTimeHour {
            get {
                return ResourceManager.GetString("SuffixType_DateTimeHour", resourceCulture);
            }
        }
        
        internal static string SuffixType_DateTimeMinute {
            get {
                return ResourceManager.GetString("SuffixType_DateTimeMinute", resourceCulture);
            }
        }
        
        internal static string SuffixType_DateTimeMonth {
            get {
                return ResourceManager.GetString("SuffixType_DateTimeMonth", resourceCulture);
            }
        }
        
        internal static string SuffixType_DateTimeSecond {
            get {
                return ResourceManager.GetString("SuffixType_DateTimeSecond", resourceCulture);
            }
        }
        
        internal static string SuffixType_SequentialNumber {
            get {
                return ResourceManager.GetString("SuffixType_SequentialNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に類似したキャッシュされていない Bitmap を検索します。
        /// </summary>
        internal static global::System.Drawing.Bitmap Suspend {
            get {
                object obj = ResourceManager.GetObject("Suspend", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に類似したキャッシュされていない Bitmap を検索します。
        /// </summary>
        internal static global::System.Drawing.Bitmap TrendAreaConfig {
            get {
                object obj = ResourceManager.GetObject("TrendAreaConfig", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string TrendSeriesConfigDialog_ColumnHeader_DataName {
            get {
                return ResourceManager.GetString("TrendSeriesConfigDialog_ColumnHeader_DataName", resourceCulture);
            }
        }
        
        internal static string TrendSeriesConfigDialog_ColumnHeader_DataNumber {
            get {
                return ResourceManager.GetString("TrendSeriesConfigDialog_ColumnHeader_DataNumber", resourceCulture);
            }
        }
        
        internal static string TrendSeriesConfigDialog_ColumnHeader_Dot {
            get {
                return ResourceManager.GetString("TrendSeriesConfigDialog_ColumnHeader_Dot", resourceCulture);
            }
        }
        
        internal static string TrendSeriesConfigDialog_ColumnHeader_Line {
            get {
                return ResourceManager.GetString("TrendSeriesConfigDialog_ColumnHeader_Line", resourceCulture);
            }
        }
        
        internal static string TrendSeriesConfigDialog_ColumnHeader_ScaleBoard {
            get {
                return ResourceManager.GetString("TrendSeriesConfigDialog_ColumnHeader_ScaleBoard", resourceCulture);
            }
        }
        
        internal static string TrendSeriesConfigDialog_ColumnHeader_View {
            get {
                return ResourceManager.GetString("TrendSeriesConfigDialog_ColumnHeader_View", resourceCulture);
            }
        }
        
        internal static string TrendSeriesConfigDialog_ColumnHeader2_Color {
            get {
                return ResourceManager.GetString("TrendSeriesConfigDialog_ColumnHeader2_Color", resourceCulture);
            }
        }
        
        internal static string TrendSeriesConfigDialog_ColumnHeader2_Size {
            get {
                return ResourceManager.GetString("TrendSeriesConfigDialog_ColumnHeader2_Size", resourceCulture);
            }
        }
        
        internal static string TrendSeriesConfigDialog_ColumnHeader2_Type {
            get {
                return ResourceManager.GetString("TrendSeriesConfigDialog_ColumnHeader2_Type", resourceCulture);
            }
        }
        
        internal static string TrendSeriesConfigDialog_ColumnHeader2_Width {
            get {
                return ResourceManager.GetString("TrendSeriesConfigDialog_ColumnHeader2_Width", resourceCulture);
            }
        }
        
        internal static string TrendSeriesConfigDialog_ScaleBoardFormat {
            get {
                return ResourceManager.GetString("TrendSeriesConfigDialog_ScaleBoardFormat", resourceCulture);
            }
        }
        
        internal static string TrendViewForm_Message_CloseOfLicense {
            get {
                return ResourceManager.GetString("TrendViewForm_Message_CloseOfLicense", resourceCulture);
            }
        }
        
        internal static string TrendViewForm_SummaryMessage_CloseOfLicense {
            get {
                return ResourceManager.GetString("TrendViewForm_SummaryMessage_CloseOfLicense", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に類似したキャッシュされていない Bitmap を検索します。
        /// </summary>
        internal static global::System.Drawing.Bitmap Update {
            get {
                object obj = ResourceManager.GetObject("Update", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に類似したキャッシュされていない Bitmap を検索します。
        /// </summary>
        internal static global::System.Drawing.Bitmap WaitMemory {
            get {
                object obj = ResourceManager.GetObject("WaitMemory", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string WaitMemoryText {
            get {
                return ResourceManager.GetString("WaitMemoryText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に類似したキャッシュされていない Bitmap を検索します。
        /// </summary>
        internal static global::System.Drawing.Bitmap ZoomIn {
            get {
                object obj = ResourceManager.GetObject("ZoomIn", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に類似したキャッシュされていない Bitmap を検索します。
        /// </summary>
        internal static global::System.Drawing.Bitmap ZoomOut {
            get {
                object obj = ResourceManager.GetObject("ZoomOut", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
    }
}
