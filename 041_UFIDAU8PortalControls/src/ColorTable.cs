using System.Drawing;
using System.Drawing.Drawing2D;

namespace UFIDA.U8.Portal.Controls
{
    /// <summary>The fixed colours of the portal's tool strips and menus.</summary>
    public static class ColorTable
    {
        public static readonly Color BottomBorder = Color.FromArgb(160, 180, 205);
        public static readonly Color ButtonOnBeginColor = Color.FromArgb(255, 244, 204);
        public static readonly Color ButtonOnEndColor = Color.FromArgb(255, 214, 154);
        public static readonly Color MouseOnBorder = Color.FromArgb(229, 195, 101);
        public static readonly Color SeparatorBeginColor = Color.FromArgb(200, 212, 228);
        public static readonly Color SeparatorEndColor = Color.FromArgb(255, 255, 255);
        public static readonly Color ToolStripItemGrayColor = Color.FromArgb(141, 141, 141);

        /// <summary>A separator fading in and out at both ends; each use gets its own blend.</summary>
        public static ColorBlend ToolStripSeparatorColorBlend
        {
            get
            {
                return new ColorBlend
                {
                    Colors = new[] { Color.FromArgb(0, SeparatorBeginColor), SeparatorBeginColor, SeparatorBeginColor, Color.FromArgb(0, SeparatorBeginColor) },
                    Positions = new[] { 0f, 0.2f, 0.8f, 1f }
                };
            }
        }
    }
}
