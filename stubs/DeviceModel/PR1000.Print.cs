// Stand-in for the maker's device-model plug-ins (not in the project): the PR1000's parameter print and CSV.

using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using NorroRio.ProjectARC.Configure.ConfigDataSet;
using NorroRio.ProjectARC.Controls.ThreeStateTreeView;

namespace NorroRio.ProjectARC.DeviceModel
{
    public partial class PR1000
    {
        /// <summary>
        /// パラメータを印刷できることを取得します。
        /// </summary>
        public bool PrintConfigSupported
        {
            get { return true; }
        }

        /// <summary>
        /// パラメータを CSV に出力できることを取得します。
        /// </summary>
        public bool CsvOutputSupported
        {
            get { return true; }
        }

        /// <summary>
        /// パラメータ一式の表を、表ごとに見出し、列名の行、項目ごとの行の順に印刷する文書を作成します。
        /// プログラムの表の後にはそのグラフを印刷します。
        /// </summary>
        /// <param name="dataSet">パラメータ一式。</param>
        public PrintDocument GetPrintDocument(ConfigDataSet dataSet)
        {
            var document = new PrintDocument { DocumentName = ModelCode };
            var font = new Font(Definition.DefaultFontFamily, 9f);
            var lineHeight = font.Height + 6;
            List<PrintLine> lines = null;
            int next = 0;
            document.BeginPrint += (sender, e) => next = 0;
            document.PrintPage += (sender, e) =>
            {
                var bounds = e.MarginBounds;
                if (lines == null)
                {
                    lines = new List<PrintLine> { new PrintLine(lineHeight * 2, string.Format("{0}  {1}  {2}", DeviceName, ModelCode, DisplayName)) };
                    foreach (var table in GetTables(dataSet))
                    {
                        lines.Add(new PrintLine(lineHeight, table.DisplayName));
                        lines.AddRange(table.Rows.List.Select(row => new PrintLine(lineHeight, table.Cols.List.Select(col => table.GetPrintValue(col, row)).ToArray())));
                        var program = table as ConfigDataProgramTable;
                        if (program != null && program.Graph.ExistStep())
                        {
                            lines.Add(new PrintLine(program.Graph.GetPrintGraphImage(new Rectangle(0, 0, bounds.Width, bounds.Height / 3))));
                        }

                        lines.Add(new PrintLine(lineHeight, string.Empty));
                    }
                }

                var y = bounds.Top;
                while (next < lines.Count && (y == bounds.Top || y + lines[next].Height <= bounds.Bottom))
                {
                    lines[next].Draw(e.Graphics, font, new Rectangle(bounds.Left, y, bounds.Width, lines[next].Height));
                    y += lines[next].Height;
                    next++;
                }

                e.HasMorePages = next < lines.Count;
            };
            document.Disposed += (sender, e) => font.Dispose();
            return document;
        }

        /// <summary>
        /// パラメータ一式を、型番の行に続けて表ごとに見出し、列名の行、項目ごとの行の順で CSV にします。
        /// </summary>
        /// <param name="dataSet">パラメータ一式。</param>
        public string GetCsv(ConfigDataSet dataSet)
        {
            var csv = new StringBuilder();
            csv.AppendLine(ToCsvLine(new[] { DeviceName, ModelCode, DisplayName }));
            foreach (var table in GetTables(dataSet))
            {
                csv.AppendLine();
                csv.AppendLine(ToCsvLine(new[] { table.DisplayName }));
                foreach (var row in table.Rows.List)
                {
                    csv.AppendLine(ToCsvLine(table.Cols.List.Select(col => table.GetPrintValue(col, row))));
                }
            }

            return csv.ToString();
        }

        /// <summary>
        /// 分類の木の順に表を取得します。
        /// </summary>
        private static IEnumerable<ConfigDataTable> GetTables(ConfigDataSet dataSet)
        {
            var nodes = new Stack<ThreeTreeNode>(dataSet.Nodes.Reverse());
            while (nodes.Count > 0)
            {
                var node = nodes.Pop();
                if (node.Item is ConfigDataTable)
                {
                    yield return (ConfigDataTable)node.Item;
                }

                foreach (var child in node.Nodes.Cast<ThreeTreeNode>().Reverse())
                {
                    nodes.Push(child);
                }
            }
        }

        private static string ToCsvLine(IEnumerable<string> fields)
        {
            return string.Join(",", fields.Select(r => "\"" + (r ?? string.Empty).Replace("\"", "\"\"") + "\""));
        }

        /// <summary>
        /// 印刷の 1 行（文字列、表の行、またはグラフ）です。
        /// </summary>
        private class PrintLine
        {
            /// <summary>表の先頭列（項目）の幅です。</summary>
            private const int ItemWidth = 140;

            /// <summary>表の値の列の最大幅です。</summary>
            private const int ValueWidth = 90;

            private readonly string _text;
            private readonly string[] _cells;
            private readonly Image _image;

            internal PrintLine(int height, string text)
            {
                Height = height;
                _text = text;
            }

            internal PrintLine(int height, string[] cells)
            {
                Height = height;
                _cells = cells;
            }

            internal PrintLine(Image image)
            {
                Height = image.Height;
                _image = image;
            }

            internal int Height { get; private set; }

            internal void Draw(Graphics graphics, Font font, Rectangle bounds)
            {
                if (_image != null)
                {
                    graphics.DrawImage(_image, bounds.Location);
                    return;
                }

                var format = new StringFormat { LineAlignment = StringAlignment.Center, Trimming = StringTrimming.EllipsisCharacter, FormatFlags = StringFormatFlags.NoWrap };
                if (_cells == null)
                {
                    graphics.DrawString(_text, font, Brushes.Black, bounds, format);
                    return;
                }

                var x = bounds.Left;
                var width = _cells.Length > 1 ? System.Math.Min(ValueWidth, (bounds.Width - ItemWidth) / (_cells.Length - 1)) : 0;
                for (int col = 0; col < _cells.Length; col++)
                {
                    var cell = new Rectangle(x, bounds.Top, col == 0 ? ItemWidth : width, bounds.Height);
                    graphics.DrawRectangle(Pens.Black, cell);
                    cell.Inflate(-3, 0);
                    graphics.DrawString(_cells[col], font, Brushes.Black, cell, format);
                    x += col == 0 ? ItemWidth : width;
                }
            }
        }
    }
}
