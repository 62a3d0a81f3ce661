/*
 * Restores a form's window system menu through user32 style calls. It then removes the close,
 * minimize and maximize entries to match the form's ControlBox, MinimizeBox and MaximizeBox
 * settings.
 */
using System;
using System.Windows.Forms;

namespace ServiceDesktop.Controls.Util
{
    /// <summary>
    /// 常用的控制台菜单管理器
    /// </summary>
    public class TaskMenu
    {
        private const int WS_SYSMENU = 524288;

        /// <summary>
        /// The private constructor prevents instances; all members are static.
        /// </summary>
        private TaskMenu()
        {          
        }

        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "GetWindowLong", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        private static extern int GetWindowLong(
                 System.Runtime.InteropServices.HandleRef hWnd, 
                 int nIndex);
        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "SetWindowLong", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        private static extern IntPtr SetWindowLong(
                 System.Runtime.InteropServices.HandleRef hWnd, 
                 int nIndex, 
                 int dwNewLong);

        /// <summary>
        /// Reads the window long at index -16, ORs in WS_SYSMENU and two further fixed bits, writes
        /// the result back, and then calls InitSYSMENU. Reading form.Handle creates the window
        /// handle if it does not exist yet.
        /// </summary>
        public static void ShowSYSMENU(Form form)
        {
            int menustyle = GetWindowLong(
                 new System.Runtime.InteropServices.HandleRef(form, form.Handle), 
                 -16);
            SetWindowLong(
                 new System.Runtime.InteropServices.HandleRef(form, form.Handle), 
                 -16,
                    menustyle 
                            | WS_SYSMENU | 131072 | 262144);
            InitSYSMENU(form);
        }    

        /// <summary>
        /// 初始化窗体控制菜单
        /// </summary>
        /// <param name="form"></param>
        public static void InitSYSMENU(Form form)
        {
            int hmenu = Win32.GetSystemMenu(form.Handle.ToInt32(), 0);
            // With ControlBox off, all three entries are removed and the per-box checks are
            // skipped. Otherwise each entry is removed only when its own box is disabled.
            if (!form.ControlBox)//判断窗体是否显示控制按钮
            {
                Win32.DeleteMenu(hmenu, 61536, 0);//关闭
                Win32.DeleteMenu(hmenu, 61472, 0); //最小化
                Win32.DeleteMenu(hmenu, 61488, 0); //最大化
                return;
            }
            if (!form.MinimizeBox) Win32.DeleteMenu(hmenu, 61472, 0);
            if (!form.MaximizeBox) Win32.DeleteMenu(hmenu, 61488, 0);
        }   

    }
}
