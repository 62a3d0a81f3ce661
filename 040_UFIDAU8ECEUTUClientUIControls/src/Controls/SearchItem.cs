using System;
using System.Drawing;
using System.Windows.Forms;

namespace UFIDA.U8.ECE.UTU.Client.UI.Controls.Controls
{
    /// <summary>
    /// A search box for a tool strip: a text box with a search button and a button that clears
    /// it; while empty and without focus it shows EmptyText in grey.
    /// </summary>
    public class SearchItem : ToolStripControlHost
    {
        private readonly TextBox _textBox;
        private string _emptyText;

        public SearchItem()
            : base(new Panel { Height = 22, Width = 160, BackColor = Color.White })
        {
            // The host's Control is the panel passed to the base constructor.
            Panel panel = (Panel)Control;
            // In the 160-wide panel the text sits at 3–113, search at 114–136 and clear at
            // 136–158. The anchors keep the buttons at the right edge when the width changes.
            _textBox = new TextBox { BorderStyle = BorderStyle.None, Location = new Point(3, 4), Width = 110, Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top };
            Button search = new Button { Text = "🔍", FlatStyle = FlatStyle.Flat, Size = new Size(22, 20), Location = new Point(114, 1), Anchor = AnchorStyles.Right | AnchorStyles.Top };
            Button close = new Button { Text = "✕", FlatStyle = FlatStyle.Flat, Size = new Size(22, 20), Location = new Point(136, 1), Anchor = AnchorStyles.Right | AnchorStyles.Top };
            panel.Controls.AddRange(new Control[] { _textBox, search, close });
            search.Click += (sender, e) => OnButtonClick(SearchButtonClick, e);
            close.Click += (sender, e) =>
            {
                // Cleared before CloseButtonClick is raised, so handlers see an empty Text.
                Text = string.Empty;
                OnButtonClick(CloseButtonClick, e);
            };
            _textBox.KeyDown += (sender, e) => OnKeyDown(e);
            // TextChanged also fires when the grey EmptyText is put in or taken out; Text reads
            // empty at those times.
            _textBox.TextChanged += (sender, e) => OnTextChanged(e);
            _textBox.GotFocus += (sender, e) =>
            {
                // The grey fore colour is the only mark that EmptyText is showing, so typed text
                // equal to EmptyText still counts as typed.
                if (_textBox.ForeColor == SystemColors.GrayText)
                {
                    _textBox.Text = string.Empty;
                    _textBox.ForeColor = SystemColors.WindowText;
                }
            };
            _textBox.LostFocus += (sender, e) => ShowEmptyText();
        }

        public event EventHandler<EventArgs> SearchButtonClick;

        public event EventHandler<EventArgs> CloseButtonClick;

        public string EmptyText
        {
            get { return _emptyText; }
            set
            {
                _emptyText = value;
                ShowEmptyText();
            }
        }

        /// <summary>The typed text; empty while the grey EmptyText shows.</summary>
        public override string Text
        {
            // The null check covers calls made from the base constructor, before _textBox is
            // assigned.
            get { return _textBox == null || _textBox.ForeColor == SystemColors.GrayText ? string.Empty : _textBox.Text; }
            set
            {
                // The colour is reset first so the new value counts as typed text. An empty value
                // while unfocused brings EmptyText back.
                _textBox.ForeColor = SystemColors.WindowText;
                _textBox.Text = value;
                if (!_textBox.Focused)
                {
                    ShowEmptyText();
                }
            }
        }

        private void ShowEmptyText()
        {
            // Only an empty box shows EmptyText, and a null or empty EmptyText shows nothing.
            if (string.IsNullOrEmpty(_textBox.Text) && !string.IsNullOrEmpty(_emptyText))
            {
                _textBox.ForeColor = SystemColors.GrayText;
                _textBox.Text = _emptyText;
            }
        }

        private void OnButtonClick(EventHandler<EventArgs> handler, EventArgs e)
        {
            if (handler != null)
            {
                handler(this, e);
            }
        }
    }
}
