// Stand-in for the explorer-bar control library XPExplorerBar that the portal's flow layout
// (UFIDA.U8.Portal.Viewers.FlowLayout) is built on: a task pane that stacks expandos (captioned
// panels whose caption click collapses or expands them) from top to bottom. Plain WinForms; only what
// the flow-layout stand-in uses.
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace XPExplorerBar
{
    public class Expando : Panel
    {
        private readonly Label _caption = new Label { Dock = DockStyle.Top, Height = 22, TextAlign = ContentAlignment.MiddleLeft, BackColor = SystemColors.ActiveCaption, ForeColor = SystemColors.ActiveCaptionText };
        private bool _collapsed;
        private int _expandedHeight = 150;

        public Expando()
        {
            Dock = DockStyle.Top;
            Height = _expandedHeight;
            Controls.Add(_caption);
            _caption.Click += (s, e) => Collapsed = !Collapsed;
        }

        public override string Text
        {
            get { return _caption.Text; }
            set { _caption.Text = value; }
        }

        public bool Collapsed
        {
            get { return _collapsed; }
            set
            {
                if (_collapsed == value)
                    return;
                if (value)
                    _expandedHeight = Height;
                _collapsed = value;
                Height = value ? _caption.Height : _expandedHeight;
            }
        }
    }

    public class ExpandoCollection : IEnumerable
    {
        private readonly List<Expando> _items = new List<Expando>();
        private readonly TaskPane _owner;

        internal ExpandoCollection(TaskPane owner)
        {
            _owner = owner;
        }

        public int Count { get { return _items.Count; } }
        public Expando this[int index] { get { return _items[index]; } }
        public bool Contains(Expando expando) { return _items.Contains(expando); }
        public int IndexOf(Expando expando) { return _items.IndexOf(expando); }

        public void Add(Expando expando)
        {
            Insert(_items.Count, expando);
        }

        public void Insert(int index, Expando expando)
        {
            _items.Remove(expando);
            _items.Insert(System.Math.Min(index, _items.Count), expando);
            _owner.Arrange();
        }

        public void Remove(Expando expando)
        {
            if (_items.Remove(expando))
            {
                _owner.Controls.Remove(expando);
                _owner.Arrange();
            }
        }

        public IEnumerator GetEnumerator() { return _items.ToList().GetEnumerator(); }
    }

    /// <summary>A scrolling column of expandos, in the order of its Expandos collection.</summary>
    public class TaskPane : Panel
    {
        public TaskPane()
        {
            AutoScroll = true;
            Padding = new Padding(6);
            Expandos = new ExpandoCollection(this);
        }

        public ExpandoCollection Expandos { get; private set; }

        internal void Arrange()
        {
            SuspendLayout();
            foreach (Expando expando in Expandos)
            {
                if (expando.Parent != this)
                    Controls.Add(expando);
                expando.BringToFront();
            }
            ResumeLayout();
        }
    }
}
