/*
 * Owns the list of series and the settings shared by all of them. Every list edit sets or clears
 * each Series.Owner, so a series' notifications reach this collection only while it is a member. A
 * property change on a series is re-raised as PropertyChanged with that series as sender, and list
 * edits raise CollectionChanged. After either event the collection asks the graph to redraw
 * through OnModelChanged. Smoothing and pixel offset modes are fixed values.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Drawing.Drawing2D;

namespace NorroRio.ProjectARC.Controls.TrendGraph
{
    /// <summary>
    /// トレンドグラフのデータ系列の一覧と、系列全体の描画設定を表します。
    /// </summary>
    public class SeriesCollection : Collection<Series>
    {
        private bool _showPreterite;
        /// <summary>
        /// By default, overlaid past data is one day older than the data it overlaps.
        /// </summary>
        private TimeSpan _preteriteSpan = TimeSpan.FromDays(1.0);

        internal SeriesCollection(TrendGraph graph)
        {
            this.Graph = graph;
        }

        /// <summary>
        /// 所属するトレンドグラフを取得します。
        /// </summary>
        internal TrendGraph Graph { get; private set; }

        /// <summary>
        /// 系列が追加または削除されたときに発生します。
        /// </summary>
        public event NotifyCollectionChangedEventHandler CollectionChanged;

        /// <summary>
        /// 系列のプロパティが変更されたときに発生します。sender は変更された系列です。
        /// </summary>
        public event EventHandler<PropertyChangedEventArgs> PropertyChanged;

        /// <summary>
        /// 過去のデータ（<see cref="PreteriteSpan"/>前のデータ）を重ねて表示するかどうかを取得または設定します。
        /// </summary>
        public bool ShowPreterite
        {
            get { return _showPreterite; }
            // Changes only request a redraw; no collection event is raised for these settings.
            set { if (_showPreterite != value) { _showPreterite = value; this.Graph.OnModelChanged(); } }
        }

        /// <summary>
        /// 重ねて表示する過去のデータの時間差を取得または設定します。
        /// </summary>
        public TimeSpan PreteriteSpan
        {
            get { return _preteriteSpan; }
            set { if (_preteriteSpan != value) { _preteriteSpan = value; this.Graph.OnModelChanged(); } }
        }

        /// <summary>
        /// 系列を描画するときのスムージングモードを取得します。
        /// </summary>
        public SmoothingMode SmoothingMode
        {
            // Fixed value: series lines are always anti-aliased.
            get { return SmoothingMode.AntiAlias; }
        }

        /// <summary>
        /// 系列を描画するときのピクセルオフセットモードを取得します。
        /// </summary>
        public PixelOffsetMode PixelOffsetMode
        {
            get { return PixelOffsetMode.Half; }
        }

        internal void OnItemPropertyChanged(Series series, string propertyName)
        {
            // The handler is copied to a local first, so a subscriber removed between the null
            // check and the call cannot make it throw.
            EventHandler<PropertyChangedEventArgs> handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(series, new PropertyChangedEventArgs(propertyName));
            }
            // The redraw is requested after subscribers have run, so they can adjust state before
            // the graph repaints.
            this.Graph.OnModelChanged();
        }

        protected override void InsertItem(int index, Series item)
        {
            base.InsertItem(index, item);
            // The owner is set after the base insert, so by the time the Add event fires, Index on
            // the new series already resolves.
            item.Owner = this;
            this.OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, item, index));
        }

        protected override void SetItem(int index, Series item)
        {
            // The replaced series is detached before the swap, so it stops forwarding
            // notifications to this collection.
            Series oldItem = this[index];
            oldItem.Owner = null;
            base.SetItem(index, item);
            item.Owner = this;
            this.OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Replace, item, oldItem, index));
        }

        protected override void RemoveItem(int index)
        {
            Series oldItem = this[index];
            oldItem.Owner = null;
            base.RemoveItem(index);
            this.OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, oldItem, index));
        }

        protected override void ClearItems()
        {
            // Every series is detached before the list is emptied. The Reset event carries no
            // items, so handlers can't see which series were removed.
            foreach (Series item in this)
            {
                item.Owner = null;
            }
            base.ClearItems();
            this.OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        private void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            NotifyCollectionChangedEventHandler handler = this.CollectionChanged;
            if (handler != null)
            {
                handler(this, e);
            }
            this.Graph.OnModelChanged();
        }
    }
}
