using System;

namespace NorroRio.ProjectARC.Controls.TrendGraph
{
    /// <summary>
    /// トレンドグラフの要素のプロパティが変更されたときのイベントデータを提供します。
    /// </summary>
    public class PropertyChangedEventArgs : EventArgs
    {
        /// <summary>
        /// 変更されたプロパティの名前を取得します。
        /// </summary>
        public string PropertyName { get; private set; }

        /// <summary>
        /// 新しいインスタンスを生成します。
        /// </summary>
        /// <param name="propertyName">変更されたプロパティの名前</param>
        public PropertyChangedEventArgs(string propertyName)
        {
            this.PropertyName = propertyName;
        }
    }

    /// <summary>
    /// 操作の結果を伝えるイベントデータを提供します。
    /// </summary>
    public class ResultEventArgs : EventArgs
    {
        /// <summary>
        /// 操作によって値が変更されたかどうかを取得します。
        /// </summary>
        public bool Result { get; private set; }

        /// <summary>
        /// 新しいインスタンスを生成します。
        /// </summary>
        /// <param name="result">操作によって値が変更されたかどうか</param>
        public ResultEventArgs(bool result)
        {
            this.Result = result;
        }
    }
}
