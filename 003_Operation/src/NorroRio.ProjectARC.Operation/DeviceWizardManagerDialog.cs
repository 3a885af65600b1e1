/*
 * Steps the user through a device's wizard editors one page at a time and shows the model code
 * they build. The device name picks the first registered factory whose supported device keys
 * contain it, and that factory supplies both the wizard and the code check. Every editor is added
 * hidden at one spot below the selection message, and UpdateWizard shows only the one at
 * _wizardIndex and resizes the form to fit it. IsNext must be set before the form loads, since
 * Load uses it to start on the first or last page; stepping past either end closes the form with
 * OK or Cancel.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace NorroRio.ProjectARC.Operation
{
    public class DeviceWizardManagerDialog : Form
    {
        private IWizard _deviceWizard;
        private int _wizardIndex;
        private IDeviceFactory _factory;
        /// <summary>
        /// Form size right after InitializeComponent; each page's size is worked out from this
        /// base, so editor heights do not pile up as pages change.
        /// </summary>
        private readonly System.Drawing.Size _initialSize;

        private const int HeightMargin = 10;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button nextButton;
        private System.Windows.Forms.Button backButton;
        private System.Windows.Forms.Label modelCodeLabel;
        private System.Windows.Forms.TextBox modelCodeTextBox;
        private System.Windows.Forms.Label selectMessageLabel;

        public bool IsNext { private get; set; }

        public DeviceWizardManagerDialog(string deviceName, string modelCode)
        {
            InitializeComponent();
            this._initialSize = this.Size;

            this.Initialize(deviceName, modelCode);
        }

        private void Initialize(string deviceName, string modelCode)
        {
            this._deviceWizard = this.GetWizard(deviceName);
            this._deviceWizard.ValueChanged += this.DeviceWizard_ValueChanged;

            try
            {
                var editors = this._deviceWizard.GetEditors(modelCode);

                // Editors start at the selection message's left edge, its height plus HeightMargin
                // lower; all of them share this point because only one is visible at a time.
                var y = this.selectMessageLabel.Location;
                y.Offset(0, this.selectMessageLabel.Height + HeightMargin);

                foreach (var editor in editors)
                {
                    this.Controls.Add(editor);
                    editor.Location = y;
                    editor.Visible = false;
                }
            }
            catch (Exception ex)
            {
                // The original error is logged, then replaced by a resource message for the
                // caller.
                Log.TraceLog.TraceError(ex);

                throw new ArgumentException(Properties.Resources.DeviceWizardManagerDialog_FailedShowWizardMessage);
            }

            // Fills the read-only code box before any page is shown; later edits in the editors
            // refresh it through DeviceWizard_ValueChanged.
            this.modelCodeTextBox.Text = this._deviceWizard.CreateCode();
            this.UpdateWizard();
        }

        private void UpdateWizard()
        {
            var editors = this._deviceWizard.GetEditors();

            if (this._wizardIndex >= 0 && editors.Count() > this._wizardIndex)
            {
                foreach (var editor in editors)
                {
                    editor.Visible = false;
                }

                var control = editors.ElementAt(this._wizardIndex);
                control.Visible = true;

                var size = this._initialSize;

                size.Height += control.Height;

                // Span of the dialog's own controls, from the message label's left to the cancel
                // button's right; a wider editor widens the form by the difference, e.g. span 300
                // and editor 350 add 50.
                var width = this.cancelButton.Right - this.selectMessageLabel.Left;

                if (width < control.Width)
                {
                    size.Width += control.Width - width;
                }

                this.Size = size;

                this.backButton.Visible = this._wizardIndex > 0;
            }
            else
            {
                // An index past the last editor means the user finished, so OK; a negative index
                // means Cancel.
                this.DialogResult = this._wizardIndex >= 0
                                  ? DialogResult.OK
                                  : DialogResult.Cancel;

                this.Close();
            }
        }

        private IDeviceFactory GetDeviceFactory(string deviceName)
        {
            IDeviceFactory factory = null;

            foreach (var item in DeviceManager.Factories)
            {
                var devices = item.GetSupportedDevices();

                // Substring match, so the first factory listing any key that contains the name
                // wins; null is returned if none does.
                if (devices.Any(c => c.Key.Contains(deviceName)))
                {
                    factory = item;
                    break;
                }
            }

            return factory;
        }

        private IWizard GetWizard(string deviceName)
        {
            this._factory = this.GetDeviceFactory(deviceName);
            return this._factory.GetWizard(deviceName);
        }

        public string GetModelCode()
        {
            return this.modelCodeTextBox.Text;
        }

        private void ValidateCode()
        {
            var code = string.Empty;

            // A failed check hands back its message through code, which becomes the exception text
            // that nextButton_Click shows.
            if (!this._factory.ValidateCode(this.modelCodeTextBox.Text, out code))
            {
                throw new InvalidOperationException(code);
            }
        }

        private void DeviceWizard_ValueChanged(object sender, EventArgs e)
        {
            this.modelCodeTextBox.Text = this._deviceWizard.CreateCode();
        }

        private void nextButton_Click(object sender, EventArgs e)
        {
            try
            {
                this.ValidateCode();

                // Advanced only after validation passes; if the check throws, the page stays where
                // it is.
                this._wizardIndex++;
                this.UpdateWizard();
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, AppConfigUtil.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void backButton_Click(object sender, EventArgs e)
        {
            // Going back needs no validation; the button is shown only when the index is above 0.
            this._wizardIndex--;
            this.UpdateWizard();
        }

        private void DeviceWizardManagerDialog_Load(object sender, EventArgs e)
        {
            // With three editors, IsNext false starts at index 2, the last page.
            this._wizardIndex = this.IsNext ? 0 : this._deviceWizard.GetEditors().Count() - 1;
            this.UpdateWizard();
        }

        #region " Dispose "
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
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(DeviceWizardManagerDialog));
            this.cancelButton = new System.Windows.Forms.Button();
            this.nextButton = new System.Windows.Forms.Button();
            this.backButton = new System.Windows.Forms.Button();
            this.modelCodeLabel = new System.Windows.Forms.Label();
            this.modelCodeTextBox = new System.Windows.Forms.TextBox();
            this.selectMessageLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // nextButton
            // 
            resources.ApplyResources(this.nextButton, "nextButton");
            this.nextButton.Name = "nextButton";
            this.nextButton.UseVisualStyleBackColor = true;
            this.nextButton.Click += new System.EventHandler(this.nextButton_Click);
            // 
            // backButton
            // 
            resources.ApplyResources(this.backButton, "backButton");
            this.backButton.Name = "backButton";
            this.backButton.UseVisualStyleBackColor = true;
            this.backButton.Click += new System.EventHandler(this.backButton_Click);
            // 
            // modelCodeLabel
            // 
            resources.ApplyResources(this.modelCodeLabel, "modelCodeLabel");
            this.modelCodeLabel.Name = "modelCodeLabel";
            // 
            // modelCodeTextBox
            // 
            resources.ApplyResources(this.modelCodeTextBox, "modelCodeTextBox");
            this.modelCodeTextBox.Name = "modelCodeTextBox";
            this.modelCodeTextBox.ReadOnly = true;
            this.modelCodeTextBox.TabStop = false;
            // 
            // selectMessageLabel
            // 
            resources.ApplyResources(this.selectMessageLabel, "selectMessageLabel");
            this.selectMessageLabel.Name = "selectMessageLabel";
            // 
            // DeviceWizardManagerDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.selectMessageLabel);
            this.Controls.Add(this.modelCodeTextBox);
            this.Controls.Add(this.modelCodeLabel);
            this.Controls.Add(this.backButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.nextButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DeviceWizardManagerDialog";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.DeviceWizardManagerDialog_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
