using System.Windows.Forms;
using UFIDA.U8.ECE.UTU.Client.UI.Base;

namespace UFIDA.U8.ECE.UTU.Client.UI.Controls
{
    /// <summary>A box that takes the key pressed with its modifier keys as a hot key and shows it (Back clears it).</summary>
    public class UTUHotKeyInput : TextBox
    {
        private HotKey _hotKey;

        public UTUHotKeyInput()
        {
            ShortcutsEnabled = false;
        }

        public HotKey HotKey
        {
            get { return _hotKey; }
            set
            {
                _hotKey = value;
                Text = value == null ? string.Empty : value.ToString();
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            e.SuppressKeyPress = true;
            Keys key = e.KeyCode;
            if (key == Keys.Back && e.Modifiers == Keys.None)
            {
                HotKey = null;
            }
            else if (key != Keys.ControlKey && key != Keys.ShiftKey && key != Keys.Menu)
            {
                HotKey = new HotKey(e.Modifiers, key);
            }
            base.OnKeyDown(e);
        }
    }
}
