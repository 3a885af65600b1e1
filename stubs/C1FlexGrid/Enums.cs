// Stand-in for ComponentOne C1FlexGrid (C1.Win.C1FlexGrid): the enumerations the program uses,
// plus the value each property starts with where the program never names it.
using System;

namespace C1.Win.C1FlexGrid
{
    /// <summary>How cells are merged.</summary>
    public enum AllowMergingEnum
    {
        /// <summary>No merging (default).</summary>
        None,
        /// <summary>Adjacent cells with equal text merge in rows and columns whose AllowMerging is set.</summary>
        Free,
        /// <summary>As Free, for fixed cells only.</summary>
        FixedOnly,
        /// <summary>Only the ranges in MergedRanges merge.</summary>
        Custom,
    }

    /// <summary>Whether the user may resize columns by dragging a header border.</summary>
    public enum AllowResizingEnum
    {
        None,
        /// <summary>Columns can be resized (default).</summary>
        Columns,
    }

    /// <summary>Whether a click on a column header sorts the rows.</summary>
    public enum AllowSortingEnum
    {
        /// <summary>No sorting (default).</summary>
        None,
        SingleColumn,
    }

    /// <summary>What Clear removes.</summary>
    [Flags]
    public enum ClearFlags
    {
        /// <summary>Data and images.</summary>
        Content = 1,
        /// <summary>Data, images, cell styles and user data.</summary>
        All = 7,
    }

    /// <summary>What a cell shows.</summary>
    public enum DisplayEnum
    {
        /// <summary>Image and text (default).</summary>
        TextImage,
        ImageOnly,
    }

    /// <summary>Parts of a cell drawn by OwnerDrawCellEventArgs.DrawCell.</summary>
    [Flags]
    public enum DrawCellFlags
    {
        Background = 1,
        /// <summary>
        /// This stub has no Content flag, so DrawCell(flags) can't draw only the text and image, as
        /// C1FlexGrid's DrawCellFlags.Content does.
        /// </summary>
        Border = 2,
    }

    /// <summary>Whether OwnerDrawCell is raised.</summary>
    public enum DrawModeEnum
    {
        Normal,
        OwnerDraw,
    }

    /// <summary>Options of SaveGrid.</summary>
    [Flags]
    public enum FileFlags
    {
        IncludeFixedCells = 1,
        AsDisplayed = 2,
    }

    /// <summary>File formats of SaveGrid.</summary>
    public enum FileFormatEnum
    {
        TextComma,
        TextTab,
        /// <summary>Written as tab-delimited text, which Excel opens.</summary>
        Excel,
        /// <summary>Written with the default separators (tab between cells).</summary>
        TextCustom,
    }

    /// <summary>When the selection is highlighted.</summary>
    public enum HighLightEnum
    {
        /// <summary>While the grid has the focus (default).</summary>
        WithFocus,
        Always,
    }

    /// <summary>What lies under a point.</summary>
    public enum HitTestTypeEnum
    {
        None,
        /// <summary>A scrollable (not fixed) cell.</summary>
        Cell,
        /// <summary>A cell in a fixed row.</summary>
        ColumnHeader,
        /// <summary>A cell in a fixed column.</summary>
        RowHeader,
    }

    /// <summary>How a cell image is placed.</summary>
    public enum ImageAlignEnum
    {
        /// <summary>At the left, text after it (default).</summary>
        LeftCenter,
        /// <summary>Scaled to fit the cell, keeping its aspect ratio.</summary>
        Scale,
    }

    /// <summary>Scrolling options.</summary>
    [Flags]
    public enum ScrollFlags
    {
        /// <summary>Dragging a scroll thumb scrolls when it is released.</summary>
        DelayedScroll = 1,
        /// <summary>Select keeps the cursor cell in view.</summary>
        AlwaysVisible = 2,
        /// <summary>Select keeps the cursor cell in view.</summary>
        KeepCurrentCellVisible = 4,
    }

    /// <summary>What the mouse and keyboard select.</summary>
    public enum SelectionModeEnum
    {
        /// <summary>A range of cells (default).</summary>
        Default,
        /// <summary>One whole row.</summary>
        Row,
        /// <summary>A range of whole rows.</summary>
        RowRange,
    }

    /// <summary>Whether a sort glyph is shown (the stand-in never shows one).</summary>
    public enum ShowSortPositionEnum
    {
        Auto,
        None,
    }

    /// <summary>Text alignment in a cell.</summary>
    public enum TextAlignEnum
    {
        /// <summary>Numbers and dates right, other text left (default).</summary>
        GeneralCenter,
        /// <summary>
        /// C1FlexGrid also has top and bottom alignments, such as LeftTop and CenterBottom, which
        /// this stub lacks.
        /// </summary>
        LeftCenter,
        CenterCenter,
        RightCenter,
    }
}
