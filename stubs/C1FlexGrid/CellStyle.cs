// Stand-in for ComponentOne C1FlexGrid (C1.Win.C1FlexGrid): CellStyle, CellBorder and CellStyleCollection.
//
// A style holds only the elements set on it; the others come from the style it is based on, and in the end from
// Normal (BackColor Window, ForeColor WindowText, the grid's Font, TextAlign GeneralCenter). A cell is drawn with
// its cell style, then its row style, its column style, Alternate (every other scrollable row) and Normal, in that
// order of precedence (fixed cells: cell style, TextAlignFixed, Fixed, Normal); the selection adds Highlight, and
// the cursor cell Focus, on top.
//
// BuildString/ParseString (and the grid's StyleInfo) use the format  Element:Value;Element:Value;
// Elements: BackColor, ForeColor, BorderColor (colour names, "#RRGGBB" or "R, G, B"), Font ("Family, 9pt[, style=Bold]"),
// TextAlign (GeneralCenter|LeftCenter|CenterCenter|RightCenter), Format (.NET format string), DataType (type name,
// e.g. System.Decimal), Display (TextImage|ImageOnly), ImageAlign (LeftCenter|Scale). Values can't contain ';'.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace C1.Win.C1FlexGrid
{
    /// <summary>Border of a cell (the grid line at its right and bottom).</summary>
    public class CellBorder
    {
        /// <summary>
        /// This border keeps only a colour; C1FlexGrid's CellBorder also has Style, Width and
        /// Direction, which this stub lacks.
        /// </summary>
        private readonly CellStyle _style;

        internal CellBorder(CellStyle style)
        {
            _style = style;
        }

        public Color Color
        {
            get { return _style.Resolve(s => s._borderColor) ?? SystemColors.ControlDark; }
            set
            {
                _style._borderColor = value;
                _style.Changed();
            }
        }
    }

    /// <summary>Appearance and editing of cells.</summary>
    public class CellStyle
    {
        private readonly C1FlexGrid _grid;
        internal readonly CellStyle _basedOn;
        private readonly CellBorder _border;

        internal Color? _backColor;
        internal Color? _foreColor;
        internal Color? _borderColor;
        internal Font _font;
        internal TextAlignEnum? _textAlign;
        internal string _format;
        internal Type _dataType;
        internal IDictionary _dataMap;
        internal Control _editor;
        internal DisplayEnum? _display;
        internal ImageAlignEnum? _imageAlign;

        internal CellStyle(C1FlexGrid grid, string name, CellStyle basedOn)
        {
            _grid = grid;
            Name = name;
            _basedOn = basedOn;
            _border = new CellBorder(this);
        }

        public string Name { get; private set; }

        public Color BackColor
        {
            get { return Resolve(s => s._backColor) ?? SystemColors.Window; }
            set { _backColor = value; Changed(); }
        }

        public Color ForeColor
        {
            get { return Resolve(s => s._foreColor) ?? SystemColors.WindowText; }
            set { _foreColor = value; Changed(); }
        }

        public Font Font
        {
            get { return ResolveRef(s => s._font) ?? (_grid != null ? _grid.Font : Control.DefaultFont); }
            set { _font = value; Changed(); }
        }

        public CellBorder Border
        {
            get { return _border; }
        }

        public TextAlignEnum TextAlign
        {
            get { return Resolve(s => s._textAlign) ?? TextAlignEnum.GeneralCenter; }
            set { _textAlign = value; Changed(); }
        }

        /// <summary>.NET format string applied to IFormattable values.</summary>
        public string Format
        {
            get { return ResolveRef(s => s._format); }
            set { _format = value; Changed(); }
        }

        /// <summary>Type edited values are converted to.</summary>
        public Type DataType
        {
            get { return ResolveRef(s => s._dataType); }
            set { _dataType = value; Changed(); }
        }

        /// <summary>Maps values to display text; cells with a map are edited with a combo box.</summary>
        public IDictionary DataMap
        {
            get { return ResolveRef(s => s._dataMap); }
            set { _dataMap = value; Changed(); }
        }

        /// <summary>Control that edits the cells (its Text carries the value), or null for the grid's own editors.</summary>
        public Control Editor
        {
            get { return ResolveRef(s => s._editor); }
            set { _editor = value; Changed(); }
        }

        public DisplayEnum Display
        {
            get { return Resolve(s => s._display) ?? DisplayEnum.TextImage; }
            set { _display = value; Changed(); }
        }

        public ImageAlignEnum ImageAlign
        {
            get { return Resolve(s => s._imageAlign) ?? ImageAlignEnum.LeftCenter; }
            set { _imageAlign = value; Changed(); }
        }

        /// <summary>The elements set on this style, as "Element:Value;..." (see the top of this file).</summary>
        public string BuildString()
        {
            var text = new StringBuilder();
            Action<string, string> add = (key, value) => text.Append(key).Append(':').Append(value).Append(';');
            if (_backColor.HasValue) add("BackColor", ColorText(_backColor.Value));
            if (_foreColor.HasValue) add("ForeColor", ColorText(_foreColor.Value));
            if (_borderColor.HasValue) add("BorderColor", ColorText(_borderColor.Value));
            if (_font != null) add("Font", TypeDescriptor.GetConverter(typeof(Font)).ConvertToInvariantString(_font));
            if (_textAlign.HasValue) add("TextAlign", _textAlign.Value.ToString());
            if (_format != null) add("Format", _format);
            if (_dataType != null) add("DataType", _dataType.FullName);
            if (_display.HasValue) add("Display", _display.Value.ToString());
            if (_imageAlign.HasValue) add("ImageAlign", _imageAlign.Value.ToString());
            return text.ToString();
        }

        /// <summary>Sets the elements given as "Element:Value;..."; false if one can't be read (those after it are left).</summary>
        public bool ParseString(string text)
        {
            bool ok = true;
            try
            {
                foreach (var element in C1FlexGrid.Elements(text ?? string.Empty))
                {
                    string value = element.Value;
                    switch (element.Key)
                    {
                        case "BackColor": _backColor = ParseColor(value); break;
                        case "ForeColor": _foreColor = ParseColor(value); break;
                        case "BorderColor": _borderColor = ParseColor(value); break;
                        case "Font": _font = (Font)TypeDescriptor.GetConverter(typeof(Font)).ConvertFromInvariantString(value); break;
                        case "TextAlign": _textAlign = (TextAlignEnum)Enum.Parse(typeof(TextAlignEnum), value); break;
                        case "Format": _format = value; break;
                        case "DataType": _dataType = FindType(value); break;
                        case "Display": _display = (DisplayEnum)Enum.Parse(typeof(DisplayEnum), value); break;
                        case "ImageAlign": _imageAlign = (ImageAlignEnum)Enum.Parse(typeof(ImageAlignEnum), value); break;
                        // Elements that C1FlexGrid also reads, such as WordWrap or Margins, land
                        // here and make this stub return false.
                        default: ok = false; break;
                    }
                }
            }
            catch (Exception)
            {
                ok = false;
            }
            Changed();
            return ok;
        }

        /// <summary>The value set on this style or the styles it is based on (those before stop).</summary>
        internal T? Resolve<T>(Func<CellStyle, T?> element, CellStyle stop = null) where T : struct
        {
            for (var style = this; style != null && style != stop; style = style._basedOn)
            {
                var value = element(style);
                if (value.HasValue) return value;
            }
            return null;
        }

        internal T ResolveRef<T>(Func<CellStyle, T> element, CellStyle stop = null) where T : class
        {
            for (var style = this; style != null && style != stop; style = style._basedOn)
            {
                var value = element(style);
                if (value != null) return value;
            }
            return null;
        }

        internal void Changed()
        {
            if (_grid != null) _grid.StyleChanged();
        }

        private static string ColorText(Color color)
        {
            return TypeDescriptor.GetConverter(typeof(Color)).ConvertToInvariantString(color);
        }

        private static Color ParseColor(string text)
        {
            return (Color)TypeDescriptor.GetConverter(typeof(Color)).ConvertFromInvariantString(text);
        }

        internal static Type FindType(string name)
        {
            var type = Type.GetType(name);
            if (type != null) return type;
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                type = assembly.GetType(name);
                if (type != null) return type;
            }
            throw new ArgumentException(name);
        }
    }

    /// <summary>The named styles of a grid: the built-in Normal, Fixed, Alternate, Focus, Highlight and added ones.</summary>
    public class CellStyleCollection
    {
        private readonly C1FlexGrid _grid;
        private readonly List<CellStyle> _list = new List<CellStyle>();

        internal CellStyleCollection(C1FlexGrid grid)
        {
            _grid = grid;
            // Only these five built-in styles exist in this stub. C1FlexGrid also has others, such
            // as EmptyArea, Frozen and Search, and for those names the indexer gives null here.
            Normal = AddStyle("Normal", null);
            Normal._backColor = SystemColors.Window;
            Normal._foreColor = SystemColors.WindowText;
            Normal._borderColor = SystemColors.ControlDark;
            Normal._textAlign = TextAlignEnum.GeneralCenter;
            Fixed = AddStyle("Fixed", Normal);
            Fixed._backColor = SystemColors.Control;
            Fixed._foreColor = SystemColors.ControlText;
            Fixed._borderColor = SystemColors.ControlDark;
            Alternate = AddStyle("Alternate", Normal);
            Focus = AddStyle("Focus", Normal);
            Highlight = AddStyle("Highlight", Normal);
            Highlight._backColor = SystemColors.Highlight;
            Highlight._foreColor = SystemColors.HighlightText;
        }

        public CellStyle Normal { get; private set; }

        public CellStyle Fixed { get; private set; }

        public CellStyle Alternate { get; private set; }

        public CellStyle Focus { get; private set; }

        public CellStyle Highlight { get; private set; }

        /// <summary>The style of that name, or null.</summary>
        public CellStyle this[string name]
        {
            get { return _list.FirstOrDefault(s => string.Equals(s.Name, name, StringComparison.OrdinalIgnoreCase)); }
        }

        /// <summary>Adds a style based on Normal (an added style of the same name is replaced).</summary>
        public CellStyle Add(string name)
        {
            return Add(name, Normal);
        }

        /// <summary>Adds a style based on another (an added style of the same name is replaced).</summary>
        public CellStyle Add(string name, CellStyle basedOn)
        {
            var old = this[name];
            if (old != null && IsBuiltIn(old))
            {
                throw new ArgumentException(name);
            }
            if (old != null)
            {
                _list.Remove(old);
            }
            return AddStyle(name, basedOn);
        }

        public bool Contains(string name)
        {
            return this[name] != null;
        }

        public void Remove(string name)
        {
            var style = this[name];
            if (style != null && !IsBuiltIn(style))
            {
                _list.Remove(style);
            }
        }

        private CellStyle AddStyle(string name, CellStyle basedOn)
        {
            var style = new CellStyle(_grid, name, basedOn);
            _list.Add(style);
            return style;
        }

        private bool IsBuiltIn(CellStyle style)
        {
            return style == Normal || style == Fixed || style == Alternate || style == Focus || style == Highlight;
        }
    }
}
