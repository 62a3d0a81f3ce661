// Stand-in for the native skin engine SkinSE (its .NET wrapper SkinSE_Net) that 040's UTUFormBase
// and 041's SkinseForm.BaseControl call to paint windows from skin files. A plain stand-in: the
// windows keep their own WinForms look; it only remembers which windows were handed to it and the
// skin folder it was given, so the callers run as they do with the engine.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SkinSE
{
    public class SkinSE_Net
    {
        private readonly Dictionary<IntPtr, string> _windows = new Dictionary<IntPtr, string>();

        public string SkinFolder { get; private set; }

        public void LoadSkinResourceFromFolder(string folder)
        {
            SkinFolder = folder;
        }

        /// <summary>Skins the control (and its children when enableChildSkin is not 0); 1 means done.</summary>
        public int Init_NET(Control control, int enableChildSkin)
        {
            return Init_NET(control, enableChildSkin, null);
        }

        public int Init_NET(Control control, int enableChildSkin, string resource)
        {
            return SubclassWindowEx(control, 0, resource);
        }

        public int SubclassWindowEx(IntPtr hwnd, int style, string xmlLabel)
        {
            lock (_windows)
            {
                _windows[hwnd] = xmlLabel;
            }
            return 1;
        }

        public int SubclassWindowEx(Control control, int style, string xmlLabel)
        {
            return SubclassWindowEx(control.Handle, style, xmlLabel);
        }

        public int UnsubclassWindow(IntPtr hwnd)
        {
            lock (_windows)
            {
                return _windows.Remove(hwnd) ? 1 : 0;
            }
        }

        /// <summary>A button's background: 255 transparent, 0 black; nothing to paint here.</summary>
        public void SetTransBlackColor(Control control, int color)
        {
        }

        public void Clear()
        {
            lock (_windows)
            {
                _windows.Clear();
            }
        }

        public void Clear2()
        {
            Clear();
        }
    }
}
