// Stand-in for the commercial Infragistics NetAdvantage WinForms controls (Infragistics.Win and
// its UltraWin* namespaces) that the chat client's controls (039, 040) are built on. Only the
// types and members those controls call, each over the plain WinForms control that does the same
// work; the looks (appearances, draw filters, glyphs, display styles) are kept as settings and only
// the ones WinForms can show are shown. This file: the shared appearance, value-list and drawing
// types of Infragistics.Win.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

namespace Infragistics.Win
{
    public enum HAlign { Default, Left, Center, Right }

    public enum VAlign { Default, Top, Middle, Bottom }

    public enum DefaultableBoolean { Default, True, False }

    public enum ButtonDisplayStyle { Always, OnMouseEnter, OnMouseEnterOrFocus, Never }

    public enum EmbeddableElementDisplayStyle { Default, Standard, StandardFill, Office2000, Office2003, Office2007, Office2010, VisualStudio2005, WindowsVista }

    public enum DropDownStyle { Default, DropDown, DropDownList }

    public enum ImageBackgroundStyle { Default, Centered, Stretched, Tiled }

    public enum GradientStyle { Default, None, Vertical, Horizontal, GlassTop20, GlassTop37, GlassTop50, GlassBottom20, GlassBottom37, GlassBottom50 }

    public enum UIElementBorderStyle { Default, None, Solid, Dashed, Dotted, Inset, Raised, Rounded1, Rounded4, WindowsVista }

    public enum ToolTipDisplayStyle { Default, Standard, BalloonTip, Office2007 }

    public enum ToolTipImage { Default, None, Info, Warning, Error, Custom }

    public enum Alpha { Default, Opaque, Transparent, UseAlphaLevel }

    public enum GlyphStyle { Default, Standard, UseDrawFilter }

    [Flags]
    public enum DrawPhase
    {
        None = 0,
        BeforeDrawElement = 1,
        BeforeDrawBackColor = 2,
        BeforeDrawImage = 4,
        BeforeDrawForeground = 8,
        AfterDrawElement = 16
    }

    /// <summary>Font settings of an appearance; Default leaves the control's own font.</summary>
    public class FontData
    {
        public DefaultableBoolean Bold { get; set; }
        public DefaultableBoolean Italic { get; set; }
        public DefaultableBoolean Underline { get; set; }
        public string Name { get; set; }
        public float SizeInPoints { get; set; }

        /// <summary>The font these settings give over the base font.</summary>
        public Font Apply(Font baseFont)
        {
            FontStyle style = baseFont.Style;
            style = Bold == DefaultableBoolean.Default ? style : Bold == DefaultableBoolean.True ? style | FontStyle.Bold : style & ~FontStyle.Bold;
            style = Italic == DefaultableBoolean.Default ? style : Italic == DefaultableBoolean.True ? style | FontStyle.Italic : style & ~FontStyle.Italic;
            style = Underline == DefaultableBoolean.Default ? style : Underline == DefaultableBoolean.True ? style | FontStyle.Underline : style & ~FontStyle.Underline;
            return new Font(string.IsNullOrEmpty(Name) ? baseFont.FontFamily.Name : Name, SizeInPoints > 0 ? SizeInPoints : baseFont.SizeInPoints, style);
        }
    }

    /// <summary>Colours, image and alignment of an element; a change is reported to whoever shows it.</summary>
    public class Appearance : IDisposable
    {
        private Color _foreColor = Color.Empty;
        private Color _backColor = Color.Empty;
        private object _image;

        public Appearance()
        {
            FontData = new FontData();
        }

        public event EventHandler Changed;

        public Color ForeColor
        {
            get { return _foreColor; }
            set { _foreColor = value; OnChanged(); }
        }

        public Color BackColor
        {
            get { return _backColor; }
            set { _backColor = value; OnChanged(); }
        }

        /// <summary>An Image, or an index into the owner's image list.</summary>
        public object Image
        {
            get { return _image; }
            set { _image = value; OnChanged(); }
        }

        public Color BorderColor { get; set; }
        public Color ForeColorDisabled { get; set; }
        public Color BackColorDisabled { get; set; }
        public Image ImageBackground { get; set; }
        public ImageBackgroundStyle ImageBackgroundStyle { get; set; }
        public HAlign ImageHAlign { get; set; }
        public VAlign ImageVAlign { get; set; }
        public HAlign TextHAlign { get; set; }
        public VAlign TextVAlign { get; set; }
        public Alpha BorderAlpha { get; set; }
        public GradientStyle BackGradientStyle { get; set; }
        public FontData FontData { get; private set; }

