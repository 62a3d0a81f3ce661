/*
 * Registers and removes system-wide hotkeys through the Win32 RegisterHotKey and UnregisterHotKey
 * calls, binding them to the first open form that implements IMainForm so WM_HOTKEY messages reach
 * that window. Two ids are used: 100 for the get-message hotkey and 101 for screen capture, with
 * key combinations taken from the user configuration. Each registration first unregisters the same
 * id on that window, so afterwards the id holds only the new combination. ConvertModifier turns
 * Windows Forms modifier keys into Win32 flags. If no main form is open, the form-searching
 * methods make no Win32 calls, and the bool ones return true.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using UFIDA.U8.ECE.UTU.Client.UI.Base;
using UFIDA.U8.ECE.UTU.Client.UI.Base.Controls;
using UFIDA.U8.ECE.UTU.Client.UI.UTUData;
namespace UFIDA.U8.ECE.UTU.Client.UI.Controls.SystemOptionMenu
{
    /// <summary>
    /// 使用之前需要MainForm注册全局热键，卸载MainForm的时候卸载全局热键
    /// </summary>
    public static class UTUHotkeyHelper
    {
        /// <summary>
        /// Win32 message id posted to the registering window when one of its hotkeys is pressed;
        /// public so the window's message handling can test for it.
        /// </summary>
        public const int WM_HOTKEY = 0x0312;

        /// <summary>
        /// 注册指定的全局热键 。
        /// 参数int id 为热键ID
        /// </summary>
        /// <param name="hWnd">处理热键相对应消息的窗口句柄，该窗口必须属于当前进程</param>
        /// <param name="id">热键标识符。如果hWnd参数为NULL，则忽略该参数</param>
        /// <param name="fsModifiers">功能键</param>
        /// <param name="vk">虚拟键代码</param>
        /// <returns>
        /// 如果函数失败，返回结果为零
        /// 如果函数成功，返回值为非零
        /// </returns>
        [DllImport("user32.dll", EntryPoint = "RegisterHotKey")]
        private static extern bool RegisterHotKey(
                                                    IntPtr hWnd,
                                                    int id,
                                                    int fsModifiers,
                                                    int vk
                                                    );

        /// <summary>
        /// 卸载指定的热键，供RegisterHotKey函数指定使用
        /// </summary>
        /// <param name="hWnd">卸载在此窗口相关的热键</param>
        /// <param name="id">热键的ID</param>
        /// <returns>
        /// 如果函数成功，返回值为非零值。
        /// 如果函数失败，返回值是零
        /// </returns>
        [DllImport("user32.dll", EntryPoint = "UnregisterHotKey")]
        private static extern bool UnregisterHotKey(IntPtr hWnd, int id);

        /// <summary>
        /// 注册UTU主窗体快捷键
        /// </summary>
        public static bool RegisterMainFormHotKey()
        {

            // Id 100 is shared with RegisterAllHotKeys, UnRegisterAllHotKeys and both
            // UnregisterHotKey4MainForm overloads, so changing it here alone would put them out of
            // step.
            int hotKeyId = 100;
            FormCollection forms = Application.OpenForms;
            // Reads the configuration through UserConfigOperation, whereas RegisterAllHotKeys
            // reads the cached UTUContext.Current.UserConfig.
            UserConfigOperation userConfigOperation = new UserConfigOperation();
            UTUConfig.UserConfig config = userConfigOperation.GetUserConfig();
            foreach (Form frm in forms)
            {
                if (frm is IMainForm)
                {
                    // Clears any earlier binding of this id so that only the new combination stays
                    // registered.
                    UnregisterHotKey(frm.Handle, hotKeyId);
                    // Returns straight from the loop, so only the first main form found gets the
                    // hotkey; false means Windows refused it, for example because another program
                    // already holds that combination.
                    return RegisterHotKey(frm.Handle, hotKeyId, ConvertModifier(config.HotKey4GetMessage.Modifiers), (int)config.HotKey4GetMessage.Key);
                }
            }
            // No main form is open, so nothing is registered, but true is still returned and
            // callers cannot tell this case from success.
            return true;
        }

        /// <summary>
        /// 注册UTU捕获屏幕快捷键
        /// </summary>
        public static void RegisterCaptureScreenHotKey()
        {
            int hotKeyId = 101;
            FormCollection forms = Application.OpenForms;
            UserConfigOperation userConfigOperation = new UserConfigOperation();
            UTUConfig.UserConfig config = userConfigOperation.GetUserConfig();
            foreach (Form frm in forms)
            {

                HotKey hotKey = config.HotKey4Capture;
                if (frm is IMainForm)
                {
                    UnregisterHotKey(frm.Handle, hotKeyId);
                    RegisterHotKey(frm.Handle, hotKeyId, ConvertModifier(hotKey.Modifiers), (int)hotKey.Key);
                    // Unlike the overload that takes a HotKey, this one discards the registration
                    // result, so a conflict goes unreported.
                    break;
                }
            }
        }

        /// <summary>
        /// 全部卸载UTU用到的快捷键
        /// </summary>
        public static void UnRegisterAllHotKeys()
        {
            // These ids must match the ones RegisterAllHotKeys assigns, or some bindings would
            // survive the unload.
            List<int> allHotKeys = new List<int> { 100, 101 };
            UnregisterHotKeys(allHotKeys);
        }

        /// <summary>
        /// 注册全部UTU用到的快捷键
        /// </summary>
        public static void RegisterAllHotKeys()
        {
            UTUConfig.UserConfig userConfig = UTUContext.Current.UserConfig;
            List<HotKeyInfo> hotKeys = new List<HotKeyInfo>();
            HotKeyInfo captureHotKeyInfo = new HotKeyInfo()
            {
                Id = 101,
                Modifiers = userConfig.HotKey4Capture.Modifiers,
                Key = userConfig.HotKey4Capture.Key,
                Name = "捕捉屏幕热键"
            };

            HotKeyInfo getMessageHotKeyInfo = new HotKeyInfo()
            {
                Id = 100,
                Modifiers = userConfig.HotKey4GetMessage.Modifiers,
                Key = userConfig.HotKey4GetMessage.Key,
                Name = "提取消息热键"
            };
            // The order of this list sets the order of the names in the conflict warning, so
            // capture is listed first.
            hotKeys.Add(captureHotKeyInfo);
            hotKeys.Add(getMessageHotKeyInfo);
            RegisterHotKeys(hotKeys);
        }

        private static void RegisterHotKeys(IEnumerable<HotKeyInfo> hotKeyInfos)
        {
            FormCollection forms = Application.OpenForms;
            Form curForm = null;
            // Only the first IMainForm is used; every hotkey is bound to that one window handle.
            foreach (Form frm in forms)
            {
                if (frm is IMainForm)
                {
                    curForm = frm;
                    break;
                }
            }
            if (curForm != null)
            {
                // Registration continues after a failure, so one conflict does not stop the
                // remaining hotkeys from being tried.
                bool allSucceeded = true;//是否所有热能初始化成功绑定，如果有一个热键失败则返回false
                List<string> errorNames = new List<string>();
                foreach (HotKeyInfo hotKeyInfo in hotKeyInfos)
                {
                    UnregisterHotKey(curForm.Handle, hotKeyInfo.Id);
                    bool isSucceed = RegisterHotKey(curForm.Handle, hotKeyInfo.Id, ConvertModifier(hotKeyInfo.Modifiers), (int)hotKeyInfo.Key);
                    if (!isSucceed)
                    {
                        allSucceeded = false;
                        errorNames.Add(hotKeyInfo.Name);
                    }
                }
                if (!allSucceeded)
                {
                    // With conflict notices turned off in the user config, failed registrations
                    // are dropped silently.
                    if (!UTUContext.Current.UserConfig.IsNoticeHotKeyConflict) return;
                    string names = string.Empty;
                    foreach (string name in errorNames)
                    {
                        // Each name is wrapped in Chinese quotation marks with no separator, e.g.
                        // both failing gives “捕捉屏幕热键”“提取消息热键”.
                        names += "“" + name + "”";
                    }
                    HotKeyWarnForm hotKeyWarnDialog = new HotKeyWarnForm();
                    
                    hotKeyWarnDialog.Info = string.Format("您的{0}被占用，建议您修改冲突的热键，以保证UTU功能可用。",names);
                    hotKeyWarnDialog.StartPosition = FormStartPosition.CenterScreen;
                    // Show is modeless, so registration returns without waiting for the user to
                    // close the warning.
                    hotKeyWarnDialog.Show();
                }
            }
        }

        /// <summary>
        /// 卸载指定热键
        /// </summary>
        /// <param name="IDs">热键ID集合</param>
        private static void UnregisterHotKeys(IEnumerable<int> IDs)
        {
            FormCollection forms = Application.OpenForms;
            Form curForm = null;
            foreach (Form frm in forms)
            {
                if (frm is IMainForm)
                {
                    curForm = frm;
                    break;
                }
            }
            if (curForm != null)
            {
                foreach (int id in IDs)
                {
                    UnregisterHotKey(curForm.Handle, id);
                }
            }
        }

        /// <summary>
        /// 注册UTU“截屏”快捷键
        /// </summary>
        public static bool RegisterCaptureScreenHotKey(HotKey hotKey)
        {

            int hotKeyId = 101;
            FormCollection forms = Application.OpenForms;

            foreach (Form frm in forms)
            {
                HotKey tmpHotKey = hotKey;
                if (frm is IMainForm)
                {
                    UnregisterHotKey(frm.Handle, hotKeyId);
                    // Passes the Win32 result back to the caller, so a combination already taken
                    // elsewhere is reported as false.
                    return RegisterHotKey(frm.Handle, hotKeyId, ConvertModifier(tmpHotKey.Modifiers), (int)tmpHotKey.Key);
                }
            }
            return true;
        }

        /// <summary>
        /// 取消注册UTU主窗口的全局热键
        /// </summary>
        public static void UnregisterHotKey4MainForm()
        {
            FormCollection forms = Application.OpenForms;
            int hotKeyId = 100;
            foreach (Form frm in forms)
            {
                if (frm is IMainForm)
                {
                    UnregisterHotKey(frm.Handle, hotKeyId);
                    break;
                }
            }
        }

        /// <summary>
        /// 取消注册截屏窗口的全局热键
        /// </summary>
        public static void UnregisterHotKey4CaptureScreen()
        {
            FormCollection forms = Application.OpenForms;
            int hotKeyId = 101;
            foreach (Form frm in forms)
            {
                if (frm is IMainForm)
                {
                    UnregisterHotKey(frm.Handle, hotKeyId);
                    break;
                }
            }
        }

        /// <summary>
        /// Maps Windows Forms modifier bits to the Win32 flags MOD_ALT 0x1, MOD_CONTROL 0x2 and
        /// MOD_SHIFT 0x4. For example, Keys.Control | Keys.Shift gives 0x2 | 0x4 = 6. Other bits,
        /// including the Windows key and the key code itself, are ignored.
        /// </summary>
        public static int ConvertModifier(System.Windows.Forms.Keys modifier)
        {
            int returnModifier = 0;

            if ((modifier & Keys.Control) == Keys.Control)
            {
                returnModifier = returnModifier | 0x2;
            }
            if ((modifier & Keys.Alt) == Keys.Alt)
            {
                returnModifier = returnModifier | 0x1;
            }
            if ((modifier & Keys.Shift) == Keys.Shift)
            {
                returnModifier = returnModifier | 0x4;
            }
            return returnModifier;
        }

        /// <summary>
        /// 卸载主窗口快捷键
        /// </summary>
        public static void UnregisterHotKey4MainForm(Form form)
        {
            // Uses the given form directly without checking for IMainForm, so it only works if
            // this is the window that registered id 100.
            UnregisterHotKey(form.Handle, 100);
        }
    }

    /// <summary>
    /// Plain data carrier for RegisterHotKeys: Id is the Win32 hotkey id, Modifiers and Key make up
    /// the combination, and Name appears only in the conflict warning.
    /// </summary>
    public class HotKeyInfo
    {
        public int Id;
        public Keys Modifiers;
        public Keys Key;
        public string Name;
    }
}
