/*
 * Wraps a borderless text box in a colored frame and caps its input at CharsLimit characters,
 * which the constructor sets to 10. Key presses past the limit are swallowed, and any text that
 * still grows past it is cut back in the text-changed handler. That handler then updates
 * CharsCount and raises this control's own TextChanged. Key-down events of the inner box are
 * passed on unchanged through TextBoxKeyDown.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ServiceDesktop.Controls
{
    public partial class AskBox : UserControl
    {
        public AskBox()
        {
            InitializeComponent();

            txtAsk.WaterMark = WATER_MARK;
            CharsLimit = 10;

            txtAsk.TextChanged += new EventHandler(txtAsk_TextChanged);
            txtAsk.KeyPress += new KeyPressEventHandler(txtAsk_KeyPress); 
            txtAsk.KeyDown += new KeyEventHandler(txtAsk_KeyDown);
        }

        void txtAsk_KeyDown(object sender, KeyEventArgs e)
        {
            OnTextBoxKeyDown(e);

        }

        void OnTextBoxKeyDown(KeyEventArgs e)
        {
            if (TextBoxKeyDown != null)
                TextBoxKeyDown(this, e);
        }

        #region
        const string WATER_MARK = "请简单完整的输入您的问题，如 \"总账对账不平\""; 
        
        #endregion

        [EditorBrowsable(EditorBrowsableState.Always)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(true)]
        public override string Text
        {
            get
            {
                return txtAsk.Text;
            }
            set
            {
                txtAsk.Text = value;
            }
        }

        int _charsCount;
        public int CharsLimit { get; set; }

        int CharsCount
        {
            get
            {
                return _charsCount;
            }
            set
            {
                // Setting the same value does nothing, so CharsCountChanged fires only when the
                // length really changes.
                if (_charsCount == value)
                    return;

                _charsCount = value;

                OnCharsCountChanged();
            }
        }

         
        void txtAsk_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Backspace (character code 8) and typing over a selection are let through, since a
            // character that replaces a selection cannot make the text longer.
            if (e.KeyChar == 8 || txtAsk.SelectionLength > 0)
                return;  

            // With the limit at 10, a key typed into a box that already holds 10 characters is
            // marked handled and never reaches the box.
            if (txtAsk.Text.Length >= this.CharsLimit)
            { 
                e.Handled = true;
            }
             
        }

        void txtAsk_TextChanged(object sender, EventArgs e)
        {
            // Catches text that arrives without a key press, such as a paste or a set of Text: a
            // 12-character value becomes its first 10 characters, with the caret placed after the
            // last one.
            if (txtAsk.Text.Length > this.CharsLimit)
            {
                txtAsk.Text = txtAsk.Text.Substring(0, this.CharsLimit);
                txtAsk.SelectionStart = this.CharsLimit;
            }

            CharsCount = txtAsk.Text.Length;
            OnTextChanged();
            
        }

        #region Events

        public event EventHandler CharsCountChanged;
        void OnCharsCountChanged()
        {
            if (CharsCountChanged != null)
                CharsCountChanged(this, EventArgs.Empty);
        }

        void OnTextChanged()
        {
            if (TextChanged != null)
                TextChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Hides the inherited TextChanged, so listeners are told only after the text has been cut
        /// to the limit.
        /// </summary>
        public new event EventHandler TextChanged;

        public event KeyEventHandler TextBoxKeyDown;
        #endregion
    }
}
