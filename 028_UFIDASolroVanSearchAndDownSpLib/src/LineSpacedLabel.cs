using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace UFIDA.SolroVan.SearchAndDownSpLib
{
    /// <summary>
    /// A label whose lines stand LineSpacing pixels apart: the text is broken at its line breaks
    /// and wherever it reaches the right edge, and the block is placed as TextAlign says.
    /// </summary>
    public class LineSpacedLabel : Label
    {
        public float LineSpacing { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (LineSpacing <= 0)
            {
                base.OnPaint(e);
                return;
            }
            TextFormatFlags flags = TextFormatFlags.NoPadding | TextFormatFlags.NoPrefix;
            List<string> lines = new List<string>();
            foreach (string paragraph in Text.Replace("\r\n", "\n").Split('\n'))
            {
                string line = "";
                foreach (char c in paragraph)
                {
                    if (line.Length > 0 && TextRenderer.MeasureText(e.Graphics, line + c, Font, Size.Empty, flags).Width > ClientSize.Width)
                    {
                        lines.Add(line);
                        line = "";
                    }
                    line += c;
                }
                lines.Add(line);
            }
            float height = LineSpacing * lines.Count;
            float top = TextAlign >= ContentAlignment.BottomLeft ? ClientSize.Height - height
                : TextAlign >= ContentAlignment.MiddleLeft ? (ClientSize.Height - height) / 2 : 0;
            for (int i = 0; i < lines.Count; i++)
                TextRenderer.DrawText(e.Graphics, lines[i], Font, new Point(0, (int)(top + i * LineSpacing)), ForeColor, flags);
        }
    }
}
