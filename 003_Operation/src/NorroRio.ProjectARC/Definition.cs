namespace NorroRio.ProjectARC
{
    /// <summary>
    /// アプリケーション全体で使う定数を定義します。
    /// </summary>
    public static class Definition
    {
        #region 文字

        /// <summary>
        /// 空白
        /// </summary>
        public const string Space = " ";

        /// <summary>
        /// 空白文字
        /// </summary>
        public const char SpaceChar = ' ';

        /// <summary>
        /// アンダーバー文字（ファイル名の連番の区切り）
        /// </summary>
        public const char UnderBarChar = '_';

        /// <summary>
        /// すべてのファイルを表すワイルドカード
        /// </summary>
        public const string WildCard = "*";

        /// <summary>
        /// アドレスとポート番号をつなぐ文字列（"IP:ポート"）
        /// </summary>
        public const string AddressConjunction = ":";

        /// <summary>
        /// 詳細情報がないときの表示文字列
        /// </summary>
        public const string NonDetailText = "詳細不明";

        /// <summary>
        /// 既定のフォント名
        /// </summary>
        public const string DefaultFontFamily = "MS UI Gothic";

        /// <summary>
        /// フォントの表示書式（{0}:フォント名, {1}:サイズ）
        /// </summary>
        public const string FontFormat = "{0}, {1}pt";

        /// <summary>
        /// データのキーの書式（{0}:データ番号, {1}:データ名）
        /// </summary>
        public const string KeyFormat = "{0}:{1}";

        #endregion

        #region グリッドのスタイル名

        /// <summary>
        /// 情報行のスタイル名
        /// </summary>
        public const string InformationStyle = "InformationStyle";

        /// <summary>
        /// 警告行のスタイル名
        /// </summary>
        public const string WarningStyle = "WarningStyle";

        /// <summary>
        /// エラー行のスタイル名
        /// </summary>
        public const string ErrorStyle = "ErrorStyle";

        /// <summary>
        /// 偶数行のスタイル名
        /// </summary>
        public const string EvenStyleName = "EvenStyle";

        /// <summary>
        /// 奇数行のスタイル名
        /// </summary>
        public const string UnevenStyleName = "UnevenStyle";

        /// <summary>
        /// 警報セルのスタイル名
        /// </summary>
        public const string AlarmStyleName = "AlarmStyle";

        #endregion

        #region ファイル

        /// <summary>
        /// 解析ファイルの拡張子
        /// </summary>
        public const string ZilFileExtension = ".licz";

        /// <summary>
        /// FTP の一覧の文字コード
        /// </summary>
        public const string EncodeShiftJIS = "Shift_JIS";

        /// <summary>
        /// FTP の詳細一覧でディレクトリを表す文字列
        /// </summary>
        public const string FTPDirName = "<DIR>";

        /// <summary>
        /// FTP の詳細一覧の日付と時刻をつないだ文字列の書式
        /// </summary>
        public const string FTPTimeFormat = "MM-dd-yyhh:mmtt";

        /// <summary>
        /// 日時を付けたファイル名の書式（{0}:名前, {1}:日時, {2}:拡張子）
        /// </summary>
        public const string DateTimeFileFormat = "{0}_{1}{2}";

        /// <summary>
        /// 連番を付けたファイル名の書式（{0}:名前, {1}:連番, {2}:拡張子）
        /// </summary>
        public const string SequenceNumberFileFormat = "{0}_{1}{2}";

        /// <summary>
        /// ファイル名に付ける日時（分まで）の書式
        /// </summary>
        public const string DateTimeMinuteFormat = "yyyyMMddHHmm";

        /// <summary>
        /// ファイル名に付ける日時（時まで）の書式
        /// </summary>
        public const string DateTimeHourFormat = "yyyyMMddHH";

        /// <summary>
        /// ファイル名に付ける日付の書式
        /// </summary>
        public const string DateTimeDayFormat = "yyyyMMdd";

        /// <summary>
        /// ファイル名に付ける年月の書式
        /// </summary>
        public const string DateTimeMonthFormat = "yyyyMM";

        /// <summary>
        /// 一覧に表示する日時の書式
        /// </summary>
        public const string DateTimeCustomFormat = "yyyy/MM/dd HH:mm:ss";

        /// <summary>
        /// 抽出条件に入力する日時の書式
        /// </summary>
        public const string DateTimeCustomFormatCondition = "yyyy/MM/dd HH:mm:ss";

        #endregion

        #region サマリーのメッセージ

        /// <summary>
        /// 開始に失敗したときのメッセージ（{0}:詳細）
        /// </summary>
        public const string FailedStartMessageFormat = "開始に失敗しました。{0}";

        /// <summary>
        /// 開始したときのメッセージ
        /// </summary>
        public const string SuccessStartMessageFormat = "開始しました。";

        /// <summary>
        /// 停止したときのメッセージ
        /// </summary>
        public const string SuccessStopMessageFormat = "停止しました。";

        /// <summary>
        /// 一時停止したときのメッセージ
        /// </summary>
        public const string SuccessPauseMessageFormat = "一時停止しました。";

        /// <summary>
        /// 終了したときのメッセージ
        /// </summary>
        public const string SuccessEndMessageFormat = "終了しました。";

        /// <summary>
        /// システム時刻が変更されたときのメッセージ
        /// </summary>
        public const string SuccessTimeChangedMessageFormat = "システム時刻が変更されました。";

        /// <summary>
        /// 事象が発生したときのメッセージ（{0}:詳細）
        /// </summary>
        public const string AccrualMessageFormat = "発生：{0}";

        /// <summary>
        /// 通信エラーが発生したときのメッセージ（{0}:機器名, {1}:詳細）
        /// </summary>
        public const string AccrualCommErrorMessageFormat = "{0} 通信エラー発生：{1}";

        /// <summary>
        /// 通信エラーが解除されたときのメッセージ（{0}:機器名）
        /// </summary>
        public const string ReleaseCommErrorMessageFormat = "{0} 通信エラー解除";

        /// <summary>
        /// 通信に失敗したときのメッセージ（{0}:機器名, {1}:詳細）
        /// </summary>
        public const string FailedCommunicateMessageFormat = "{0} 通信に失敗しました。{1}";

        /// <summary>
        /// 通信に成功したときのメッセージ（{0}:機器名）
        /// </summary>
        public const string SuccessCommunicateMessageFormat = "{0} 通信に成功しました。";

        /// <summary>
        /// データメモリのエラーが発生したときのメッセージ（{0}:詳細）
        /// </summary>
        public const string MemoryErrorAccrualMessageFormat = "データメモリエラー発生：{0}";

        /// <summary>
        /// データメモリのエラーが解除されたときのメッセージ
        /// </summary>
        public const string MemoryReleaseAccrualMessageFormat = "データメモリエラー解除";

        /// <summary>
        /// 警報が発生したときのメッセージ（{0}:機器名, {1}:データ名, {2}:警報番号）
        /// </summary>
        public const string AlarmAccrualMessageFormat = "{0} {1} 警報{2} 発生";

        /// <summary>
        /// 確認済みの警報が解除されたときのメッセージ（{0}:機器名, {1}:データ名, {2}:警報番号）
        /// </summary>
        public const string AlarmConfirmedMessageFormat = "{0} {1} 警報{2} 解除（確認済み）";

        /// <summary>
        /// 警報が解除されたときのメッセージ（{0}:機器名, {1}:データ名, {2}:警報番号）
        /// </summary>
        public const string AlarmReleaseMessageFormat = "{0} {1} 警報{2} 解除";

        #endregion
    }
}
