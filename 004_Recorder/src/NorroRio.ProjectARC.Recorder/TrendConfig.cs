namespace NorroRio.ProjectARC.Recorder
{
    /// <summary>
    /// トレンドビューの表示設定（１つのグループ分）
    /// </summary>
    public class TrendConfig
    {
        /// <summary>
        /// データ系列の表示設定
        /// </summary>
        public TrendSeriesConfig Series { get; set; }

        /// <summary>
        /// 目盛りの表示設定
        /// </summary>
        public TrendAxisScaleConfig Axis { get; set; }

        /// <summary>
        /// グラフ領域の表示設定
        /// </summary>
        public TrendAreaConfig Area { get; set; }

        /// <summary>
        /// 凡例の表示設定
        /// </summary>
        public TrendLegendConfig Legend { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public TrendConfig()
        {
            Series = new TrendSeriesConfig();
            Axis = new TrendAxisScaleConfig();
            Area = new TrendAreaConfig();
            Legend = new TrendLegendConfig();
        }
    }
}
