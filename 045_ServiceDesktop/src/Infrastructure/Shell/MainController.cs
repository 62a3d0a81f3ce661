/*
 * Handles the shell's menu and tray commands, with each public method bound by a CommandHandler
 * attribute to one named command. The settings handler also answers the ShowSetting event, always
 * on the UI thread. The handlers share no state and reach other services only through the
 * controller's WorkItem. Failures are handled differently: some handlers log the exception, Help
 * shows it in a message box, and the website, About and Exit handlers have no catch.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.CompositeUI.Commands;
using Microsoft.Practices.CompositeUI.EventBroker;
using System.Windows.Forms;
using ServiceDesktop.Infrastructure.Interface.Services;
using ServiceDesktop.Controls;
using System.Diagnostics;
using ServiceDesktop;
using System.IO;

namespace ServiceDesktop.Infrastructure.Shell
{
    public class MainController : Microsoft.Practices.CompositeUI.Controller
    {
        [CommandHandler("Setting"), EventSubscription("ShowSetting", ThreadOption.UserInterface)]
        public void SettingHandler(object sender, EventArgs e)
        {
            // AddNew registers the form in the WorkItem so its dependencies are injected. Removing
            // it after the modal dialog closes keeps the work item from holding it.
            SettingForm form = this.WorkItem.Items.AddNew<SettingForm>();
            form.ShowDialog();
            this.WorkItem.Items.Remove(form);
        }

        [CommandHandler("AdminSetting")]
        public void AdminSettingHandler(object sender, EventArgs e)
        {
            String pluginKey = "ServiceDesktop.Plugins.ICC.AdminSettingPlugin";

            IPluginInvokeService invoker = this.WorkItem.Services.Get<IPluginInvokeService>();

            // Invoked by key: while no plug-in row holds this key (no file has this plug-in), the
            // command does nothing.
            invoker.Invoke(pluginKey, null);
        }

        [CommandHandler("ShowDesktop")]
        public void ShowDesktopHandler(object sender, EventArgs e)
        {
            try
            {
                // A failure to find or show the main window is logged rather than thrown back into
                // command dispatch.
                IShellService shellService = this.WorkItem.Services.Get<IShellService>();
                shellService.ShowMainWindow();
            }
            catch (Exception ex)
            {
                ISDLogger.Error("[MainController] - ShowDesktopHandler() - catch exception " + ex.Message);
            }
        }

        [CommandHandler("CheckUpdate")]
        public void CheckUpdateHandler(object sender, EventArgs e)
        {
            try
            {
                string updater = ServiceDesktop.PathConfig.Updater;
                ProcessStartInfo p = new ProcessStartInfo(updater);
                string ext = Path.GetExtension(updater);
                // Only an .exe target is started directly, without the shell, with its own folder
                // as working directory so its relative paths resolve there. Other targets keep the
                // default start settings.
                if (ext == ".exe")
                {
                    p.WorkingDirectory = Path.GetDirectoryName(updater);
                    p.UseShellExecute = false;                    
                    p.ErrorDialogParentHandle = IntPtr.Zero;
                    p.ErrorDialog = false;
                    p.Verb = "open";
                    p.RedirectStandardError = false;
                    p.RedirectStandardInput = false;
                    p.RedirectStandardOutput = false;
                }
                p.Arguments = "1.默认,NotNeed";
                // Disposing frees only this process handle; the updater keeps running and is not
                // waited on.
                using (Process p1 = Process.Start(p))
                {
                }
            }
            catch (Exception ex)
            {
                Log.Logger.Error("[MainController] - CheckUpdateHandler() - catch exception ", ex);
            }
        }

        [CommandHandler("OpenWebsite")]
        public void OpenWebsiteHandler(object sender, EventArgs e)
        {
            // Handed to the system to open with its default handler; any exception propagates out
            // of the handler.
            Process.Start("www.peldavik.com");
        }

        [CommandHandler("Help")]
        public void HelpHandler(object sender, EventArgs e)
        {
            try
            {
                // The help file is expected in the application's startup folder.
                Process.Start(Application.StartupPath + "\\iSD Helper.chm");
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show(ex.Message);
            }
        }

        [CommandHandler("About")]
        public void AboutHandler(object sender, EventArgs e)
        {
            // Shown modally and not registered in the WorkItem, unlike SettingForm.
            UUAboutForm aboutForm = new UUAboutForm();
            aboutForm.ShowDialog();
        }

        [CommandHandler("Exit")]
        public void ExitHandler(object sender, EventArgs e)
        {
            Application.Exit();
        }
    }
}
