/*
 * Provides a toolbar button that, when clicked, looks up the function registered in OperationID
 * under its MajorID and MinorID and runs it with its Commands. Through ILauncherItem it exposes a
 * display snapshot (GetProperty), a click entry point and a PropertyChanged event. Changes to
 * text, image, display style, Enabled and Available all raise that event, so favorite-bar clones
 * that copy this button's look can re-read the snapshot and stay in step.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace NorroRio.ProjectARC.Operation
{
    /// <summary>
    /// ランチャー用のボタンを表します。クリックすると MajorID と MinorID の機能をコマンド付きで実行します。
    /// </summary>
    [ToolStripItemDesignerAvailability(ToolStripItemDesignerAvailability.ToolStrip)]
    public class LauncherButton : ToolStripButton, ILauncherItem
    {
        /// <summary>
        /// アイテムのMajorIDを取得または設定します。
        /// </summary>
        public string MajorID { get; set; }

        /// <summary>
        /// アイテムのMinorIDを取得または設定します。
        /// </summary>
        public string MinorID { get; set; }

        /// <summary>
        /// コマンド配列を取得または設定します。
        /// </summary>
        public string[] Commands { get; set; }

        /// <summary>
        /// アイテムに表示するイメージを取得または設定します。
        /// </summary>
        public override Image Image
        {
            get { return base.Image; }
            set
            {
                // The image is stored before PropertyChanged fires, so a listener that calls
                // GetProperty in its handler already sees the new image.
                base.Image = value;
                OnPropertyChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// プロパティ値が変更されたとき発生します。
        /// </summary>
        public event EventHandler PropertyChanged;

        /// <summary>
        /// <see cref="LauncherButton"/>クラスの新しいインスタンスを初期化します。
        /// </summary>
        public LauncherButton()
        {
            // Empty defaults keep MajorID, MinorID and Commands non-null, so Commands.Length can
            // be read elsewhere without a null check.
            this.MajorID = string.Empty;
            this.MinorID = string.Empty;
            this.Commands = new string[0];
        }

        /// <summary>
        /// PropertyChangedイベントを発生させます。
        /// </summary>
        protected virtual void OnPropertyChanged(EventArgs e)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, e);
            }
        }

        /// <summary>
        /// Launcher実行用の内部プロパティを返します。
        /// </summary>
        LauncherItemProperty ILauncherItem.GetProperty()
        {
            // The snapshot's text comes from ToolTipText, not Text, so a clone shows this button's
            // tool tip as its label. The arguments are positional, with Available before Enabled,
            // matching the LauncherItemProperty constructor.
            return new LauncherItemProperty(this.ToolTipText, this.Image, this.DisplayStyle, this.Available, this.Enabled);
        }

        /// <summary>
        /// クリックされたときに、登録された機能を実行します。
        /// </summary>
        /// <param name="e">イベント データ</param>
        protected override void OnClick(EventArgs e)
        {
            // Click subscribers run first, then the registered function; if no function is
            // registered for these IDs, OperationID.Execute does nothing.
            base.OnClick(e);
            OperationID.Execute(this.MajorID, this.MinorID, this.Commands);
        }

        #region " PropertyChanged "

        /// <summary>
        /// TextChangedイベント発生時にPropertyChangedイベントを発生させます。
        /// </summary>
        protected override void OnTextChanged(EventArgs e)
        {
            // Each change hook calls base first, so the new value is in place before listeners
            // re-read the button through GetProperty.
            base.OnTextChanged(e);
            OnPropertyChanged(EventArgs.Empty);
        }

        /// <summary>
        /// DisplayStyleChangedイベント発生時にPropertyChangedイベントを発生させます。
        /// </summary>
        protected override void OnDisplayStyleChanged(EventArgs e)
        {
            base.OnDisplayStyleChanged(e);
            OnPropertyChanged(EventArgs.Empty);
        }

        /// <summary>
        /// EnabledChangedイベント発生時にPropertyChangedイベントを発生させます。
        /// </summary>
        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            OnPropertyChanged(EventArgs.Empty);
        }

        /// <summary>
        /// AvailableChangedイベント発生時にPropertyChangedイベントを発生させます。
        /// </summary>
        protected override void OnAvailableChanged(EventArgs e)
        {
            base.OnAvailableChanged(e);
            OnPropertyChanged(EventArgs.Empty);
        }

        #endregion " PropertyChanged "

        #region " ILauncherItem Members "

        /// <summary>
        /// Clones click the source through this explicit interface member; it goes through
        /// ToolStripItem.PerformClick, which reaches OnClick and so runs the registered function.
        /// </summary>
        void ILauncherItem.PerformClick()
        {
            this.PerformClick();
        }

        #endregion
    }
}
