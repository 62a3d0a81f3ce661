/*
 * Holds the portal's list of actions and its load and close hooks. The constructor fills Actions
 * with four entries in a fixed order and sets ServiceDesktop.ClientConfig.RunOutofISD to true.
 * OnLoad creates and runs a PortalApplication, keeps it in _application, and then removes a cached
 * account file from the temp directory.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using UFIDA.U8.Portal.Scenario;
using SelsaRo.U8.Framework;

namespace UFIDA.U8.Portal.ISD
{
    /// <summary>
    /// 视图模型，负责门户交互逻辑的实现。
    /// </summary>
    internal class ViewModel
    {
        static bool _run = false;
        /// <summary>
        /// This is null until OnLoad assigns it. UploadLicence reads its RootWorkItem services, so
        /// OnLoad must run first.
        /// </summary>
        private PortalApplication _application;

        /// <summary>
        /// 操作列表
        /// </summary>
        public List<ActionModel> Actions{get; set; }

        public ViewModel()
        {
            // The list keeps insertion order: search, ICC, QA, then message box.
            Actions = new List<ActionModel>();
            Actions.Add(new SearchAction());  
            Actions.Add(new ICCAction());
            Actions.Add(new QAAction());  
            Actions.Add(new MsgBoxAction());  
            ServiceDesktop.ClientConfig.RunOutofISD = true; 
        }

        /// <summary>
        /// 门户自身被加载时
        /// </summary>
        internal void OnLoad()
        {
            this._application = new PortalApplication();
            // Run comes before the cache cleanup, so the temp file is deleted only after Run
            // returns without throwing.
            this._application.Run();
            this.DeleteCachedISDAccount();
        }

        /// <summary>
        /// 上传授权
        /// </summary>
        private void UploadLicence()
        {
            // Authorization runs on a thread-pool thread, so the caller returns at once. The app
            // server address from the current login data is passed to the enterprise auth service
            // taken from the application's root work item.
            ThreadPool.QueueUserWorkItem(state =>
            {
                try
                {
                    //设置
                    LoginContext.UserData loginData = Scenario.Runtime.ScenarioMiner.PortalAdvisor.Login.LoginUserData;
                    string ip = loginData.AppServer;
                    ServiceDesktop.EnterpriseAuth.Interface.Services.IEnterpriseAuthService authService
                       = this._application.RootWorkItem.Services.Get<ServiceDesktop.EnterpriseAuth.Interface.Services.IEnterpriseAuthService>();
                    authService.Authorize(ip);
                }
                catch (Exception ex)
                {
                }
            });
        }
        
        /// <summary>
        /// 启动简道云
        /// </summary>
        private void StartISD()
        {
            //启动简道云
            Process app = Process.GetProcessesByName("BrariDor").FirstOrDefault(p => p.SessionId == Process.GetCurrentProcess().SessionId);
            // Only a BrariDor process in the current Windows session counts as running. One in
            // another user's session does not block a new launch.
            if (app == null)
            {
                // The executable is looked up next to this assembly rather than in the working
                // directory. If the file is missing, nothing is started.
                string currentDir = Path.GetDirectoryName(this.GetType().Assembly.Location);
                string applicationPath = Path.Combine(currentDir, "BrariDor.exe");
                if (File.Exists(applicationPath))
                    Process.Start(applicationPath, "/AutoRun");
            }
        }

        /// <summary>
        /// 删除内部缓存的简道云账号数据
        /// </summary>
        private void DeleteCachedISDAccount()
        {
            // The full path is the user's temp directory joined with this name, for example
            // %TEMP%\iSDAccountCacheForU8.temp.
            string fileName = "iSDAccountCacheForU8.temp";
            FileInfo file = new FileInfo(System.IO.Path.Combine(System.IO.Path.GetTempPath(), fileName));
            if (file.Exists)
            {
                //去掉只读属性
                file.Attributes = FileAttributes.Normal;
                // Attributes are reset first because FileInfo.Delete throws on a read-only file.
                file.Delete();
            }
        }

        /// <summary>
        /// 门户自身被关闭时
        /// </summary>
        internal void OnClose()
        {
        }
    }
}
