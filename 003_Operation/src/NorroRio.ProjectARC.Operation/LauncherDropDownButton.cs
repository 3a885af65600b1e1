/*
 * A toolbar drop-down button that can serve as a launcher item: it carries MajorID, MinorID and a
 * command list, and raises one PropertyChanged event whenever its image, text, display style,
 * enabled state or available state changes. Listeners can then call GetProperty through
 * ILauncherItem to read a fresh snapshot of tooltip, image, display style, availability and
 * enabled state. The interface's GetProperty and PerformClick are implemented explicitly, so they
 * are reached only through an ILauncherItem reference, not through the button's own members.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace NorroRio.ProjectARC.Operation
{
    /// <summary>
    /// ランチャー用のドロップダウンボタンを表します。
    /// </summary>
    [ToolStripItemDesignerAvailability(ToolStripItemDesignerAvailability.ToolStrip)]
    public class LauncherDropDownButton : System.Windows.Forms.ToolStripDropDownButton, ILauncherItem
    {
        /// <summary>
        /// Container created in InitializeComponent and released in Dispose(bool); nothing is added
        /// to it here.
        /// </summary>
        private IContainer components;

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
                // The base value is set first, so PropertyChanged handlers already read the new
                // image.
                base.Image = value;
                OnPropertyChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// プロパティ値が変更されたとき発生します。
        /// </summary>
        public event EventHandler PropertyChanged;

        /// <summary>
        /// PropertyChangedイベントを発生させます。
        /// </summary>
        protected virtual void OnPropertyChanged(EventArgs e)
        {
            // With no subscribers the event field is null and nothing is raised.
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, e);
            }
        }

        /// <summary>
        /// <see cref="LauncherDropDownButton"/>クラスの新しいインスタンスを初期化します。
        /// </summary>
        public LauncherDropDownButton()
        {
            InitializeComponent();

            // Defaults keep these members non-null: both IDs start empty and Commands is a
            // zero-length array.
            this.MajorID = string.Empty;
            this.MinorID = string.Empty;
            this.Commands = new string[0];
        }

        /// <summary>
        /// Launcher実行用の内部プロパティを返します。
        /// </summary>
        /// <returns></returns>
        LauncherItemProperty ILauncherItem.GetProperty()
        {
            // Built fresh on each call from the item's current state; the IDs and Commands are not
            // included.
            return new LauncherItemProperty(
                this.ToolTipText,
                this.Image,
                this.DisplayStyle,
                this.Available,
                this.Enabled);
        }

        /// <summary>
        /// OnClick イベントを発生させます。
        /// </summary>
        /// <param name="e">イベント データ</param>
        protected override void OnClick(EventArgs e)
        {
            // 他のイベントがアタッチされている可能性があるので実行しておく
            base.OnClick(e);
        }

        #region " PropertyChanged "
        /// <summary>
        /// TextChangedイベント発生時にPropertyChangedイベントを発生させます。e TextChanged の発生状況に使うイベント データ
        /// </summary>
        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            // EventArgs.Empty is passed instead of e, so handlers cannot tell which property
            // changed; the overrides below do the same.
            OnPropertyChanged(EventArgs.Empty);
        }

        /// <summary>
        /// DisplayStyleChangedイベント発生時にPropertyChangedイベントを発生させます。e DisplayStyleChanged の発生状況に使うイベント データ
        /// </summary>
        protected override void OnDisplayStyleChanged(EventArgs e)
        {
            base.OnDisplayStyleChanged(e);
            OnPropertyChanged(EventArgs.Empty);
        }

        /// <summary>
        /// EnabledChangedイベント発生時にPropertyChangedイベントを発生させます。e EnabledChanged の発生状況に使うイベント データ
        /// </summary>
        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            OnPropertyChanged(EventArgs.Empty);
        }

        /// <summary>
        /// AvailableChangedイベント発生時にPropertyChangedイベントを発生させます。e AvailableChanged の発生状況に使うイベント データ
        /// </summary>
        protected override void OnAvailableChanged(EventArgs e)
        {
            base.OnAvailableChanged(e);
            OnPropertyChanged(EventArgs.Empty);
        }

        #endregion " PropertyChanged "

        #region " Dispose "
        /// <summary>
        /// Frees the components container before the base item releases its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion " Dispose "

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #region " ILauncherItem Members "

        void ILauncherItem.PerformClick()
        {
            // Forwards to the inherited ToolStripItem.PerformClick, so a launcher can trigger this
            // button the same way a user click does.
            this.PerformClick();
        }
        #endregion
    }
}
