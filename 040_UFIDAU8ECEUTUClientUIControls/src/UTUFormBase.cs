/*
 * Provides a WinForms base form that skins child controls through a shared SkinSE_Net instance,
 * applies localized resources to control trees, and keeps one open instance per form type. On Load
 * the form walks its controls, subclassing each matching window for the skin and giving its web
 * browsers this form as the script object; on close it clears those script objects again.
 * ApplyResource runs a separate recursive walk that picks a resource manager per control and
 * handles tab controls, tool strips and IUTUResource controls. Static state holds the shared skin,
 * the per-type form registry and a flag that blocks nested registry calls.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using SkinSE;
using System.Reflection;
using UFIDA.U8.ECE.UTU.Common.UIControls.Tool;
using UFIDA.U8.ECE.UTU.Common.UIControls;
using UFIDA.U8.ECE.UTU.Common.UIControls.Tray;
using UFIDA.U8.ECE.UTU.Client.UI.Controls.Chat;
using System.ComponentModel;
using System.IO;
using System.Diagnostics;
using System.Runtime.InteropServices;
using UFIDA.U8.ECE.UTU.Client.UI.Controls.SystemOptionMenu;
using Infragistics.Win.UltraWinTabControl;
namespace UFIDA.U8.ECE.UTU.Client.UI.Controls
{
    [ComVisible(true)]
    public class UTUFormBase : Form
    {
        /// <summary>
        /// Maps each form type to its one open instance; an entry is added when
        /// GetSingleInstanceForms creates a form and removed by that form's FormClosed handler.
        /// </summary>
        private static Dictionary<Type, UTUFormBase> SingleInstanceForms = new Dictionary<Type, UTUFormBase>();
        /// <summary>
        /// Shared across every T, so while any GetSingleInstanceForms call is running, a nested
        /// call on the same thread returns null even for a different form type.
        /// </summary>
        static bool IsRunningGetSingleInstanceForms = false;

        /// <summary>
        /// One skin object shared by every form, created on first use by GetSkinInstance.
        /// </summary>
        private static SkinSE_Net _skin;
        public UTUFormBase()
        {
            this.Load += new EventHandler(UTUFormBase_Load);
            this.FormClosed += new FormClosedEventHandler(UTUFormBase_FormClosed);
        }
        /// <summary>
        /// 递归应用窗体给数据项添加皮肤
        /// </summary>
        protected virtual bool IsSkinRecursiveChilds
        {
            get
            {
               
                return true;
            }
        }
        void UTUFormBase_FormClosed(object sender, EventArgs e)
        {
            // Undoes the ObjectForScripting assignment made by SetControlStyle during Load.
            SetWebBrowseObjectForScriptingIsNull(this);
        }
        private void SetWebBrowseObjectForScriptingIsNull(Control control)
        {
            // Walks the same way as SetControlStyle: WebBrowser controls are handled but not
            // descended into, and every other control is searched recursively.
            foreach (Control item in control.Controls)
            {
                if (item is WebBrowser)
                {
                    if (item is UTUHistroryBrowser || item is UTUWebBrowser)
                    {
                        // Both browser types are treated as UTUWebBrowserBase here.
                        UTUWebBrowserBase webBrowse = item as UTUWebBrowserBase;
                        webBrowse.ObjectForScripting = null;
                    }

                } else
                  SetWebBrowseObjectForScriptingIsNull(item);
            }
        }
        void UTUFormBase_Load(object sender, EventArgs e)
        {
            
            // Skips skinning while the form is open in the designer.
            if (DesignMode)
                return;
            if (IsSkinRecursiveChilds)
                this.SetControlStyle(this);
        }
        /// <summary>
        /// 获取皮肤对象实例
        /// </summary>
        /// <returns></returns>
        private SkinSE_Net GetSkinInstance()
        {
            // Loaded once from the relative Themes\Default folder; later calls reuse the same
            // object until ClearSkineObject clears it.
            if (_skin == null)
            {
                _skin = new SkinSE_Net();
                _skin.LoadSkinResourceFromFolder("Themes\\Default");

            }
            return _skin;
        }
        /// <summary>
        /// 清空皮肤资源
        /// </summary>
        public void ClearSkineObject()
        {
            if (_skin!= null)
              _skin.Clear();
        }
        public void Show(string title)
        { 
            // Shows this form only when no open UTUFormBase already has the given text; otherwise
            // that form is activated and restored instead.
            if(IsShowForm(title))
                base.Show();
        }
        public int SubclassWindowEx(IntPtr hwnd, int uStyle, string lpszXmlLabel)
        {
            SkinSE_Net skin = GetSkinInstance();
            return skin.SubclassWindowEx(hwnd, uStyle, lpszXmlLabel);
        }
        public int UnSubclassWindowEx(IntPtr hwnd)
        {
            SkinSE_Net skin = GetSkinInstance();
            return skin.UnsubclassWindow(hwnd);
        }

        /// <summary>
        /// 设置控件样式
        /// </summary>
        /// <param name="control"></param>
        protected void SetControlStyle(Control control)
        {
            SetControlStyle(control, GetSkinInstance());
        }
        private void SetControlStyle(Control control, SkinSE_Net skin)
        {
            // Children are recursed into before their parent is subclassed. Each type test is a
            // separate if, so a control matching several tests is subclassed once per match.
            // CheckBox and RadioButton do not derive from Button, so they only get their own
            // labels. Reading item.Handle creates the window handle if it does not exist yet.
            foreach (Control item in control.Controls)
            {
                if (item is WebBrowser)
                {
                    if (item is UTUHistroryBrowser || item is UTUWebBrowser)
                    {
                        UTUWebBrowserBase webBrowse = item as UTUWebBrowserBase;
                        // Makes this form's public members reachable from page script, which is
                        // why the class is ComVisible.
                        webBrowse.ObjectForScripting = this;
                    }

                }else
                {
                    if (item.Controls != null && item.Controls.Count > 0)
                    {
                        SetControlStyle(item, skin);

                    }

                    // A Button whose Tag text is exactly "Dropbtn" gets the "Dropbutton" label;
                    // every other Button falls through to "button".
                    if (item is Button && item.Tag != null && item.Tag.ToString().Equals("Dropbtn"))
                    {
                        
                       skin.SubclassWindowEx(item.Handle, 2005, "Dropbutton");
                        
                    }
                    else if (item is Button)
                    {
                        skin.SubclassWindowEx(item.Handle, 2005, "button");
                    }
                    if (item is TextBox || item is UTUHotKeyInput)
                    {
                        skin.SubclassWindowEx(item.Handle, 1005, "edit");
                    }
                    if (item is CheckBox)
                    {
                       skin.SubclassWindowEx(item.Handle, 2003, "checkbutton");
                       // The background is set to white after the check box is subclassed.
                       item.BackColor = Color.White;
                    }
                    if (item is ComboBox)
                    {
                        skin.SubclassWindowEx(item.Handle, 1006, "combobox");
                    }
                    
                    if (item is DateTimePicker)
                    {
                        skin.SubclassWindowEx(item.Handle, 1018, "datetime");
                    }
                    if (item is RadioButton)
                    {
                        skin.SubclassWindowEx(item.Handle, 2004, "radiobutton");
                        
                    }


                }
                
            }
        }
        public void SaveImage(string src)
        {
            string path = src.Replace("file:///", "");
            if(!File.Exists(path))
              return;
            if(!IsImageFile(path))
              return;
            Process.Start(path);
        }
        private static bool IsImageFile(string path)
        {
            // Matches the extension against the installed GDI+ decoders. A pattern such as "*.PNG"
            // is trimmed to ".PNG" and compared with ".png" ignoring case. A path without an
            // extension returns false.
            string ext = Path.GetExtension(path);
            if (string.IsNullOrEmpty(ext))
                return false;
            foreach (ImageCodecInfo codec in ImageCodecInfo.GetImageDecoders())
            {
                if (string.IsNullOrEmpty(codec.FilenameExtension))
                    continue;
                foreach (string pattern in codec.FilenameExtension.Split(';'))
                {
                    if (string.Equals(pattern.Trim().TrimStart('*'), ext, StringComparison.OrdinalIgnoreCase))
                        return true;
                }
            }
            return false;
        }
        private bool IsShowForm(string windowName)
        {
            // Only UTUFormBase instances are considered, and the first open form whose Text equals
            // the title wins.
            Form f = Application.OpenForms.Cast<Form>().Where(form => form is UTUFormBase && form.Text == windowName).FirstOrDefault();
            if(f != null)
            {
                f.Activate();
                if(f.WindowState == FormWindowState.Minimized)
                {
                    f.WindowState = FormWindowState.Normal;
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// 调用代码自动应用Reource
        /// </summary>
        public void ApplyResource()
        {
            // Uses the concrete form type, so derived forms read their own resources.
            ComponentResourceManager rm = new ComponentResourceManager(GetType());
            foreach (Control ctl in Controls)
            {
                ApplyControlResource(rm, ctl);
            }

            Type formType = this.GetType();


            // Reflection finds a public SystemTrayNotifyIcon property on derived forms; it is
            // applied only when it holds a UTUSystemTrayNotifyIcon.
            PropertyInfo prop = formType.GetProperty("SystemTrayNotifyIcon");
            if (prop != null)
            {
                object val = prop.GetValue(this, null);
                if (val != null)
                {
                    UTUSystemTrayNotifyIcon ntf = val as UTUSystemTrayNotifyIcon;
                    if (ntf != null)
                    {
                        ntf.ApplyResource();
                    }
                }
            }

        }

        public void ShowOnTop()
        {
            // TopMost is set briefly so the form comes to the front, then restored so the form
            // does not stay pinned above other windows.
            bool originTopMost = this.TopMost;
            this.TopMost = true;
            Show();
            Activate();
            this.TopMost = originTopMost;
        }

        public void ActivateOnTop()
        {
            bool originTopMost = this.TopMost;
            this.TopMost = true;
            if (this.WindowState == FormWindowState.Minimized)
            {
                this.WindowState = FormWindowState.Normal;
            }
            this.Activate();
            this.TopMost = originTopMost;
        }

        private void ApplyControlResource(ComponentResourceManager rm, Control ctl)
        {

            // A ListBox and its children are skipped entirely. A UserControl switches to its own
            // resource manager, which is then used for it and for all its descendants.
            ComponentResourceManager rm2 = rm; if (ctl is System.Windows.Forms.ListBox)
            {
                return;
            }
            if (ctl is UserControl)
            {

                rm2 = new System.ComponentModel.ComponentResourceManager(ctl.GetType());
            }
            else if (ctl is UltraTabControl)
            {
                UltraTabControl tabCtl = ctl as UltraTabControl;
                // Tab captions use fixed keys in a non-sequential order: index 2 reads
                // "ultraTab4", index 3 reads "ultraTab5" and index 4 reads "ultraTab3". Tabs past
                // the fifth are not touched, and the tab control's child controls are not visited.
                if (tabCtl.Tabs.Count > 0) rm.ApplyResources(tabCtl.Tabs[0], "ultraTab1");
                if (tabCtl.Tabs.Count > 1) rm.ApplyResources(tabCtl.Tabs[1], "ultraTab2");
                if (tabCtl.Tabs.Count > 2) rm.ApplyResources(tabCtl.Tabs[2], "ultraTab4");
                if (tabCtl.Tabs.Count > 3) rm.ApplyResources(tabCtl.Tabs[3], "ultraTab5");
                if (tabCtl.Tabs.Count > 4) rm.ApplyResources(tabCtl.Tabs[4], "ultraTab3");
                return;
            }
            else if (ctl is UTUToolStrip)
            {
                UTUToolStrip tool = ctl as UTUToolStrip;
                foreach (ToolStripItem item in tool.Items)
                {
                    if (!string.IsNullOrEmpty(item.Name))
                    {
                        // ResourceManager.GetString returns null for a missing key, so a named
                        // item without a matching "<Name>.ToolTipText" entry ends up with no
                        // tooltip.
                        item.ToolTipText = rm.GetString(item.Name + ".ToolTipText");
                    }
                    else
                        if (item is UTUSystemOptionMenu)
                        {
                            IUTUResource res = item as IUTUResource;
                            res.ApplyResource(rm2);
                        }

                }
                // The strip itself is not passed to ApplyResources, and its children are not
                // visited.
                return;//结束这个控件的编码
            }

            if (ctl is IUTUResource)
            {

                IUTUResource res = ctl as IUTUResource;
                // The control's own hook runs first, and the standard ApplyResources pass keyed by
                // its Name runs after it.
                res.ApplyResource(rm2);
            }

            rm2.ApplyResources(ctl, ctl.Name);


            foreach (Control innerCtl in ctl.Controls)
            {

                ApplyControlResource(rm2, innerCtl);
            }
        }
        /// <summary>
        /// 获取一个窗体的唯一实例，如果窗体已经实例化，返回该实例；如果窗体没有实例化，则使用默认方式或者调用传入的自定义方式来获实例，并管理起来。
        /// </summary>
        /// <typeparam name="T">窗体的类型，必须是new()) where T : UTUFormBase</typeparam>
        /// <param name="getNewForm">获取新窗体的自定义方法，如果不传，则使用工厂方法来实例化新的窗体；如果传参，则调用该方法来实例化新窗体</param>
        /// <returns>唯一实例窗体</returns>
        public static T GetSingleInstanceForms<T>(Func<T> getNewForm = null) where T : UTUFormBase, new()
        {
            // Monitor locks are reentrant, so the flag is what stops a nested call made on the
            // same thread, for example from a form constructor or from Show, and that call returns
            // null. Calls from other threads wait on the lock.
            lock (SingleInstanceForms)
            {
                //递归锁
                if (IsRunningGetSingleInstanceForms)
                {
                    return default(T);
                }
                try
                {
                    IsRunningGetSingleInstanceForms = true;

                    var type = typeof(T);
                    if (SingleInstanceForms.ContainsKey(type))
                    {
                        var existForm = SingleInstanceForms[type];
                        // An already registered form is brought forward and returned, and the
                        // factory is not called.
                        existForm.ActivateOnTop();
                        return existForm as T;
                    }

                    var newForm = getNewForm == null ? new T() : getNewForm();
                    if (newForm == null)
                    {
                        // A factory that returns null causes an exception, and the flag is still
                        // reset in finally.
                        throw new ArgumentNullException("getNewForm");
                    }
                    // The handler captures the type and removes it under the same lock, so the
                    // next call creates a fresh form after this one closes.
                    newForm.FormClosed += (sender, e) =>
                    {
                        lock (SingleInstanceForms)
                        {
                            SingleInstanceForms.Remove(type);
                        }
                    };
                    // The form is registered before Show runs, so it is already in the registry
                    // when Show starts.
                    SingleInstanceForms.Add(type, newForm);
                    newForm.Show();
                    newForm.ActivateOnTop();

                    return newForm as T;
                }
                finally
                {
                    IsRunningGetSingleInstanceForms = false;
                }
            }
        }
    }

}
