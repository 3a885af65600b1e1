using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using NorroRio.ComponentOne.Controls;
using NorroRio.ProjectARC.Analyzer.Properties;

namespace NorroRio.ProjectARC.Analyzer
{
    /// <summary>
    /// Trend メッセージ設定ダイアログです。
    /// </summary>
    public partial class TrendMessageDialog : Form
    {
        #region Constant

        private const int RowHeaderColumn = 0;
        private const int TimeLocationCoolumn = 1;
        private const int MessageColumn = 2;

        #endregion

        #region Field

        bool _isExpansion;
        Font _currentFont;

        #endregion

        #region Constructor

        public TrendMessageDialog()
        {
            this.InitializeComponent();

            _currentFont = new Font(Definition.DefaultFontFamily, 9.0f);
            _isExpansion = true;

            Initialize();
        }

        #endregion

        #region Main

        private void Initialize()
        {
            this.InitializeLayout();
            this.InitializeDisplay();
        }

        private void SwitchExpansion(bool isExpansion)
        {
            if (isExpansion)
            {
                _isExpansion = false;

                this.MinimumSize = new Size(764, 180);
                this.MaximumSize = this.MinimumSize;
                this.Size = this.MinimumSize;
                this.expansionButton.Image = Resources.Expansion;

                this.entryMessageFlexGridEx.Visible = false;
            }
            else
            {
                _isExpansion = true;

                this.MaximumSize = new Size(Screen.GetBounds(this).Width, Screen.GetBounds(this).Height);
                this.MinimumSize = new Size(764, 417);
                this.Size = this.MinimumSize;
                this.expansionButton.Image = Resources.Close;

                this.entryMessageFlexGridEx.Visible = true;
                this.entryMessageFlexGridEx.Cols[RowHeaderColumn].Width = 30;
                this.entryMessageFlexGridEx.Cols[TimeLocationCoolumn].Width = 150;
                this.entryMessageFlexGridEx.Cols[MessageColumn].Width = 518;
            }
        }

        private void InitializeLayout()
        {
            this.SwitchExpansion(_isExpansion);

            this.entryMessageFlexGridEx.SetData(this.entryMessageFlexGridEx.Rows.Fixed, RowHeaderColumn, "*");
        }

        private void InitializeDisplay()
        {
            fontTextBox.Text = string.Format(Definition.FontFormat, _currentFont.Name, _currentFont.Size);
        }

        #endregion

        #region Event Handler

        private void ExpansionButton_Click(object sender, EventArgs e)
        {
            this.SwitchExpansion(_isExpansion);
        }

        private void FontButton_Click(object sender, EventArgs e)
        {
            using (var dialog = new FontDialog())
            {
                dialog.ShowColor = true;
                dialog.Font = _currentFont;

                var result = dialog.ShowDialog(this);

                if (result == DialogResult.OK)
                {
                    _currentFont = dialog.Font;

                    fontTextBox.Text = string.Format(Definition.FontFormat, _currentFont.Name, _currentFont.Size);
                }
            }
        }

        private void ColorButton_Click(object sender, EventArgs e)
        {
            var targetDictionary = new Dictionary<string, TextBox>();
            targetDictionary.Add(foreColorButton.Name, foreColorTextBox);
            targetDictionary.Add(backColorButton.Name, backColorTextBox);

            using (var dialog = new ColorDialog())
            {
                var colorButton = (Button)sender;

                dialog.Color = targetDictionary[colorButton.Name].BackColor;

                var result = dialog.ShowDialog();

                if (result == DialogResult.OK)
                {
                    targetDictionary[colorButton.Name].BackColor = dialog.Color;
                }
            }
        }

        #endregion

        #region IDispose

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion
    }
}
