// Part of the Infragistics stand-in (see Win.cs): the tab control of
// Infragistics.Win.UltraWinTabControl over the WinForms TabControl. Pages added to its controls
// wait until a tab takes them; the tabs' order is the order of the Tabs collection.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTabs
{
    public enum TabLayoutStyle { Default, SingleRowAutoSize, SingleRowFixed, SingleRowSizeToFit, SingleRowTabsPerRow, MultiRowAutoSize, MultiRowSizeToFit }

    public enum TabScrollButtons { Default, None, Always, Automatic }
}

namespace Infragistics.Win.UltraWinTabControl
{
    using Infragistics.Win.UltraWinTabs;

    public enum UltraTabControlStyle { Default, Office2003, Office2007Ribbon, Office, VisualStudio, Wizard, Flat, PropertyPage }

    public enum ViewStyle { Default, Standard, Office2000, Office2003, Office2007, VisualStudio2005 }

    /// <summary>The page a tab shows.</summary>
    public class UltraTabPageControl : TabPage
    {
        public UltraTab Tab { get; internal set; }
    }

    /// <summary>Controls every tab shows; kept out of the tab strip.</summary>
    public class UltraTabSharedControlsPage : Panel
    {
    }

    public class UltraTab
    {
        private UltraTabPageControl _tabPage;
        private string _text = string.Empty;

        private Appearance _appearance;
        private bool _visible = true;

        public UltraTab()
        {
            Appearance = new Appearance();
            SelectedAppearance = new Appearance();
        }

        internal UltraTabControl Control { get; set; }

        public Appearance Appearance
        {
            get { return _appearance; }
            set
            {
                _appearance = value ?? new Appearance();
                _appearance.Changed += (sender, e) => ShowOnPage();
                ShowOnPage();
            }
        }

        /// <summary>A hidden tab leaves the tab strip.</summary>
        public bool Visible
        {
            get { return _visible; }
            set
            {
                _visible = value;
                if (Control != null)
                {
                    Control.ShowTabs();
                }
            }
        }
        /// <summary>
        /// SelectedAppearance is never applied in this stub; in the library it styles the selected
        /// tab.
        /// </summary>
        public Appearance SelectedAppearance { get; set; }
        public string ForceApplyResources { get; set; }
        public string Key { get; set; }

        public string Text
        {
            get { return _text; }
            set
            {
                _text = value ?? string.Empty;
                ShowOnPage();
            }
        }

        public UltraTabPageControl TabPage
        {
            get { return _tabPage; }
            set
            {
                _tabPage = value;
                if (value != null)
                {
                    value.Tab = this;
                }
                ShowOnPage();
            }
        }

        internal void ShowOnPage()
        {
            if (_tabPage == null)
            {
                return;
            }
            _tabPage.Text = _text;
            if (Control != null)
            {
                Control.ShowImage(this);
            }
        }
    }

    public class TabsCollection : IEnumerable<UltraTab>
    {
        private readonly List<UltraTab> _tabs = new List<UltraTab>();
        private readonly UltraTabControl _control;

        internal TabsCollection(UltraTabControl control)
        {
            _control = control;
        }

        public int Count
        {
            get { return _tabs.Count; }
        }

        public UltraTab this[int index]
        {
            get { return _tabs[index]; }
        }

        public UltraTab Add(UltraTab tab)
        {
            _tabs.Add(tab);
            tab.Control = _control;
            _control.ShowTabs();
            return tab;
        }

        public void AddRange(UltraTab[] tabs)
        {
            foreach (UltraTab tab in tabs)
            {
                Add(tab);
            }
        }

        public void Remove(UltraTab tab)
        {
            _tabs.Remove(tab);
            _control.ShowTabs();
        }

        public IEnumerator<UltraTab> GetEnumerator()
        {
            return _tabs.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _tabs.GetEnumerator();
        }
    }

    public class UltraTabControl : TabControl, ISupportInitialize
    {
        private readonly ImageList _images = new ImageList { ColorDepth = ColorDepth.Depth32Bit, ImageSize = new Size(16, 16) };

        public UltraTabControl()
        {
            Tabs = new TabsCollection(this);
            Appearance = new Appearance();
            TabHeaderAreaAppearance = new Appearance();
        }

        public TabsCollection Tabs { get; private set; }
        public new Appearance Appearance { get; set; }
        public Appearance TabHeaderAreaAppearance { get; set; }
        public UltraTabSharedControlsPage SharedControlsPage { get; set; }
        /// <summary>
        /// Style, ViewStyle, TabLayoutStyle, ScrollButtons, TabPadding, ShowPartialTabs and
        /// AllowTabClosing are only stored here; the library lays out and draws the tabs by them.
        /// </summary>
        public UltraTabControlStyle Style { get; set; }
        public ViewStyle ViewStyle { get; set; }
        public TabLayoutStyle TabLayoutStyle { get; set; }
        public TabScrollButtons ScrollButtons { get; set; }
        public Size TabPadding { get; set; }
        public DefaultableBoolean ShowPartialTabs { get; set; }
        public bool AllowTabClosing { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected override Control.ControlCollection CreateControlsInstance()
        {
            return new PageCollection(this);
        }

        /// <summary>Shows the pages of the tabs, in the tabs' order.</summary>
        internal void ShowTabs()
        {
            PageCollection pages = (PageCollection)Controls;
            pages.Showing = true;
            try
            {
                TabPages.Clear();
                foreach (UltraTab tab in Tabs)
                {
                    if (tab.TabPage != null && tab.Visible)
                    {
                        TabPages.Add(tab.TabPage);
                        tab.ShowOnPage();
                    }
                }
            }
            finally
            {
                pages.Showing = false;
            }
        }

        internal void ShowImage(UltraTab tab)
        {
            Image image = tab.Appearance.Image as Image;
            if (image == null || tab.TabPage == null)
            {
                return;
            }
            string key = "image" + RuntimeHelpers.GetHashCode(image);
            if (!_images.Images.ContainsKey(key))
            {
                _images.Images.Add(key, image);
            }
            ImageList = _images;
            tab.TabPage.ImageKey = key;
        }

        /// <summary>Takes pages in only when a tab shows them; the shared page is no tab.</summary>
        private class PageCollection : TabControl.ControlCollection
        {
            public PageCollection(UltraTabControl owner)
                : base(owner)
            {
            }

            public bool Showing { get; set; }

            /// <summary>
            /// Any other control added, SharedControlsPage included, is dropped, so shared controls
            /// never show in this stub; in the library they show on every tab.
            /// </summary>
            public override void Add(Control value)
            {
                if (Showing)
                {
                    base.Add(value);
                }
            }
        }
    }
}
