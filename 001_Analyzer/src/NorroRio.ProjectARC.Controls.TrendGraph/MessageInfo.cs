/*
 * Defines messages anchored at a time on the graph and four ways to place them along the value
 * axis. The Create extension builds the subclass that matches a MessageType. Each subclass
 * implements GetScalePosition, which turns its setting into a pixel offset from the value-axis
 * origin, given the plot area's length along that axis. It returns null when the position cannot
 * be resolved. The colour and font setters store explicit values in nullable Source properties
 * while the getters fall back to defaults, so callers can tell an explicit setting from a default.
 * Position and Border are created in the constructor and can only be changed in place.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace NorroRio.ProjectARC.Controls.TrendGraph
{
    /// <summary>
    /// グラフ領域に表示するメッセージの縦位置（時間軸と直交する方向）の決め方を表します。
    /// </summary>
    public enum MessageType
    {
        /// <summary>
        /// グラフ領域に対する割合（%）
        /// </summary>
        Percent,

        /// <summary>
        /// グラフ領域の端からのピクセル数
        /// </summary>
        Point,

        /// <summary>
        /// 目盛りの値
        /// </summary>
        Scale,

        /// <summary>
        /// データ系列のその時刻の値
        /// </summary>
        Series,
    }

    /// <summary>
    /// <see cref="MessageType"/>の機能を拡張するメソッドのクラスです。
    /// </summary>
    public static class MessageTypeExtentions
    {
        /// <summary>
        /// 種類に対応するメッセージを生成します。
        /// </summary>
        public static MessageInfo Create(this MessageType type)
        {
            // Each call returns a new instance with default settings, and its Type property equals
            // the argument.
            switch (type)
            {
                case MessageType.Percent:
                    return new PercentMessageInfo();
                case MessageType.Point:
                    return new PointMessageInfo();
                case MessageType.Scale:
                    return new ScaleMessageInfo();
                case MessageType.Series:
                    return new SeriesMessageInfo();
                default:
                    throw new InvalidEnumArgumentException("type", (int)type, typeof(MessageType));
            }
        }
    }

    /// <summary>
    /// メッセージ枠の、基準点に対する配置を表します。
    /// </summary>
    public enum LayoutPosition
    {
        /// <summary>
        /// 基準点の右上
        /// </summary>
        TopRight,

        /// <summary>
        /// 基準点の左上
        /// </summary>
        TopLeft,

        /// <summary>
        /// 基準点の右下
        /// </summary>
        BottomRight,

        /// <summary>
        /// 基準点の左下
        /// </summary>
        BottomLeft,

        /// <summary>
        /// 基準点が中央
        /// </summary>
        Center,
    }

    /// <summary>
    /// メッセージ枠の線の種類を表します。
    /// </summary>
    public enum BorderStyle
    {
        /// <summary>
        /// 枠線なし
        /// </summary>
        None,

        /// <summary>
        /// 実線
        /// </summary>
        Solid,

        /// <summary>
        /// 破線
        /// </summary>
        Dash,

        /// <summary>
        /// 点線
        /// </summary>
        Dot,
    }

    /// <summary>
    /// メッセージ枠の配置を表します。
    /// </summary>
    public class MessagePosition
    {
        /// <summary>
        /// 基準点に対する枠の配置を取得または設定します。
        /// </summary>
        public LayoutPosition Layout { get; set; }

        /// <summary>
        /// 枠を基準点から値方向へずらすピクセル数を取得または設定します。ずらしたときは基準点から引き出し線を引きます。
        /// </summary>
        public float OffsetScale { get; set; }

        /// <summary>
        /// 枠を基準点から時間方向へずらすピクセル数を取得または設定します。
        /// </summary>
        public float OffsetTime { get; set; }
    }

    /// <summary>
    /// メッセージ枠の線を表します。
    /// </summary>
    public class MessageBorder
    {
        /// <summary>
        /// 新しいインスタンスを生成します。
        /// </summary>
        public MessageBorder()
        {
            this.Width = 1;
            this.Style = BorderStyle.Solid;
            this.Color = Color.Black;
        }

        /// <summary>
        /// 線の太さを取得または設定します。
        /// </summary>
        public int Width { get; set; }

        /// <summary>
        /// 線の種類を取得または設定します。
        /// </summary>
        public BorderStyle Style { get; set; }

        /// <summary>
        /// 線の色を取得または設定します。
        /// </summary>
        public Color Color { get; set; }
    }

    /// <summary>
    /// グラフ領域の時刻の位置に表示するメッセージを表します。
    /// </summary>
    public abstract class MessageInfo
    {
        /// <summary>
        /// 新しいインスタンスを生成します。
        /// </summary>
        protected MessageInfo()
        {
            // Text starts as an empty string, not null. Position and Border are never null because
            // their setters are private.
            this.Text = string.Empty;
            this.Visible = true;
            this.Position = new MessagePosition();
            this.Border = new MessageBorder();
        }

        /// <summary>
        /// 縦位置の決め方を取得します。
        /// </summary>
        public abstract MessageType Type { get; }

        /// <summary>
        /// 表示する文字列を取得または設定します。
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// メッセージを付ける時刻を取得または設定します。
        /// </summary>
        public DateTime Time { get; set; }

        /// <summary>
        /// 表示するかどうかを取得または設定します。
        /// </summary>
        public bool Visible { get; set; }

        /// <summary>
        /// 明示的に設定された文字色を取得します。既定の色のときは null です。
        /// </summary>
        public Color? SourceForeColor { get; private set; }

        /// <summary>
        /// 明示的に設定された背景色を取得します。既定の色のときは null です。
        /// </summary>
        public Color? SourceBackColor { get; private set; }

        /// <summary>
        /// 明示的に設定されたフォントを取得します。既定のフォントのときは null です。
        /// </summary>
        public Font SourceFont { get; private set; }

        /// <summary>
        /// 文字色を取得または設定します。
        /// </summary>
        public Color ForeColor
        {
            // The getter returns Black while no explicit colour has been set.
            get { return this.SourceForeColor ?? Color.Black; }
            set { this.SourceForeColor = value; }
        }

        /// <summary>
        /// 背景色を取得または設定します。
        /// </summary>
        public Color BackColor
        {
            // The getter returns LightYellow while no explicit background has been set.
            get { return this.SourceBackColor ?? Color.LightYellow; }
            set { this.SourceBackColor = value; }
        }

        /// <summary>
        /// フォントを取得または設定します。null を設定すると既定のフォントになります。
        /// </summary>
        public Font Font
        {
            // Setting null stores null, so the getter falls back to Control.DefaultFont. This is
            // how the font is reset, since no ResetFont method exists.
            get { return this.SourceFont ?? Control.DefaultFont; }
            set { this.SourceFont = value; }
        }

        /// <summary>
        /// 枠の配置を取得します。
        /// </summary>
        public MessagePosition Position { get; private set; }

        /// <summary>
        /// 枠の線を取得します。
        /// </summary>
        public MessageBorder Border { get; private set; }

        /// <summary>
        /// 文字色を既定の色に戻します。
        /// </summary>
        public void ResetForeColor()
        {
            // Clearing the stored value makes ForeColor return the default again and
            // SourceForeColor report null.
            this.SourceForeColor = null;
        }

        /// <summary>
        /// 背景色を既定の色に戻します。
        /// </summary>
        public void ResetBackColor()
        {
            this.SourceBackColor = null;
        }

        /// <summary>
        /// グラフ領域の値方向の長さに対する、基準点の位置（値方向の原点からのピクセル数）を取得します。求まらないときは null です。
        /// </summary>
        internal abstract float? GetScalePosition(TrendGraph graph, float length);
    }

    /// <summary>
    /// グラフ領域に対する割合で縦位置を決めるメッセージを表します。
    /// </summary>
    public class PercentMessageInfo : MessageInfo
    {
        /// <inheritdoc/>
        public override MessageType Type { get { return MessageType.Percent; } }

        /// <summary>
        /// グラフ領域に対する割合（%）を取得または設定します。
        /// </summary>
        public float Value { get; set; }

        internal override float? GetScalePosition(TrendGraph graph, float length)
        {
            // This is a plain proportion of the axis length. For example, length 400 and Value 25
            // give 100. The value is not clamped, so anything outside 0-100 places the message
            // outside the area. The result is never null.
            return length * this.Value / 100.0f;
        }
    }

    /// <summary>
    /// グラフ領域の端からのピクセル数で縦位置を決めるメッセージを表します。
    /// </summary>
    public class PointMessageInfo : MessageInfo
    {
        /// <inheritdoc/>
        public override MessageType Type { get { return MessageType.Point; } }

        /// <summary>
        /// グラフ領域の端（値の最小側）からのピクセル数を取得または設定します。
        /// </summary>
        public int Point { get; set; }

        internal override float? GetScalePosition(TrendGraph graph, float length)
        {
            // The pixel count is returned as is, ignoring the graph and length, so the result is
            // never null.
            return this.Point;
        }
    }

    /// <summary>
    /// 目盛りの値で縦位置を決めるメッセージを表します。
    /// </summary>
    public class ScaleMessageInfo : MessageInfo
    {
        /// <inheritdoc/>
        public override MessageType Type { get { return MessageType.Scale; } }

        /// <summary>
        /// 目盛りの値を取得または設定します。
        /// </summary>
        public double Value { get; set; }

        /// <summary>
        /// 目盛りの名前を取得または設定します。
        /// </summary>
        public string ScaleName { get; set; }

        internal override float? GetScalePosition(TrendGraph graph, float length)
        {
            // The first scale whose Name equals ScaleName by ordinal comparison is used. If no
            // scale matches, the result is null, and a NaN ratio also gives null. For example, a
            // ratio of 0.5 with length 400 gives 200.
            foreach (AxisScale scale in graph.AxisScales)
            {
                if (scale.Name == this.ScaleName)
                {
                    double ratio = scale.ToRatio(this.Value);
                    return double.IsNaN(ratio) ? (float?)null : (float)(ratio * length);
                }
            }
            return null;
        }
    }

    /// <summary>
    /// データ系列のその時刻の値で縦位置を決めるメッセージを表します。
    /// </summary>
    public class SeriesMessageInfo : MessageInfo
    {
        /// <inheritdoc/>
        public override MessageType Type { get { return MessageType.Series; } }

        /// <summary>
        /// データ系列の名前を取得または設定します。
        /// </summary>
        public string SeriesName { get; set; }

        internal override float? GetScalePosition(TrendGraph graph, float length)
        {
            // The first series with a matching name decides the result, and any later series with
            // the same name is ignored.
            foreach (Series series in graph.Series)
            {
                if (series.Name == this.SeriesName)
                {
                    // The value is taken at the message's own Time. A missing point, an abnormal
                    // point, or a series with no axis scale all make the message unplaceable.
                    PlotData data = series.GetPlotData(this.Time);
                    AxisScale scale = series.GetAxisScale();
                    if (data == null || !data.IsNormal || scale == null)
                    {
                        return null;
                    }
                    // The data value is converted with the series' own axis scale rather than a
                    // named scale, and then follows the same NaN-to-null rule as ScaleMessageInfo.
                    double ratio = scale.ToRatio(data.Data);
                    return double.IsNaN(ratio) ? (float?)null : (float)(ratio * length);
                }
            }
            return null;
        }
    }
}
