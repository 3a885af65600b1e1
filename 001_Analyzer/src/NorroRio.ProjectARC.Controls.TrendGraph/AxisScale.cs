/*
 * Holds the settings of one value scale of the trend graph, works out where values fall on it, and
 * works out which tick values it shows. Every property setter goes through SetValue, which stores
 * a value only when it changes; if the scale belongs to an AxisScaleCollection, SetValue then has
 * the collection raise PropertyChanged and call TrendGraph.OnModelChanged. The collection keeps
 * each scale's Owner up to date on insert, replace, remove and clear, and reports each of those
 * edits as an "Items" change. ToRatio maps a value to a position along the scale, linear or
 * base-10 logarithmic, and GetTicks fills lists supplied by the caller with major and minor tick
 * values.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;

namespace NorroRio.ProjectARC.Controls.TrendGraph
{
    /// <summary>
    /// トレンドグラフの値の目盛りを表します。
    /// </summary>
    public class AxisScale
    {
        private string _name;
        private AxisDirection _direction = AxisDirection.Normal;
        private bool _enabled = true;
        private bool _isLogarithmic;
        /// <summary>
        /// Custom numeric format with up to three decimals, so 1.23456 shows as 1.235 and 12.5 as
        /// 12.5.
        /// </summary>
        private string _format = "0.###";
        private decimal _minimum = 0m;
        private decimal _maximum = 100m;
        private decimal _majorSpan = 10m;
        private string _unit = string.Empty;
        private ScaleDivide _divide = ScaleDivide.None;
        private Color _backColor = Color.White;
        private Color _axisColor = Color.Gray;
        private Color _foreColor = Color.Black;
        private Font _font = Control.DefaultFont;
        private int _width = 80;

        /// <summary>
        /// 所属するコレクションを取得します。
        /// </summary>
        internal AxisScaleCollection Owner { get; set; }

        /// <summary>
        /// 目盛りの名前を取得または設定します。
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { this.SetValue(ref _name, value, "Name"); }
        }

        /// <summary>
        /// コレクション内の位置を取得します。コレクションに属していないときは -1 です。
        /// </summary>
        public int Index
        {
            // Searches the owning collection on every read, so it reflects later edits; a detached
            // scale reports -1.
            get { return (this.Owner != null) ? this.Owner.IndexOf(this) : -1; }
        }

        /// <summary>
        /// 目盛りを表示する側を取得または設定します。
        /// </summary>
        public AxisDirection Direction
        {
            get { return _direction; }
            set { this.SetValue(ref _direction, value, "Direction"); }
        }

        /// <summary>
        /// 目盛りを表示するかどうかを取得または設定します。
        /// </summary>
        public bool Enabled
        {
            get { return _enabled; }
            set { this.SetValue(ref _enabled, value, "Enabled"); }
        }

        /// <summary>
        /// 対数目盛りかどうかを取得または設定します。
        /// </summary>
        public bool IsLogarithmic
        {
            get { return _isLogarithmic; }
            set { this.SetValue(ref _isLogarithmic, value, "IsLogarithmic"); }
        }

        /// <summary>
        /// 目盛り値の書式を取得または設定します。
        /// </summary>
        public string Format
        {
            get { return _format; }
            set { this.SetValue(ref _format, value, "Format"); }
        }

        /// <summary>
        /// 目盛りの最小値を取得または設定します。
        /// </summary>
        public decimal Minimum
        {
            get { return _minimum; }
            set { this.SetValue(ref _minimum, value, "Minimum"); }
        }

        /// <summary>
        /// 目盛りの最大値を取得または設定します。
        /// </summary>
        public decimal Maximum
        {
            get { return _maximum; }
            set { this.SetValue(ref _maximum, value, "Maximum"); }
        }

        /// <summary>
        /// 大目盛りの間隔を取得または設定します。
        /// </summary>
        public decimal MajorSpan
        {
            get { return _majorSpan; }
            set { this.SetValue(ref _majorSpan, value, "MajorSpan"); }
        }

        /// <summary>
        /// 単位を取得または設定します。
        /// </summary>
        public string Unit
        {
            get { return _unit; }
            set { this.SetValue(ref _unit, value, "Unit"); }
        }

        /// <summary>
        /// 大目盛り間の分割を取得または設定します。
        /// </summary>
        public ScaleDivide Divide
        {
            get { return _divide; }
            set { this.SetValue(ref _divide, value, "Divide"); }
        }

        /// <summary>
        /// 目盛りの背景色を取得または設定します。
        /// </summary>
        public Color BackColor
        {
            get { return _backColor; }
            set { this.SetValue(ref _backColor, value, "BackColor"); }
        }

        /// <summary>
        /// 目盛り線の色を取得または設定します。
        /// </summary>
        public Color AxisColor
        {
            get { return _axisColor; }
            set { this.SetValue(ref _axisColor, value, "AxisColor"); }
        }

        /// <summary>
        /// 目盛り値の文字色を取得または設定します。
        /// </summary>
        public Color ForeColor
        {
            get { return _foreColor; }
            set { this.SetValue(ref _foreColor, value, "ForeColor"); }
        }

        /// <summary>
        /// 目盛り値のフォントを取得または設定します。
        /// </summary>
        public Font Font
        {
            get { return _font; }
            // A null font is stored as Control.DefaultFont, so Font never becomes null through
            // this setter.
            set { this.SetValue(ref _font, value ?? Control.DefaultFont, "Font"); }
        }

        /// <summary>
        /// 目盛りの幅（縦方向の表示では高さ）をピクセルで取得または設定します。
        /// </summary>
        public int Width
        {
            get { return _width; }
            set { this.SetValue(ref _width, value, "Width"); }
        }

        /// <summary>
        /// 値を目盛りの最小値からの割合（0～1）に変換します。対数目盛りで正でない値は NaN になります。
        /// </summary>
        internal double ToRatio(double value)
        {
            // The result is not clamped: with Minimum 0 and Maximum 100, 25 gives 0.25 and 150
            // gives 1.5; with Maximum below Minimum the direction flips, and Maximum still maps to
            // 1.
            double minimum = (double)_minimum;
            double maximum = (double)_maximum;
            if (this.UsesLogarithm)
            {
                if (value <= 0.0)
                {
                    return double.NaN;
                }
                // With Minimum 1, Maximum 1000 and value 10 this gives (1 - 0) / (3 - 0) ≈ 0.333,
                // so each decade takes an equal share of the length.
                return (Math.Log10(value) - Math.Log10(minimum)) / (Math.Log10(maximum) - Math.Log10(minimum));
            }
            // An empty range would divide by zero, so it yields NaN instead.
            if (maximum == minimum)
            {
                return double.NaN;
            }
            return (value - minimum) / (maximum - minimum);
        }

        /// <summary>
        /// 対数で値の位置を決めるかどうかを取得します。範囲が正でない対数目盛りは線形で扱います。
        /// </summary>
        internal bool UsesLogarithm
        {
            // Both bounds must be positive and different for Log10 to be defined and the
            // denominator to be nonzero; otherwise IsLogarithmic is ignored, and ToRatio and
            // GetTicks both use linear math.
            get { return _isLogarithmic && _minimum > 0m && _maximum > 0m && _minimum != _maximum; }
        }

        /// <summary>
        /// 大目盛りと小目盛りの値を取得します。
        /// </summary>
        internal void GetTicks(int length, List<double> majors, List<double> minors)
        {
            // The bounds are sorted so that a reversed range still yields ticks. Both lists are
            // only appended to, never cleared, and the minors list is not kept sorted.
            double minimum = (double)Math.Min(_minimum, _maximum);
            double maximum = (double)Math.Max(_minimum, _maximum);
            // Subdivisions per major span; at 1 or less the linear branch adds no minor ticks.
            int divide = _divide.GetValue();
            if (this.UsesLogarithm)
            {
                // Gives one major tick per power of ten and, when subdivided, minor ticks at 2 to
                // 9 times that power, ignoring MajorSpan; for example, Minimum 3 and Maximum 500
                // keep majors 10 and 100 and minors 3-9, 20-90 and 200-500.
                for (int exponent = (int)Math.Floor(Math.Log10(minimum)); exponent <= (int)Math.Ceiling(Math.Log10(maximum)); exponent++)
                {
                    double decade = Math.Pow(10.0, exponent);
                    AddTick(majors, decade, minimum, maximum);
                    if (divide > 1)
                    {
                        for (int i = 2; i <= 9; i++)
                        {
                            AddTick(minors, decade * i, minimum, maximum);
                        }
                    }
                }
                return;
            }

            double span = (double)_majorSpan;
            double range = maximum - minimum;
            if (range <= 0.0)
            {
                return;
            }
            // 大目盛りが詰まりすぎるときは 1, 2, 5 系列の間隔に広げる
            int maxCount = Math.Max(2, length / 20);
            // A zero, negative or too-dense span is replaced. Example: range 730 with maxCount 10
            // gives 73, so unit is 10; factors 1, 2 and 5 give 73, 36.5 and 14.6 ticks, and factor
            // 10 gives span 100 with 7.3 ticks. Factor 10 always fits, because unit is more than a
            // tenth of range/maxCount.
            if (span <= 0.0 || range / span > maxCount)
            {
                double unit = Math.Pow(10.0, Math.Floor(Math.Log10(range / maxCount)));
                span = unit;
                foreach (double factor in new[] { 1.0, 2.0, 5.0, 10.0 })
                {
                    span = unit * factor;
                    if (range / span <= maxCount)
                    {
                        break;
                    }
                }
            }
            // The first major is the smallest multiple of span at or above the minimum: minimum 23
            // and span 10 give 30. The 1e-9 shift keeps rounding error, as in 0.30000000000000004
            // / 0.1, from skipping a major that sits on the minimum.
            double first = Math.Ceiling(minimum / span - 1e-9) * span;
            // Majors already lie in range, so they skip AddTick, and the tolerance keeps a major
            // that lands on the maximum. Minimum 23, maximum 75 and span 10 give 30, 40, 50, 60
            // and 70.
            for (int k = 0; first + span * k <= maximum + span * 1e-9; k++)
            {
                double value = first + span * k;
                majors.Add(value);
                // With divide 5, the minors after 70 are 72 and 74; AddTick drops 76 and 78
                // because they exceed 75.
                for (int i = 1; i < divide; i++)
                {
                    AddTick(minors, value + span * i / divide, minimum, maximum);
                }
            }
            // This adds the minors below the first major, which the loop above never reaches: 28,
            // 26 and 24 are kept, and 22 falls below 23.
            for (int i = 1; i < divide; i++)
            {
                AddTick(minors, first - span * i / divide, minimum, maximum);
            }
        }

        private static void AddTick(List<double> ticks, double value, double minimum, double maximum)
        {
            double margin = (maximum - minimum) * 1e-9;
            if (value >= minimum - margin && value <= maximum + margin)
            {
                ticks.Add(value);
            }
        }

        /// <summary>
        /// An assignment that EqualityComparer&lt;T&gt;.Default finds equal raises nothing, and a
        /// change on a scale outside any collection is stored without notice.
        /// </summary>
        private void SetValue<T>(ref T field, T value, string propertyName)
        {
            if (!EqualityComparer<T>.Default.Equals(field, value))
            {
                field = value;
                if (this.Owner != null)
                {
                    this.Owner.OnItemPropertyChanged(this, propertyName);
                }
            }
        }
    }

    /// <summary>
    /// トレンドグラフの目盛りの一覧を表します。
    /// </summary>
    public class AxisScaleCollection : Collection<AxisScale>
    {
        /// <summary>
        /// Every notification calls Graph without a null check.
        /// </summary>
        internal AxisScaleCollection(TrendGraph graph)
        {
            this.Graph = graph;
        }

        /// <summary>
        /// 所属するトレンドグラフを取得します。
        /// </summary>
        internal TrendGraph Graph { get; private set; }

        /// <summary>
        /// 目盛りのプロパティが変更されたとき、または目盛りが追加・削除されたときに発生します。
        /// </summary>
        public event EventHandler<PropertyChangedEventArgs> PropertyChanged;

        /// <summary>
        /// Subscribers hear of the change before the graph updates. The sender is the scale for a
        /// property change and the collection for an "Items" edit.
        /// </summary>
        internal void OnItemPropertyChanged(object sender, string propertyName)
        {
            EventHandler<PropertyChangedEventArgs> handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(sender, new PropertyChangedEventArgs(propertyName));
            }
            this.Graph.OnModelChanged();
        }

        protected override void InsertItem(int index, AxisScale item)
        {
            base.InsertItem(index, item);
            item.Owner = this;
            this.OnItemPropertyChanged(this, "Items");
        }

        protected override void SetItem(int index, AxisScale item)
        {
            // The replaced scale is detached first, so its later edits no longer notify this
            // collection.
            this[index].Owner = null;
            base.SetItem(index, item);
            item.Owner = this;
            this.OnItemPropertyChanged(this, "Items");
        }

        protected override void RemoveItem(int index)
        {
            this[index].Owner = null;
            base.RemoveItem(index);
            this.OnItemPropertyChanged(this, "Items");
        }

        protected override void ClearItems()
        {
            // Owners are cleared before the list is emptied, and the whole clear is reported as
            // one "Items" change.
            foreach (AxisScale item in this)
            {
                item.Owner = null;
            }
            base.ClearItems();
            this.OnItemPropertyChanged(this, "Items");
        }
    }
}
