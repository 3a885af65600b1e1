using System;
using System.Collections.Generic;
using System.Drawing;

namespace NorroRio.ProjectARC.Controls.TrendGraph
{
    /// <summary>
    /// グラフ領域に手書きした1枚の図（複数の線）を表します。
    /// </summary>
    public class ScriptMetaData
    {
        /// <summary>
        /// 新しいインスタンスを生成します。
        /// </summary>
        /// <param name="datas">手書きの線</param>
        public ScriptMetaData(List<ScriptData> datas)
        {
            this.Datas = datas;
            this.Visible = true;
        }

        /// <summary>
        /// 手書きの線を取得します。
        /// </summary>
        public List<ScriptData> Datas { get; private set; }

        /// <summary>
        /// 表示するかどうかを取得または設定します。
        /// </summary>
        public bool Visible { get; set; }
    }

    /// <summary>
    /// 手書きした1本の線を表します。
    /// </summary>
    public class ScriptData
    {
        /// <summary>
        /// 新しいインスタンスを生成します。
        /// </summary>
        /// <param name="width">線の太さ</param>
        /// <param name="color">線の色</param>
        /// <param name="scripts">線の通る点</param>
        public ScriptData(int width, Color color, List<ScriptInfo> scripts)
        {
            this.Width = width;
            this.Color = color;
            this.Scripts = scripts;
        }

        /// <summary>
        /// 線の太さを取得します。
        /// </summary>
        public int Width { get; private set; }

        /// <summary>
        /// 線の色を取得します。
        /// </summary>
        public Color Color { get; private set; }

        /// <summary>
        /// 線の通る点を取得します。
        /// </summary>
        public List<ScriptInfo> Scripts { get; private set; }
    }

    /// <summary>
    /// 手書きの線の通る1点（時刻と、グラフ領域に対する値方向の割合）を表します。
    /// </summary>
    public class ScriptInfo
    {
        /// <summary>
        /// 新しいインスタンスを生成します。
        /// </summary>
        /// <param name="time">時刻</param>
        /// <param name="scale">グラフ領域に対する値方向の割合（%）</param>
        public ScriptInfo(DateTime time, float scale)
        {
            this.Time = time;
            this.Scale = scale;
        }

        /// <summary>
        /// 時刻を取得します。
        /// </summary>
        public DateTime Time { get; private set; }

        /// <summary>
        /// グラフ領域に対する値方向の割合（%）を取得します。
        /// </summary>
        public float Scale { get; private set; }
    }
}