        /// <summary>Names the resources a localised designer re-applies; nothing to do here.</summary>
        public string ForceApplyResources { get; set; }

        public void Dispose()
        {
            Changed = null;
        }

        private void OnChanged()
        {
            if (Changed != null)
            {
                Changed(this, EventArgs.Empty);
            }
        }
    }

    /// <summary>What a draw filter may change while an element draws.</summary>
    public class AppearanceData
    {
        public Alpha ThemedElementAlpha { get; set; }
    }

    public class UIElement
    {
        public UIElement(object context)
        {
            Context = context;
        }

        /// <summary>The node, item or control this element shows.</summary>
        public object Context { get; private set; }
    }

    public class CheckBoxUIElement : UIElement
    {
        public CheckBoxUIElement(object context)
            : base(context)
        {
        }
    }

    public struct UIElementDrawParams
    {
        public UIElementDrawParams(UIElement element)
            : this()
        {
            Element = element;
            AppearanceData = new AppearanceData();
        }

        /// <summary>Whether glyphs are drawn by the draw filters; set once for the whole program.</summary>
        public static GlyphStyle GlyphStyle { get; set; }

        public UIElement Element { get; private set; }
        public AppearanceData AppearanceData { get; private set; }
    }

    public interface IUIElementDrawFilter
    {
        DrawPhase GetPhasesToFilter(ref UIElementDrawParams drawParams);

        bool DrawElement(DrawPhase drawPhase, ref UIElementDrawParams drawParams);
    }

    public class UIElementEventArgs : EventArgs
    {
        public UIElementEventArgs(UIElement element)
        {
            Element = element;
        }

        public UIElement Element { get; private set; }
    }

    public delegate void UIElementEventHandler(object sender, UIElementEventArgs e);

    public abstract class GlyphInfoBase
    {
        protected GlyphInfoBase(string description)
        {
            Description = description;
        }

        public string Description { get; private set; }
    }

    /// <summary>Radio-button glyphs drawn from images: one image, or one per check and visual state.</summary>
    public class RadioButtonImageGlyphInfo : GlyphInfoBase
    {
        public RadioButtonImageGlyphInfo(Bitmap image, string description)
            : base(description)
        {
            Images = new Image[] { image };
        }

        public RadioButtonImageGlyphInfo(Size glyphSize, params Image[] images)
            : base(null)
        {
            GlyphSize = glyphSize;
            Images = images;
        }

        public Size GlyphSize { get; private set; }
        public Image[] Images { get; private set; }
    }

    /// <summary>An entry of a combo editor or option set: the value and the text shown for it.</summary>
    public class ValueListItem
    {
        private string _displayText;

        public ValueListItem()
        {
            Appearance = new Appearance();
        }

        public ValueListItem(object dataValue)
            : this(dataValue, null)
        {
        }

        public ValueListItem(object dataValue, string displayText)
            : this()
        {
            DataValue = dataValue;
            _displayText = displayText;
        }

        public object DataValue { get; set; }
        public Appearance Appearance { get; set; }
        public string ForceApplyResources { get; set; }

        public string DisplayText
        {
            get { return _displayText ?? (DataValue == null ? string.Empty : DataValue.ToString()); }
            set { _displayText = value; }
        }

        public override string ToString()
        {
            return DisplayText;
        }
    }

    /// <summary>The items of a combo editor or option set; its owner redraws on each change.</summary>
    public class ValueListItemsCollection : IEnumerable<ValueListItem>
    {
        private readonly List<ValueListItem> _items = new List<ValueListItem>();
        private readonly Action _changed;

        public ValueListItemsCollection(Action changed)
        {
            _changed = changed;
        }

        public int Count
        {
            get { return _items.Count; }
        }

        public ValueListItem this[int index]
        {
            get { return _items[index]; }
        }

        public ValueListItem Add(ValueListItem item)
        {
            _items.Add(item);
            _changed();
            return item;
        }

        public ValueListItem Add(object dataValue, string displayText)
        {
            return Add(new ValueListItem(dataValue, displayText));
        }

        public void AddRange(ValueListItem[] items)
        {
            _items.AddRange(items);
            _changed();
        }

        public void RemoveAt(int index)
        {
            _items.RemoveAt(index);
            _changed();
        }

        public void Clear()
        {
            _items.Clear();
            _changed();
        }

        public int IndexOf(ValueListItem item)
        {
            return _items.IndexOf(item);
        }

        public IEnumerator<ValueListItem> GetEnumerator()
        {
            return _items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _items.GetEnumerator();
        }
    }
}
