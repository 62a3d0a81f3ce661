using System;
using System.Windows.Forms;

namespace UFIDA.U8.ECE.UTU.Client.UI.Base
{
    /// <summary>A key with its modifier keys, written as "Control, Alt+A" (modifiers+key).</summary>
    public class HotKey
    {
        public HotKey(Keys modifiers, Keys key)
        {
            Modifiers = modifiers;
            Key = key;
        }

        public Keys Modifiers { get; set; }
        public Keys Key { get; set; }

        public override string ToString()
        {
            return Modifiers + "+" + Key;
        }

        /// <summary>Reads what ToString wrote; the default when the text is empty or wrong.</summary>
        public static HotKey Parse(string text, HotKey defaultValue)
        {
            string[] parts = (text ?? string.Empty).Split('+');
            Keys modifiers, key;
            if (parts.Length == 2 && Enum.TryParse(parts[0], out modifiers) && Enum.TryParse(parts[1], out key))
            {
                return new HotKey(modifiers, key);
            }
            return defaultValue;
        }
    }
}
