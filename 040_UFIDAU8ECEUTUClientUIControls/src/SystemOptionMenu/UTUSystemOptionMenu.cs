/*
 * Provides a toolbar button that, when clicked, opens a context menu with profile, settings, help,
 * about, logout and exit entries beneath it. The menu is built lazily on first click and then
 * reused; ApplyResource empties it so the next build picks up the current text resources. The
 * settings and about entries create their forms by reflection from the already loaded main
 * executable. Logout and exit act on the first open form that implements IMainForm.
 */
using UFIDA.U8.ECE.UTU.Client.UI.Base.Controls;
using UFIDA.U8.ECE.UTU.Client.UI.Controls.Resource;
using UFIDA.U8.ECE.UTU.Common;
using UFIDA.U8.ECE.UTU.Common.UIControls.Menu;
using UFIDA.U8.Portal.Controls;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using UFIDA.U8.ECE.UTU.Client.UI.Base;
using System.Diagnostics;
using System.Reflection;
using System.Linq;
using UFIDA.U8.Portal.Controls.StyleToolStrips;
namespace UFIDA.U8.ECE.UTU.Client.UI.Controls.SystemOptionMenu
{
    /// <summary>
    /// 系统设置菜单
    /// </summary>
    public class UTUSystemOptionMenu : ToolStripButton, IUTUResource
    {
        /// <summary>
        /// Created eagerly, but InitMenu still recreates it if it is ever null.
        /// </summary>
        UTUContextMenuStrip _systemOptinMenu = new UTUContextMenuStrip();

        public event EventHandler<EventArgs> ShowMsgManager;

        public UTUSystemOptionMenu()
        {
            Margin = new Padding(3, 1, 0, 2);
            Click += new EventHandler(UTUSystemOptinMenu_Click);
            // A failure to load the icon is swallowed, so the button still appears with no image.
            try
            {
                Image = Theme.SetBackImage("img_MainMenu.png");
            }
            catch
            { }
            ToolTipText = TextResource.MainMenu;
        }

        void UTUSystemOptinMenu_Click(object sender, EventArgs e)
        {
            InitMenu();
            // Coordinates are relative to the parent, so the menu opens at the parent's left edge,
            // one button-height down.
            _systemOptinMenu.Show(this.Parent, 0, this.Height);
        }


        private void InitMenu()
        {
            if (_systemOptinMenu == null)
            {
                _systemOptinMenu = new UTUContextMenuStrip();
            }
            // A populated menu is kept as is, so repeated clicks do not add duplicate entries;
            // ApplyResource clears the items to force a rebuild.
            if (_systemOptinMenu.Items.Count > 0)
            {
                return;
            }
            _systemOptinMenu.Items.Add(CreateMenuItem(TextResource.MyProfile, Theme.SetBackImage("img_personInfo.png"), (sender, e) =>
            {
                UserInfo userInfo = new UserInfo();
                userInfo.PersonInfo = UTUContext.Current.User;
                userInfo.StartPosition = FormStartPosition.CenterScreen;
                userInfo.Show(string.Format(TextResource.Profile, UTUContext.Current.User.UserName));
            }));
            _systemOptinMenu.Items.Add(CreateMenuItem(TextResource.SystemSettings, Theme.SetBackImage("BtnRoutine.png"), (sender, e) =>
            {
                ShowForm("UFIDA.U8.ECE.UTU.Client.UI.SystemOptionForm", TextResource.SystemSettings);
            }));
            _systemOptinMenu.Items.Add("-");
            _systemOptinMenu.Items.Add(CreateMenuItem(TextResource.HelpMenu, Theme.SetBackImage("help.png"), (sender, e) =>
            {
                // The help file name follows the current culture, e.g. a culture of "en-US" gives
                // Help\UTU_en-US.chm.
                Process.Start(Utlis.GetFilePath(string.Format("Help\\UTU_{0}.chm", UTUConfig.Instance.CurrentCulture)));
            }));
            _systemOptinMenu.Items.Add(CreateMenuItem(TextResource.AboutMenu, Theme.SetBackImage("about.png"), (sender, e) =>
            {
                ShowForm("UFIDA.U8.ECE.UTU.Client.UI.AboutForm", "U8UTU");
            }));
            _systemOptinMenu.Items.Add("-");
           
            _systemOptinMenu.Items.Add(CreateMenuItem(TextResource.LogoutMenu, null, (sender, e) =>
            {
                if (MessageBox.Show(TextResource.LogoutBox, TextResource.LogoutConfirmation,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    return;
                }
                // Only the first IMainForm found is logged out; the loop stops after it.
                foreach (var form in Application.OpenForms)
                {
                    if (form is IMainForm)
                    {
                        ((IMainForm)form).LoginOut(true);
                        break;
                    }
                }
            }));
            _systemOptinMenu.Items.Add(CreateMenuItem(TextResource.ExitMenu, Theme.SetBackImage("quit.png"), (sender, e) =>
            {
                // Closing the first IMainForm form is how the exit entry ends the session; no
                // other forms are closed here.
                foreach (var form in Application.OpenForms)
                {
                    if (form is IMainForm)
                    {
                        ((Form)form).Close();
                        break;
                    }
                }
            }));
        }

        ToolStripMenuItemEx CreateMenuItem(string text, Image image, EventHandler eventHandler)
        {
            ToolStripMenuItemEx menuItem = new ToolStripMenuItemEx();
            menuItem.Text = text;
            menuItem.Image = image;
            menuItem.Click += eventHandler;
            return menuItem;
        }

        /// <summary>
        /// If there are no subscribers, a no-op handler is attached so the invocation cannot throw;
        /// that handler then stays attached.
        /// </summary>
        protected virtual void OnShowMsgManager(object sender, EventArgs e)
        {
            if (ShowMsgManager == null)
            {
                ShowMsgManager += (s, args) => { };
            }
            ShowMsgManager(sender, e);
        }

        private void ShowForm(string formName, string title)
        {
            // Finds an assembly already loaded in this AppDomain whose manifest module name
            // matches case-insensitively; if none is loaded, nothing is shown.
            var assembly = AppDomain.CurrentDomain.GetAssemblies().Where(a => Utlis.CompareStringIgnoreCase(a.ManifestModule.Name, "UFIDA.U8.ECE.UTU.exe") == 0).FirstOrDefault() as Assembly;
            if (assembly == null)
            {
                return;
            }
            // CreateInstance yields null when the type is not found, and the cast yields null for
            // non-Form types; in both cases no form opens.
            var form = assembly.CreateInstance(formName) as Form;
            if (form != null)
            {
                form.StartPosition = FormStartPosition.CenterScreen;
                // Only UTUFormBase forms receive the title; other forms open with their own
                // caption.
                if (form is UTUFormBase)
                {
                    ((UTUFormBase)form).Show(title);
                }
                else
                {
                    form.Show();
                }
            }
        }


        public void ApplyResource(System.ComponentModel.ComponentResourceManager rm)
        {
            ToolTipText = TextResource.MainMenu;
            // Emptying the items lets InitMenu's early-return check pass, so the entries are
            // rebuilt with the current localized text.
            _systemOptinMenu.Items.Clear();
            InitMenu();
        }
    }
}
