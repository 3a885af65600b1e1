/*
 * A menu item that mirrors an ILauncherItem. It copies the item's text, enabled state and
 * available state, refreshes them whenever the item raises PropertyChanged, and passes its own
 * clicks on to the item. Dispose detaches the handler so the item stops updating the clone.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace NorroRio.ProjectARC.Operation
{
    /// <summary>
    /// <seealso cref="ILauncherItem"/>
    /// </summary>
    public class LauncherItemClone : ToolStripMenuItem
    {
        internal readonly ILauncherItem LauncherItem = null;

        private IContainer components;
        
        #region Constructors

        public LauncherItemClone(ILauncherItem item)
        {
            InitializeComponent();
            LauncherItem = item;
            LauncherItem.PropertyChanged += LauncherItem_Invalidate;
            UpdateDisplay();
        }

        #endregion

        protected override void OnClick(EventArgs e)
        {
            // The base Click handlers run before the click is forwarded to the item.
            base.OnClick(e);
            this.LauncherItem.PerformClick();
        }

        public void UpdateDisplay()
        {
            LauncherItemProperty property = this.LauncherItem.GetProperty();
            this.Text = property.Text;
            this.Enabled = property.Enabled;
            this.Available = property.Available;
        }

        private void LauncherItem_Invalidate(object sender, EventArgs e)
        {
            UpdateDisplay();
        }

        protected override void Dispose(bool disposing)
        {
            // The handler is detached on every Dispose call, including when disposing is false.
            LauncherItem.PropertyChanged -= LauncherItem_Invalidate;

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
        }
    }
}
