/*
 * Switches a Graphics to anti-aliased smoothing for the object's lifetime and restores the
 * previous mode on Dispose, so it belongs in a using block around drawing calls.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace UFIDA.U8.Portal.Controls.StyleForms
{
    public class AntiAliasGraphics : IDisposable
    {
        SmoothingMode _oldMode;
        Graphics _graphics;

        public AntiAliasGraphics(Graphics graphics)
        {
            _graphics = graphics;
            _oldMode = graphics.SmoothingMode;

            graphics.SmoothingMode = SmoothingMode.AntiAlias;
        }

        #region IDisposable ≥…‘±

        public void Dispose()
        {
            _graphics.SmoothingMode = _oldMode;
        }

        #endregion

    }
 }
