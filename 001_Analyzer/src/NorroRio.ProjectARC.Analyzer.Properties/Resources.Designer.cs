namespace NorroRio.ProjectARC.Analyzer.Properties {
    /// <summary>
    ///   厳密に型指定されたリソース文字列などを検索するためのリソース クラスです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // またはその MSBuild 統合を使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、ResGen を
    // 実行し直すか、または VS プロジェクトをビルドし直します。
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
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("NorroRio.ProjectARC.Analyzer.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   このリソース クラスを使用したすべての検索に対して、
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
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap ABCursorArea {
            get {
                object obj = ResourceManager.GetObject("ABCursorArea", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap ABCursorAreaShow {
            get {
                object obj = ResourceManager.GetObject("ABCursorAreaShow", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string AlarmCondition_Alarm1Occurring {
            get {
                return ResourceManager.GetString("AlarmCondition_Alarm1Occurring", resourceCulture);
            }
        }
        
        internal static string AlarmCondition_Alarm2Occurring {
            get {
                return ResourceManager.GetString("AlarmCondition_Alarm2Occurring", resourceCulture);
            }
        }
        
        internal static string AlarmCondition_Alarm3Occurring {
            get {
                return ResourceManager.GetString("AlarmCondition_Alarm3Occurring", resourceCulture);
            }
        }
        
        internal static string AlarmCondition_Alarm4Occurring {
            get {
                return ResourceManager.GetString("AlarmCondition_Alarm4Occurring", resourceCulture);
            }
        }
        
        internal static string AlarmCondition_AlarmOccurring {
            get {
                return ResourceManager.GetString("AlarmCondition_AlarmOccurring", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap AllArea {
            get {
                object obj = ResourceManager.GetObject("AllArea", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap AllAreaShow {
            get {
                object obj = ResourceManager.GetObject("AllAreaShow", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string AnalysisData_ColumnCaption_AlarmStatusA {
            get {
                return ResourceManager.GetString("AnalysisData_ColumnCaption_AlarmStatusA", resourceCulture);
            }
        }
        
        internal static string AnalysisData_ColumnCaption_AlarmStatusB {
            get {
                return ResourceManager.GetString("AnalysisData_ColumnCaption_AlarmStatusB", resourceCulture);
            }
        }
        
        internal static string AnalysisData_ColumnCaption_AverageAll {
            get {
                return ResourceManager.GetString("AnalysisData_ColumnCaption_AverageAll", resourceCulture);
            }
        }
        
        internal static string AnalysisData_ColumnCaption_AverageCursor {
            get {
                return ResourceManager.GetString("AnalysisData_ColumnCaption_AverageCursor", resourceCulture);
            }
        }
        
        internal static string AnalysisData_ColumnCaption_CursorA {
            get {
                return ResourceManager.GetString("AnalysisData_ColumnCaption_CursorA", resourceCulture);
            }
        }
        
        internal static string AnalysisData_ColumnCaption_CursorAB {
            get {
                return ResourceManager.GetString("AnalysisData_ColumnCaption_CursorAB", resourceCulture);
            }
        }
        
        internal static string AnalysisData_ColumnCaption_CursorB {
            get {
                return ResourceManager.GetString("AnalysisData_ColumnCaption_CursorB", resourceCulture);
            }
        }
        
        internal static string AnalysisData_ColumnCaption_DataNumber {
            get {
                return ResourceManager.GetString("AnalysisData_ColumnCaption_DataNumber", resourceCulture);
            }
        }
        
        internal static string AnalysisData_ColumnCaption_Legend {
            get {
                return ResourceManager.GetString("AnalysisData_ColumnCaption_Legend", resourceCulture);
            }
        }
        
        internal static string AnalysisData_ColumnCaption_MaxAll {
            get {
                return ResourceManager.GetString("AnalysisData_ColumnCaption_MaxAll", resourceCulture);
            }
        }
        
        internal static string AnalysisData_ColumnCaption_MaxCursor {
            get {
                return ResourceManager.GetString("AnalysisData_ColumnCaption_MaxCursor", resourceCulture);
            }
        }
        
        internal static string AnalysisData_ColumnCaption_MedianAll {
            get {
                return ResourceManager.GetString("AnalysisData_ColumnCaption_MedianAll", resourceCulture);
            }
        }
        
        internal static string AnalysisData_ColumnCaption_MedianCursor {
            get {
                return ResourceManager.GetString("AnalysisData_ColumnCaption_MedianCursor", resourceCulture);
            }
        }
        
        internal static string AnalysisData_ColumnCaption_MinAll {
            get {
                return ResourceManager.GetString("AnalysisData_ColumnCaption_MinAll", resourceCulture);
            }
        }
        
        internal static string AnalysisData_ColumnCaption_MinCursor {
            get {
                return ResourceManager.GetString("AnalysisData_ColumnCaption_MinCursor", resourceCulture);
            }
        }
        
        internal static string AnalysisData_ColumnCaption_Scale {
            get {
                return ResourceManager.GetString("AnalysisData_ColumnCaption_Scale", resourceCulture);
            }
        }
        
        internal static string AnalysisData_ColumnCaption_SDAll {
            get {
                return ResourceManager.GetString("AnalysisData_ColumnCaption_SDAll", resourceCulture);
            }
        }
        
        internal static string AnalysisData_ColumnCaption_SDCursor {
            get {
                return ResourceManager.GetString("AnalysisData_ColumnCaption_SDCursor", resourceCulture);
            }
        }
        
        internal static string AnalysisData_ColumnCaption_Unit {
            get {
                return ResourceManager.GetString("AnalysisData_ColumnCaption_Unit", resourceCulture);
            }
        }
        
        internal static string AnalysisData_DateTimeFormat {
            get {
                return ResourceManager.GetString("AnalysisData_DateTimeFormat", resourceCulture);
            }
        }
        
        internal static string AnalysisData_Format_Scale {
            get {
                return ResourceManager.GetString("AnalysisData_Format_Scale", resourceCulture);
            }
        }
        
        internal static string AnalysisData_InvalidText {
            get {
                return ResourceManager.GetString("AnalysisData_InvalidText", resourceCulture);
            }
        }
        
        internal static string AnalysisData_RowCaption_DateTime {
            get {
                return ResourceManager.GetString("AnalysisData_RowCaption_DateTime", resourceCulture);
            }
        }
        
        internal static string AnalysisData_TimeSpanFormat {
            get {
                return ResourceManager.GetString("AnalysisData_TimeSpanFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap AnalyzeFileConfig {
            get {
                object obj = ResourceManager.GetObject("AnalyzeFileConfig", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string AnalyzeFileConfigDialog_NotSettingFileNameMessage {
            get {
                return ResourceManager.GetString("AnalyzeFileConfigDialog_NotSettingFileNameMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Area {
            get {
                object obj = ResourceManager.GetObject("Area", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap AreaShow {
            get {
                object obj = ResourceManager.GetObject("AreaShow", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap AutoCollection {
            get {
                object obj = ResourceManager.GetObject("AutoCollection", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap AutoCollectionStop {
            get {
                object obj = ResourceManager.GetObject("AutoCollectionStop", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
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
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Close {
            get {
                object obj = ResourceManager.GetObject("Close", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap CollectionConfig {
            get {
                object obj = ResourceManager.GetObject("CollectionConfig", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string CompressEntry_InvalidTypeHasBeenSpecifiedFormat {
            get {
                return ResourceManager.GetString("CompressEntry_InvalidTypeHasBeenSpecifiedFormat", resourceCulture);
            }
        }
        
        internal static string DataConfigRecord_Alarm1 {
            get {
                return ResourceManager.GetString("DataConfigRecord_Alarm1", resourceCulture);
            }
        }
        
        internal static string DataConfigRecord_Alarm2 {
            get {
                return ResourceManager.GetString("DataConfigRecord_Alarm2", resourceCulture);
            }
        }
        
        internal static string DataConfigRecord_Alarm3 {
            get {
                return ResourceManager.GetString("DataConfigRecord_Alarm3", resourceCulture);
            }
        }
        
        internal static string DataConfigRecord_Alarm4 {
            get {
                return ResourceManager.GetString("DataConfigRecord_Alarm4", resourceCulture);
            }
        }
        
        internal static string DataKind_MarkerText {
            get {
                return ResourceManager.GetString("DataKind_MarkerText", resourceCulture);
            }
        }
        
        internal static string DataKind_Message {
            get {
                return ResourceManager.GetString("DataKind_Message", resourceCulture);
            }
        }
        
        internal static string DataKind_NumberData {
            get {
                return ResourceManager.GetString("DataKind_NumberData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap DataView {
            get {
                object obj = ResourceManager.GetObject("DataView", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap DayReport {
            get {
                object obj = ResourceManager.GetObject("DayReport", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string DayReportDialog_FileOutputSuccessMessage {
            get {
                return ResourceManager.GetString("DayReportDialog_FileOutputSuccessMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap DayRportPrint {
            get {
                object obj = ResourceManager.GetObject("DayRportPrint", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap DetailGrid {
            get {
                object obj = ResourceManager.GetObject("DetailGrid", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap DetailGridShow {
            get {
                object obj = ResourceManager.GetObject("DetailGridShow", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Down {
            get {
                object obj = ResourceManager.GetObject("Down", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Expansion {
            get {
                object obj = ResourceManager.GetObject("Expansion", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Export {
            get {
                object obj = ResourceManager.GetObject("Export", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Extraction {
            get {
                object obj = ResourceManager.GetObject("Extraction", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string ExtractionAreaType_ABCursor {
            get {
                return ResourceManager.GetString("ExtractionAreaType_ABCursor", resourceCulture);
            }
        }
        
        internal static string ExtractionAreaType_All {
            get {
                return ResourceManager.GetString("ExtractionAreaType_All", resourceCulture);
            }
        }
        
        internal static string ExtractionAreaType_CurrentView {
            get {
                return ResourceManager.GetString("ExtractionAreaType_CurrentView", resourceCulture);
            }
        }
        
        internal static string ExtractionAreaType_Designate {
            get {
                return ResourceManager.GetString("ExtractionAreaType_Designate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Folder {
            get {
                object obj = ResourceManager.GetObject("Folder", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Gear {
            get {
                object obj = ResourceManager.GetObject("Gear", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Help {
            get {
                object obj = ResourceManager.GetObject("Help", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Left {
            get {
                object obj = ResourceManager.GetObject("Left", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap LegendConfig {
            get {
                object obj = ResourceManager.GetObject("LegendConfig", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string LegendType_AnalysisData_Display {
            get {
                return ResourceManager.GetString("LegendType_AnalysisData_Display", resourceCulture);
            }
        }
        
        internal static string LegendType_BarGraph_Display {
            get {
                return ResourceManager.GetString("LegendType_BarGraph_Display", resourceCulture);
            }
        }
        
        internal static string LegendType_StackedBarGraph_Display {
            get {
                return ResourceManager.GetString("LegendType_StackedBarGraph_Display", resourceCulture);
            }
        }
        
        internal static string ListViewConfigDialog_Caption_Interval {
            get {
                return ResourceManager.GetString("ListViewConfigDialog_Caption_Interval", resourceCulture);
            }
        }
        
        internal static string ListViewDialog_CancelExportMessage {
            get {
                return ResourceManager.GetString("ListViewDialog_CancelExportMessage", resourceCulture);
            }
        }
        
        internal static string ListViewDialog_Export {
            get {
                return ResourceManager.GetString("ListViewDialog_Export", resourceCulture);
            }
        }
        
        internal static string ListViewDialog_ExportFilter {
            get {
                return ResourceManager.GetString("ListViewDialog_ExportFilter", resourceCulture);
            }
        }
        
        internal static string ListViewDialog_MarkerText {
            get {
                return ResourceManager.GetString("ListViewDialog_MarkerText", resourceCulture);
            }
        }
        
        internal static string ListViewDialog_MemoryDataList {
            get {
                return ResourceManager.GetString("ListViewDialog_MemoryDataList", resourceCulture);
            }
        }
        
        internal static string ListViewDialog_Message {
            get {
                return ResourceManager.GetString("ListViewDialog_Message", resourceCulture);
            }
        }
        
        internal static string ListViewDialog_SuccessExportMessage {
            get {
                return ResourceManager.GetString("ListViewDialog_SuccessExportMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap MakerText {
            get {
                object obj = ResourceManager.GetObject("MakerText", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap MakerTextShow {
            get {
                object obj = ResourceManager.GetObject("MakerTextShow", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap MessageInput {
            get {
                object obj = ResourceManager.GetObject("MessageInput", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap MessageText {
            get {
                object obj = ResourceManager.GetObject("MessageText", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap MessageTextShow {
            get {
                object obj = ResourceManager.GetObject("MessageTextShow", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string MethodType_AndFewer {
            get {
                return ResourceManager.GetString("MethodType_AndFewer", resourceCulture);
            }
        }
        
        internal static string MethodType_AndOver {
            get {
                return ResourceManager.GetString("MethodType_AndOver", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap MonthReport {
            get {
                object obj = ResourceManager.GetObject("MonthReport", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string MonthReportDialog_FileOutputSuccessMessage {
            get {
                return ResourceManager.GetString("MonthReportDialog_FileOutputSuccessMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap MonthReportPrint {
            get {
                object obj = ResourceManager.GetObject("MonthReportPrint", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap NewFile {
            get {
                object obj = ResourceManager.GetObject("NewFile", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap NewSave {
            get {
                object obj = ResourceManager.GetObject("NewSave", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap NoneGrid {
            get {
                object obj = ResourceManager.GetObject("NoneGrid", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap NoneGridShow {
            get {
                object obj = ResourceManager.GetObject("NoneGridShow", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string NumberDataKind_Alarm {
            get {
                return ResourceManager.GetString("NumberDataKind_Alarm", resourceCulture);
            }
        }
        
        internal static string NumberDataKind_All {
            get {
                return ResourceManager.GetString("NumberDataKind_All", resourceCulture);
            }
        }
        
        internal static string NumberDataKind_AverageValue {
            get {
                return ResourceManager.GetString("NumberDataKind_AverageValue", resourceCulture);
            }
        }
        
        internal static string NumberDataKind_DesignatedValue {
            get {
                return ResourceManager.GetString("NumberDataKind_DesignatedValue", resourceCulture);
            }
        }
        
        internal static string NumberDataKind_MaximumValue {
            get {
                return ResourceManager.GetString("NumberDataKind_MaximumValue", resourceCulture);
            }
        }
        
        internal static string NumberDataKind_MiddleValue {
            get {
                return ResourceManager.GetString("NumberDataKind_MiddleValue", resourceCulture);
            }
        }
        
        internal static string NumberDataKind_MinimumValue {
            get {
                return ResourceManager.GetString("NumberDataKind_MinimumValue", resourceCulture);
            }
        }
        
        internal static string NumberDataKind_StandardDeviation {
            get {
                return ResourceManager.GetString("NumberDataKind_StandardDeviation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Printer {
            get {
                object obj = ResourceManager.GetObject("Printer", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string PrintInfoSettingDialog_Validate_CustomSetting {
            get {
                return ResourceManager.GetString("PrintInfoSettingDialog_Validate_CustomSetting", resourceCulture);
            }
        }
        
        internal static string PrintInfoSettingDialog_Validate_Interval {
            get {
                return ResourceManager.GetString("PrintInfoSettingDialog_Validate_Interval", resourceCulture);
            }
        }
        
        internal static string PrintInfoSettingDialog_Validate_PageSpan {
            get {
                return ResourceManager.GetString("PrintInfoSettingDialog_Validate_PageSpan", resourceCulture);
            }
        }
        
        internal static string Report_Exception_ExcelNotFound {
            get {
                return ResourceManager.GetString("Report_Exception_ExcelNotFound", resourceCulture);
            }
        }
        
        internal static string Report_ProgressFormat_Daily {
            get {
                return ResourceManager.GetString("Report_ProgressFormat_Daily", resourceCulture);
            }
        }
        
        internal static string Report_ProgressFormat_Monthly {
            get {
                return ResourceManager.GetString("Report_ProgressFormat_Monthly", resourceCulture);
            }
        }
        
        internal static string Report_ProgressTitle {
            get {
                return ResourceManager.GetString("Report_ProgressTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap ReportConfig {
            get {
                object obj = ResourceManager.GetObject("ReportConfig", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string ReportUtil_ConfirmWriteMessageFormat {
            get {
                return ResourceManager.GetString("ReportUtil_ConfirmWriteMessageFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Right {
            get {
                object obj = ResourceManager.GetObject("Right", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Save {
            get {
                object obj = ResourceManager.GetObject("Save", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap ScaleConfig {
            get {
                object obj = ResourceManager.GetObject("ScaleConfig", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Scripts {
            get {
                object obj = ResourceManager.GetObject("Scripts", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap ScriptsShow {
            get {
                object obj = ResourceManager.GetObject("ScriptsShow", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap SeriesConfig {
            get {
                object obj = ResourceManager.GetObject("SeriesConfig", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string Shared_CanNotSelectMultipleTargetDaySuffix_None {
            get {
                return ResourceManager.GetString("Shared_CanNotSelectMultipleTargetDaySuffix_None", resourceCulture);
            }
        }
        
        internal static string Shared_FailedFileReadFormat {
            get {
                return ResourceManager.GetString("Shared_FailedFileReadFormat", resourceCulture);
            }
        }
        
        internal static string Shared_FailedFileWriteFormat {
            get {
                return ResourceManager.GetString("Shared_FailedFileWriteFormat", resourceCulture);
            }
        }
        
        internal static string Shared_FailedOutputFormat {
            get {
                return ResourceManager.GetString("Shared_FailedOutputFormat", resourceCulture);
            }
        }
        
        internal static string Shared_FailedPrintFormat {
            get {
                return ResourceManager.GetString("Shared_FailedPrintFormat", resourceCulture);
            }
        }
        
        internal static string Shared_FileNameHasNotBeenSet {
            get {
                return ResourceManager.GetString("Shared_FileNameHasNotBeenSet", resourceCulture);
            }
        }
        
        internal static string Shared_InvalidFileName {
            get {
                return ResourceManager.GetString("Shared_InvalidFileName", resourceCulture);
            }
        }
        
        internal static string Shared_NullOrEmptyMessageFormat {
            get {
                return ResourceManager.GetString("Shared_NullOrEmptyMessageFormat", resourceCulture);
            }
        }
        
        internal static string Shared_OutputDestinationFolderHasNotBeenSet {
            get {
                return ResourceManager.GetString("Shared_OutputDestinationFolderHasNotBeenSet", resourceCulture);
            }
        }
        
        internal static string Shared_ReportTemplateFilter {
            get {
                return ResourceManager.GetString("Shared_ReportTemplateFilter", resourceCulture);
            }
        }
        
        internal static string Shared_TargetDayHasNotBeenSelected {
            get {
                return ResourceManager.GetString("Shared_TargetDayHasNotBeenSelected", resourceCulture);
            }
        }
        
        internal static string Shared_TemplateFileNotFound {
            get {
                return ResourceManager.GetString("Shared_TemplateFileNotFound", resourceCulture);
            }
        }
        
        internal static string Shared_TemplateHasNotBeenSet {
            get {
                return ResourceManager.GetString("Shared_TemplateHasNotBeenSet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap SpanTrendPrint {
            get {
                object obj = ResourceManager.GetObject("SpanTrendPrint", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap StandardGrid {
            get {
                object obj = ResourceManager.GetObject("StandardGrid", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap StandardGridShow {
            get {
                object obj = ResourceManager.GetObject("StandardGridShow", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string StringCompareType_All {
            get {
                return ResourceManager.GetString("StringCompareType_All", resourceCulture);
            }
        }
        
        internal static string StringCompareType_Contain {
            get {
                return ResourceManager.GetString("StringCompareType_Contain", resourceCulture);
            }
        }
        
        internal static string StringCompareType_Match {
            get {
                return ResourceManager.GetString("StringCompareType_Match", resourceCulture);
            }
        }
        
        internal static string StringCompareType_NotContain {
            get {
                return ResourceManager.GetString("StringCompareType_NotContain", resourceCulture);
            }
        }
        
        internal static string SuffixType_DateTimeDay {
            get {
                return ResourceManager.GetString("SuffixType_DateTimeDay", resourceCulture);
            }
        }
        
        internal static string SuffixType_DateTimeMonth {
            get {
                return ResourceManager.GetString("SuffixType_DateTimeMonth", resourceCulture);
            }
        }
        
        internal static string SuffixType_None {
            get {
                return ResourceManager.GetString("SuffixType_None", resourceCulture);
            }
        }
        
        internal static string SuffixType_SequentialNumber {
            get {
                return ResourceManager.GetString("SuffixType_SequentialNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap TrendAreaConfig {
            get {
                object obj = ResourceManager.GetObject("TrendAreaConfig", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap TrendPrint {
            get {
                object obj = ResourceManager.GetObject("TrendPrint", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string TrendSeriesConfigDialog_ColumnHeader_Alarm1 {
            get {
                return ResourceManager.GetString("TrendSeriesConfigDialog_ColumnHeader_Alarm1", resourceCulture);
            }
        }
        
        internal static string TrendSeriesConfigDialog_ColumnHeader_Alarm2 {
            get {
                return ResourceManager.GetString("TrendSeriesConfigDialog_ColumnHeader_Alarm2", resourceCulture);
            }
        }
        
        internal static string TrendSeriesConfigDialog_ColumnHeader_Alarm3 {
            get {
                return ResourceManager.GetString("TrendSeriesConfigDialog_ColumnHeader_Alarm3", resourceCulture);
            }
        }
        
        internal static string TrendSeriesConfigDialog_ColumnHeader_Alarm4 {
            get {
                return ResourceManager.GetString("TrendSeriesConfigDialog_ColumnHeader_Alarm4", resourceCulture);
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
        
        internal static string TrendSeriesConfigDialog_ColumnHeader2_AlarmType {
            get {
                return ResourceManager.GetString("TrendSeriesConfigDialog_ColumnHeader2_AlarmType", resourceCulture);
            }
        }
        
        internal static string TrendSeriesConfigDialog_ColumnHeader2_Color {
            get {
                return ResourceManager.GetString("TrendSeriesConfigDialog_ColumnHeader2_Color", resourceCulture);
            }
        }
        
        internal static string TrendSeriesConfigDialog_ColumnHeader2_DotType {
            get {
                return ResourceManager.GetString("TrendSeriesConfigDialog_ColumnHeader2_DotType", resourceCulture);
            }
        }
        
        internal static string TrendSeriesConfigDialog_ColumnHeader2_LineType {
            get {
                return ResourceManager.GetString("TrendSeriesConfigDialog_ColumnHeader2_LineType", resourceCulture);
            }
        }
        
        internal static string TrendSeriesConfigDialog_ColumnHeader2_Priority {
            get {
                return ResourceManager.GetString("TrendSeriesConfigDialog_ColumnHeader2_Priority", resourceCulture);
            }
        }
        
        internal static string TrendSeriesConfigDialog_ColumnHeader2_Size {
            get {
                return ResourceManager.GetString("TrendSeriesConfigDialog_ColumnHeader2_Size", resourceCulture);
            }
        }
        
        internal static string TrendSeriesConfigDialog_ColumnHeader2_Width {
            get {
                return ResourceManager.GetString("TrendSeriesConfigDialog_ColumnHeader2_Width", resourceCulture);
            }
        }
        
        internal static string TrendSeriesConfigDialog_MessageFormat_PriorityDuplication {
            get {
                return ResourceManager.GetString("TrendSeriesConfigDialog_MessageFormat_PriorityDuplication", resourceCulture);
            }
        }
        
        internal static string TrendSeriesConfigDialog_ScaleBoardFormat {
            get {
                return ResourceManager.GetString("TrendSeriesConfigDialog_ScaleBoardFormat", resourceCulture);
            }
        }
        
        internal static string TrendViewForm_WindowTitle {
            get {
                return ResourceManager.GetString("TrendViewForm_WindowTitle", resourceCulture);
            }
        }
        
        internal static string TrendViewForm_ZilFilter {
            get {
                return ResourceManager.GetString("TrendViewForm_ZilFilter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Up {
            get {
                object obj = ResourceManager.GetObject("Up", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
