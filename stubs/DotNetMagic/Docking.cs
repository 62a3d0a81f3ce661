// Stand-in for the commercial DotNetMagic control library (namespace Crownwood.DotNetMagic.Docking):
// the docking manager of the portal's main frame and of each editor scenario, over WinForms. Shown
// contents sit in windows (a caption and the content's control) stacked in one zone per side of the
// container, with a splitter; the inner control fills the rest. An auto-hidden content keeps only its
// caption. No floating windows. The layout saved to an array is XML: each content's unique name,
// visibility, side and auto-hide state. Written from the callers in 043; called members only.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Crownwood.DotNetMagic.Common;

namespace Crownwood.DotNetMagic.Docking
{
    public enum State
    {
        DockLeft,
        DockRight,
        DockTop,
        DockBottom,
        Floating,
    }

    public class Content
    {
        /// <summary>
        /// The images and image index are ignored here, so no icon is shown. The library shows the
        /// content's image on its caption and tabs.
        /// </summary>
        public Content(DockingManager manager, Control control, string title, List<Image> images, int imageIndex)
        {
            Manager = manager;
            Control = control;
            Title = title;
            UniqueName = title;
            State = State.DockLeft;
            DisplaySize = new Size(200, 200);
            CaptionBar = true;
        }

        public DockingManager Manager { get; private set; }
        public Control Control { get; private set; }
        public string Title { get; set; }
        public string UniqueName { get; set; }
        public object Tag { get; set; }
        public bool CaptionBar { get; set; }
        public Size DisplaySize { get; set; }
        public bool Visible { get; internal set; }
        public bool IsAutoHidden { get; internal set; }
        public bool IsDocked { get { return ParentWindowContent != null; } }
        public WindowContent ParentWindowContent { get; internal set; }
        internal State State { get; set; }
    }

    public class ContentCollection : IEnumerable
    {
        private readonly List<Content> _items = new List<Content>();

        public int Count { get { return _items.Count; } }
        public Content this[int index] { get { return _items[index]; } }
        public Content Add(Content content) { if (!_items.Contains(content)) _items.Add(content); return content; }
        public bool Contains(Content content) { return _items.Contains(content); }
        public Content FindUniqueName(string uniqueName) { return _items.FirstOrDefault(c => c.UniqueName == uniqueName); }
        public IEnumerator GetEnumerator() { return _items.ToList().GetEnumerator(); }
        internal void Remove(Content content) { _items.Remove(content); }
    }

    /// <summary>The contents of one side, stacked, with the splitter that resizes it.</summary>
    public class Zone : Panel
    {
        internal Zone(State state)
        {
            State = state;
            Splitter = new Splitter();
        }

        internal State State { get; private set; }
        internal Splitter Splitter { get; private set; }
    }

    /// <summary>A window in a zone: a caption per content above the content's control.</summary>
    public class WindowContent : Panel
    {
        internal WindowContent()
        {
            Dock = DockStyle.Top;
            Contents = new List<Content>();
        }

        internal List<Content> Contents { get; private set; }
        public Zone ParentZone { get { return Parent as Zone; } }

        internal void Arrange()
        {
            Controls.Clear();
            int height = 0;
            foreach (Content c in Contents)
            {
                if (c.CaptionBar)
                {
                    var caption = new Label { Text = c.Title, Dock = DockStyle.Top, Height = 20, BackColor = SystemColors.ActiveCaption, ForeColor = SystemColors.ActiveCaptionText, TextAlign = ContentAlignment.MiddleLeft };
                    Content target = c;
                    caption.DoubleClick += (s, e) => target.Manager.ToggleContentAutoHide(target);
                    Controls.Add(caption);
                    caption.BringToFront();
                    height += caption.Height;
                }
                c.Control.Dock = DockStyle.Top;
                c.Control.Height = c.DisplaySize.Height;
                c.Control.Visible = !c.IsAutoHidden;
                Controls.Add(c.Control);
                c.Control.BringToFront();
                height += c.IsAutoHidden ? 0 : c.DisplaySize.Height;
            }
            Height = height;
        }
    }

    public class DockingManager : IDisposable
    {
        public delegate void ContentHandler(Content c, EventArgs cea);

        public event ContentHandler ContentShown;
        public event ContentHandler ContentHidden;

        private readonly Dictionary<State, Zone> _zones = new Dictionary<State, Zone>();
        private Control _innerControl;

        /// <summary>
        /// The visual style is ignored in this stub, which draws plain WinForms controls. The
        /// library draws the docking windows in the given style.
        /// </summary>
        public DockingManager(Control container, VisualStyle visualStyle)
        {
            Container = container;
            Contents = new ContentCollection();
        }

        public Control Container { get; private set; }
        public ContentCollection Contents { get; private set; }
        public Color BackColor { get; set; }
        public Color ResizeBarColor { get; set; }
        public bool Customize { get; set; }

        /// <summary>The control that fills what the zones leave.</summary>
        public Control InnerControl
        {
            get { return _innerControl; }
            set
            {
                _innerControl = value;
                if (value != null)
                    value.BringToFront();
            }
        }

        public void ShowContent(Content c)
        {
            Contents.Add(c);
            if (c.Visible)
                return;
            if (c.ParentWindowContent == null)
            {
                Zone zone = GetZone(c.State);
                WindowContent window = zone.Controls.OfType<WindowContent>().FirstOrDefault() ?? AddWindow(zone, 0);
                Place(c, window);
            }
            c.Visible = true;
            if (ContentShown != null)
                ContentShown(c, EventArgs.Empty);
        }

        public void HideContent(Content c)
        {
            if (!c.Visible)
                return;
            Unplace(c);
            c.Visible = false;
            if (ContentHidden != null)
                ContentHidden(c, EventArgs.Empty);
        }

