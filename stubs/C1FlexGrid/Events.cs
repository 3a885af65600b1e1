// Stand-in for ComponentOne C1FlexGrid (C1.Win.C1FlexGrid): the event arguments and handlers of the grid events.
using System;
using System.Drawing;

namespace C1.Win.C1FlexGrid
{
    public delegate void RowColEventHandler(object sender, RowColEventArgs e);

    public delegate void ValidateEditEventHandler(object sender, ValidateEditEventArgs e);

    public delegate void OwnerDrawCellEventHandler(object sender, OwnerDrawCellEventArgs e);

    /// <summary>A cell event; Cancel stops the action where the event allows it (StartEdit, ValidateEdit).</summary>
    public class RowColEventArgs : EventArgs
    {
        public RowColEventArgs(int row, int col)
        {
            Row = row;
            Col = col;
        }

        public int Row { get; private set; }

        public int Col { get; private set; }

        public bool Cancel { get; set; }
    }

    /// <summary>Raised before an edited value is stored; Cancel keeps the editor open.</summary>
    public class ValidateEditEventArgs : RowColEventArgs
    {
        public ValidateEditEventArgs(int row, int col)
            : base(row, col)
        {
        }
    }

    /// <summary>Raised for every cell (or merged range) drawn while DrawMode is OwnerDraw.</summary>
    public class OwnerDrawCellEventArgs : EventArgs
    {
        private readonly C1FlexGrid _grid;
        /// <summary>
        /// C1FlexGrid exposes the image through a public Image property that a handler can replace;
        /// in this stub it is internal.
        /// </summary>
        internal Image _image;

        internal OwnerDrawCellEventArgs(C1FlexGrid grid, Graphics graphics, int row, int col, Rectangle bounds, CellStyle style, string text, Image image)
        {
            _grid = grid;
            Graphics = graphics;
            Row = row;
            Col = col;
            Bounds = bounds;
            Style = style;
            Text = text;
            _image = image;
        }

        public int Row { get; private set; }

        public int Col { get; private set; }

        public Graphics Graphics { get; private set; }

        public Rectangle Bounds { get; private set; }

        public CellStyle Style { get; private set; }

        /// <summary>The text the grid draws when the handler leaves Handled false.</summary>
        public string Text { get; set; }

        /// <summary>True when the handler has drawn the cell itself.</summary>
        public bool Handled { get; set; }

        /// <summary>Draws the whole cell (background, content, border).</summary>
        public void DrawCell()
        {
            _grid.DrawCellParts(Graphics, Row, Col, Bounds, Style, Text, _image, C1FlexGrid.DrawAll);
        }

        /// <summary>Draws the given parts of the cell.</summary>
        public void DrawCell(DrawCellFlags flags)
        {
            _grid.DrawCellParts(Graphics, Row, Col, Bounds, Style, Text, _image, flags);
        }
    }

    /// <summary>Result of C1FlexGrid.HitTest.</summary>
    public struct HitTestInfo
    {
        internal HitTestInfo(HitTestTypeEnum type, int row, int column)
        {
            Type = type;
            Row = row;
            Column = column;
        }

        public HitTestTypeEnum Type { get; private set; }

        public int Row { get; private set; }

        public int Column { get; private set; }
    }
}
