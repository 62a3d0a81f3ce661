/*
 * SettingPlugin opens the patch settings tab only when Start.Instance reports an installed
 * product; otherwise it shows a message and returns no view. Both OnStart and OnAutoRun call
 * Start.Instance.Initialize, so the shared setup runs whether the tab is opened or the desktop
 * starts. OnStart also checks the registry for an older client install, builds the form and
 * records the user action.
 */
using System;
using System.IO;

using System.Windows.Forms;
using ServiceDesktop.Infrastructure.Plugins;
using ServiceDesktop.Infrastructure.Interface;
using ServiceDesktop.Infrastructure.Interface.Services;
using Microsoft.Win32;
using UFIDA.SolroVan.CommonLib;

namespace UFIDA.SolroVan
{
    /// <summary>
    /// 设置功能代理模块.
    /// </summary>
    public class SettingPlugin : TabPluginWorkItem
    {
        /// <summary>
        /// The function to create the guide form.
        /// </summary>
        /// <param name="args">Argument of plugin initialization.</param>
        /// <returns>The form of the plugin.</returns>
        protected override PluginView CreateView(PluginInitArgs args)
        {
            //Create the plugin view
            return this.OnStart();
        }

        /// <summary>
        /// 打开补丁设置对话框.
        /// </summary>
        public SettingForm OnStart()
        {
            if (Start.Instance.HasProduct)
            {
                Version version_u8 = RegHelper.GetU8Version();
                GetPatchServerNameFromU8AppServer();
                // Initialize runs before the form is built, in the same order as in OnAutoRun.
                Start.Instance.Initialize();
                // This may show a blocking message box before the form is returned.
                CheckOldSolroVan();
                SettingForm form = new SettingForm();

                //记录用户行为数据
                base.ActionRecordService.UserActionRecord(UserActionFrom.功能入口,
                    UserActionName.U8补丁更新);
                return form;
            }
            else
            {
                MessageBox.Show("您没有安装U8产品，暂不能使用补丁更新功能！", "iSD示例绿色服务桌面", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                // With a null result, CreateView supplies no view for the tab.
                return null;
            }
        }

        /// <summary>
        /// PluginInit.Load calls this after base.Load, looking the item up by its ID. Unlike
        /// OnStart, it skips the HasProduct check, builds no form and records no user action.
        /// </summary>
        public void OnAutoRun()
        {
            GetPatchServerNameFromU8AppServer();
            Start.Instance.Initialize();
            System.Diagnostics.Debugger.Log(0, null, "！！！！！！！！！！iSD补丁工具自动运行！！！！！！！！！！");
        }

        private void GetPatchServerNameFromU8AppServer()
        {
        }

        /// <summary>
        /// A warning appears only if several conditions all hold: the SPUS install key exists, the
        /// current user's Run key has a non-empty "csc.exe" value, that value's directory exists,
        /// and all eleven listed files are found there.
        /// </summary>
        private void CheckOldSolroVan()
        {
            //获取SPUS安装配置
            RegistryKey keySpusInstall = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\UFIDA\\Spus\\install");
            if (keySpusInstall != null)
            {
                //获取当前用户启动配置
                RegistryKey keySpus = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Run");
                if (keySpus == null)
                    return;
                else
                {
                    // The value is read as a file path, and its containing directory is searched
                    // for the old files.
                    object oLoginPath = keySpus.GetValue("csc.exe");
                    if (oLoginPath != null && !string.IsNullOrEmpty(oLoginPath.ToString()))
                    {
                        string path = Path.GetDirectoryName(oLoginPath.ToString());
                        if (Directory.Exists(path))
                        {
                            string[] oldFileNames = new string[]{"log4net.dll",
                        "SolroVan.exe",
                        "SolroVanMessager.exe",
                        "UFIDA.SolroVan.CommonLib.dll",
                        "UFIDA.SolroVan.DemoOutLookBar.dll",
                        "UFIDA.SolroVan.InfoCollectorLib.dll",
                        "UFIDA.SolroVan.SolroVanServiceClient.dll",
                        "UFIDA.SolroVan.TaskManageLib.dll",
                        "UFIDA.SolroVan.TriStateTreeView.dll",
                        "UFIDA.U8.Pub.WebDownloader.dll",
                        "UFIDA.U8.Pub.WebFileLoader.dll"};
                            // The method ends silently at the first missing file, so a partial set
                            // of files gives no warning.
                            foreach (string oldFileName in oldFileNames)
                            {
                                if (!File.Exists(Path.Combine(path, oldFileName)))
                                    return;
                            }
                            MessageBox.Show("检测到您安装了旧的U8补丁更新工具客户端，为了更好的使用补丁更新功能，建议您到控制面板中将其卸载！", "iSD示例绿色服务桌面", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    }
                }
            }
        }
    }
}