        public void ShowAllContents()
        {
            foreach (Content c in Contents)
                ShowContent(c);
        }

        public void HideAllContents()
        {
            foreach (Content c in Contents)
                HideContent(c);
        }

        public void ToggleContentAutoHide(Content c)
        {
            c.IsAutoHidden = !c.IsAutoHidden;
            if (c.ParentWindowContent != null)
                c.ParentWindowContent.Arrange();
        }

        /// <summary>The side a hidden content goes to when it is shown.</summary>
        public void SetHiddenState(Content c, State state)
        {
            c.State = state;
        }

        public WindowContent AddContentWithState(Content c, State state)
        {
            Contents.Add(c);
            Unplace(c);
            c.State = state;
            WindowContent window = AddWindow(GetZone(state), -1);
            Place(c, window);
            SetShown(c);
            return window;
        }

        public WindowContent AddContentToWindowContent(Content c, WindowContent window)
        {
            Contents.Add(c);
            Unplace(c);
            if (window.ParentZone != null)
                c.State = window.ParentZone.State;
            Place(c, window);
            SetShown(c);
            return window;
        }

        public WindowContent AddContentToZone(Content c, Zone zone, int index)
        {
            Contents.Add(c);
            Unplace(c);
            c.State = zone.State;
            WindowContent window = AddWindow(zone, index);
            Place(c, window);
            SetShown(c);
            return window;
        }

        public byte[] SaveConfigToArray()
        {
            return SaveConfigToArray(Encoding.Unicode);
        }

        /// <summary>The layout as XML in the given encoding, with its byte order mark.</summary>
        public byte[] SaveConfigToArray(Encoding encoding)
        {
            var stream = new MemoryStream();
            using (XmlWriter writer = XmlWriter.Create(stream, new XmlWriterSettings { Encoding = encoding }))
            {
                writer.WriteStartElement("DockingConfig");
                foreach (Content c in Contents)
                {
                    writer.WriteStartElement("Content");
                    writer.WriteAttributeString("UniqueName", c.UniqueName);
                    writer.WriteAttributeString("Visible", c.Visible.ToString());
                    writer.WriteAttributeString("State", c.State.ToString());
                    writer.WriteAttributeString("AutoHide", c.IsAutoHidden.ToString());
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
            }
            return stream.ToArray();
        }

        /// <summary>Applies a saved layout to the contents it names; others stay as they are.</summary>
        public void LoadConfigFromArray(byte[] data)
        {
            var doc = new XmlDocument();
            doc.Load(new MemoryStream(data));
            foreach (XmlElement e in doc.DocumentElement.GetElementsByTagName("Content"))
            {
                Content c = Contents.FindUniqueName(e.GetAttribute("UniqueName"));
                if (c == null)
                    continue;
                State state = (State)Enum.Parse(typeof(State), e.GetAttribute("State"));
                if (state != c.State)
                {
                    HideContent(c);
                    c.State = state;
                }
                if (bool.Parse(e.GetAttribute("Visible")))
                    ShowContent(c);
                else
                    HideContent(c);
                if (c.IsAutoHidden != bool.Parse(e.GetAttribute("AutoHide")))
                    ToggleContentAutoHide(c);
            }
        }

        public void Dispose()
        {
            foreach (Zone zone in _zones.Values)
            {
                zone.Splitter.Dispose();
                zone.Dispose();
            }
            _zones.Clear();
        }

        private void SetShown(Content c)
        {
            if (c.Visible)
                return;
            c.Visible = true;
            if (ContentShown != null)
                ContentShown(c, EventArgs.Empty);
        }

        private Zone GetZone(State state)
        {
            Zone zone;
            if (_zones.TryGetValue(state, out zone))
                return zone;
            zone = new Zone(state);
            DockStyle dock = state == State.DockRight ? DockStyle.Right : state == State.DockTop ? DockStyle.Top
                : state == State.DockBottom ? DockStyle.Bottom : DockStyle.Left;
            zone.Dock = dock;
            zone.Splitter.Dock = dock;
            zone.Splitter.BackColor = ResizeBarColor;
            _zones.Add(state, zone);
            Container.Controls.Add(zone);
            Container.Controls.Add(zone.Splitter);
            zone.Splitter.BringToFront();
            if (_innerControl != null)
                _innerControl.BringToFront();
            return zone;
        }

        private static WindowContent AddWindow(Zone zone, int index)
        {
            var window = new WindowContent();
            zone.Controls.Add(window);
            if (index >= 0)
                zone.Controls.SetChildIndex(window, zone.Controls.Count - 1 - Math.Min(index, zone.Controls.Count - 1));
            return window;
        }

        private void Place(Content c, WindowContent window)
        {
            window.Contents.Add(c);
            c.ParentWindowContent = window;
            window.Arrange();
            Zone zone = window.ParentZone;
            if (zone.Dock == DockStyle.Left || zone.Dock == DockStyle.Right)
                zone.Width = c.DisplaySize.Width;
            else
                zone.Height = zone.Controls.Cast<Control>().Sum(w => w.Height);
        }

        private void Unplace(Content c)
        {
            WindowContent window = c.ParentWindowContent;
            if (window == null)
                return;
            window.Contents.Remove(c);
            c.ParentWindowContent = null;
            window.Controls.Remove(c.Control);
            Zone zone = window.ParentZone;
            if (window.Contents.Count > 0)
            {
                window.Arrange();
                return;
            }
            zone.Controls.Remove(window);
            window.Dispose();
            if (zone.Controls.Count == 0)
            {
                _zones.Remove(zone.State);
                Container.Controls.Remove(zone.Splitter);
                Container.Controls.Remove(zone);
            }
        }
    }
}
