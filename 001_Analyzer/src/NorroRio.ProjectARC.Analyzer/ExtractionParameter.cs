using System;


namespace NorroRio.ProjectARC.Analyzer
{
    /// <summary>
    /// データ抽出条件クラス
    /// </summary>
    public class ExtractionParameter
    {
        /// <summary>
        /// 対象データキーワード
        /// </summary>
        public ExtractionAreaType ExtractionAreaType { get; set; }

        /// <summary>
        /// 表示範囲 開始時刻
        /// </summary>
        public DateTime StartTime { get; set; }

        /// <summary>
        /// 表示範囲 終了時刻
        /// </summary>
        public DateTime EndTime { get; set; }

        /// <summary>
        /// データ種類
        /// </summary>
        public DataKind DataKind { get; set; }

        /// <summary>
        /// 数値分類
        /// </summary>
        public NumberDataKind? NumberDataKind { get; set; }

        /// <summary>
        /// 文字列条件
        /// </summary>
        public StringCompareType? StringCompareType { get; set; }

        /// <summary>
        /// 指定値
        /// </summary>
        public decimal DesignateValue { get; set; }

        /// <summary>
        /// 指定文字列
        /// </summary>
        public string DesignateMessage { get; set; }

        /// <summary>
        /// 指定条件
        /// </summary>
        public MethodType? DesignateConditon { get; set; }

        /// <summary>
        /// アラーム条件
        /// </summary>
        public AlarmCondition? AlarmCondition { get; set; }

        /// <summary>
        /// データ項目名
        /// </summary>
        public string DataName { get; set; }
        
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ExtractionParameter()
        {
            // These defaults mean no restriction. The whole area is used, and the time span runs
            // from DateTime.MinValue to DateTime.MaxValue. The nullable settings start with
            // values, not null. The designated value is 0 and the message and data name are empty,
            // so a caller that sets nothing gets the broadest extraction for numeric data.
            ExtractionAreaType = Analyzer.ExtractionAreaType.All;
            StartTime = DateTime.MinValue;
            EndTime = DateTime.MaxValue;
            DataKind = Analyzer.DataKind.NumberData;
            NumberDataKind = Analyzer.NumberDataKind.All;
            StringCompareType = Analyzer.StringCompareType.All;
            DesignateValue = 0;
            DesignateMessage = string.Empty;
            DesignateConditon = Analyzer.MethodType.Match;
            AlarmCondition = Analyzer.AlarmCondition.Alarm;
            DataName = string.Empty;
        }
    }
}
