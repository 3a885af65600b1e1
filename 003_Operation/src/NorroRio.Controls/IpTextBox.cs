using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace NorroRio.Controls
{
    /// <summary>
    /// IPv4 アドレスを 4 つのオクテットに分けて入力するテキストボックスです。
    /// </summary>
    public class IpTextBox : UserControl
    {
        private readonly TextBox[] _octets = new TextBox[4];

        /// <summary>
        /// <see cref="IpTextBox"/> の新しいインスタンスを初期化します。
        /// </summary>
        public IpTextBox()
        {
            BorderStyle = BorderStyle.Fixed3D;
            for (int i = 0; i < _octets.Length; i++)
            {
                var octet = new TextBox { BorderStyle = BorderStyle.None, MaxLength = 3, TextAlign = HorizontalAlignment.Center, ImeMode = ImeMode.Disable, TabIndex = i };
                octet.KeyPress += Octet_KeyPress;
                _octets[i] = octet;
            }
            Controls.AddRange(_octets);
            Size = new Size(120, 20);
        }

        /// <summary>
        /// "a.b.c.d" 形式のアドレスを取得または設定します。未入力のオクテットは空文字です。
        /// </summary>
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text
        {
            get
            {
                return string.Join(".", _octets.Select(octet => octet.Text));
            }
            set
            {
                // Parts beyond the fourth are ignored and missing parts become empty. The range is
                // only corrected in OnValidating.
                var parts = (value ?? string.Empty).Split('.');
                for (int i = 0; i < _octets.Length; i++)
                {
                    _octets[i].Text = i < parts.Length ? parts[i].Trim() : string.Empty;
                }
                // The base Text is never assigned here, so TextChanged has to be raised
                // explicitly.
                OnTextChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// 背景色を各オクテットにも反映します。
        /// </summary>
        /// <param name="e">イベント引数</param>
        protected override void OnBackColorChanged(EventArgs e)
        {
            base.OnBackColorChanged(e);
            foreach (var octet in _octets)
            {
                octet.BackColor = BackColor;
            }
        }

        /// <summary>
        /// オクテットと区切りの点を配置します。
        /// </summary>
        /// <param name="e">イベント引数</param>
        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            int dotWidth = TextRenderer.MeasureText(".", Font).Width;
            // With a 116-pixel client width and a 6-pixel dot, each octet is (116 - 18) / 4 = 24
            // pixels wide. Math.Max keeps a narrow control from getting negative widths.
            int width = Math.Max(0, (ClientSize.Width - dotWidth * 3) / 4);
            int top = Math.Max(0, (ClientSize.Height - _octets[0].PreferredHeight) / 2);
            for (int i = 0; i < _octets.Length; i++)
            {
                _octets[i].SetBounds(i * (width + dotWidth), top, width, _octets[0].PreferredHeight);
            }
            // The dots are painted in the gaps between octets, so they must be redrawn after the
            // octets move.
            Invalidate();
        }

        /// <summary>
        /// オクテットの間に区切りの点を描画します。
        /// </summary>
        /// <param name="e">イベント引数</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            for (int i = 0; i < _octets.Length - 1; i++)
            {
                var bounds = Rectangle.FromLTRB(_octets[i].Right, 0, _octets[i + 1].Left, ClientSize.Height);
                TextRenderer.DrawText(e.Graphics, ".", Font, bounds, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }
        }

        /// <summary>
        /// 数字だけを受け付け、"." で次のオクテットに移ります。
        /// </summary>
        private void Octet_KeyPress(object sender, KeyPressEventArgs e)
        {
            var octet = (TextBox)sender;
            int index = Array.IndexOf(_octets, octet);
            if (e.KeyChar == '.')
            {
                e.Handled = true;
                // 数字で移ってきたばかり（全選択）のオクテットでは "." を読み捨てます。
                if (index < _octets.Length - 1 && octet.TextLength > 0 && octet.SelectionLength < octet.TextLength)
                {
                    _octets[index + 1].Focus();
                    _octets[index + 1].SelectAll();
                }
            }
            else if (char.IsDigit(e.KeyChar))
            {
                // char.IsDigit also accepts non-ASCII digits such as full-width ones, which all
                // sort above '9', so only '0' to '9' are let through.
                e.Handled = e.KeyChar > '9';
                // When the third digit goes into an octet that has no selection, it is inserted
                // here before focus moves, so the digit lands in this octet rather than the next
                // one.
                if (!e.Handled && index < _octets.Length - 1 && octet.SelectionLength == 0 && octet.TextLength == octet.MaxLength - 1)
                {
                    octet.SelectedText = e.KeyChar.ToString();
                    e.Handled = true;
                    _octets[index + 1].Focus();
                    _octets[index + 1].SelectAll();
                }
            }
            else if (e.KeyChar == '\b' && octet.TextLength == 0 && index > 0)
            {
                _octets[index - 1].Focus();
                _octets[index - 1].SelectionStart = _octets[index - 1].TextLength;
            }
            else
            {
                // Control characters such as copy and paste shortcuts still pass through.
                e.Handled = !char.IsControl(e.KeyChar);
            }
        }

        /// <summary>
        /// 各オクテットを 0 から 255 の範囲に補正します。
        /// </summary>
        /// <param name="e">イベント引数</param>
        protected override void OnValidating(CancelEventArgs e)
        {
            foreach (var octet in _octets)
            {
                int value;
                // Leading zeros drop and large values clamp, for example "007" becomes "7" and
                // "300" becomes "255". Text that does not parse becomes empty.
                octet.Text = int.TryParse(octet.Text, out value) ? Math.Min(255, value).ToString() : string.Empty;
            }
            base.OnValidating(e);
        }
    }
}
