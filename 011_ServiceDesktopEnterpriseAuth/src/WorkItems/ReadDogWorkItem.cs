/*
 * A work item that, once run, finds the application server address and asks IEnterpriseAuthService
 * to authorize against it on a thread-pool thread. The address comes from UserConfig.U8AppServer
 * if it is set. Otherwise GetU8AppServer tries to read it from a file in another assembly's
 * isolated-storage folder. A non-empty result is saved back to UserConfig before authorizing. If
 * neither source gives an address, Authorize is not called.
 */
using System;
using System.Collections.Generic;
using Microsoft.Practices.CompositeUI;
using Microsoft.Win32;
using ServiceDesktop.EnterpriseAuth.Interface;
using ServiceDesktop.EnterpriseAuth.Interface.Services;
using System.IO;

namespace ServiceDesktop.EnterpriseAuth.WorkItems
{
    public class ReadDogWorkItem : WorkItem
    {
        IEnterpriseAuthService _enterpriseAuthService;

        /// <summary>
        /// ObjectBuilder builds the work item through this constructor and supplies the auth
        /// service from the container.
        /// </summary>
        [Microsoft.Practices.ObjectBuilder.InjectionConstructor]
        public ReadDogWorkItem([ServiceDependency]IEnterpriseAuthService enterpriseAuthService)
        {
            _enterpriseAuthService = enterpriseAuthService;
        }

        /// <summary>
        /// 在后台线程中初始化应用服务器配置
        /// </summary>
        protected override void OnRunStarted()
        {
            // The work is queued and OnRunStarted returns at once. The registry, file and
            // authorization calls then run off the calling thread.
            System.Threading.ThreadPool.QueueUserWorkItem(state => InitializeAppServerConfig());
        }

        void InitializeAppServerConfig()
        {
            string server = UserConfig.U8AppServer;
            // A saved address is authorized directly. The lookup runs only while none is stored,
            // and its result is saved so later runs skip it.
            if (string.IsNullOrEmpty(server))
            {
                server = GetU8AppServer();
                if (!string.IsNullOrEmpty(server))
                {
                    UserConfig.U8AppServer = server;
                    _enterpriseAuthService.Authorize(server);
                }
            }
            else
            {
                _enterpriseAuthService.Authorize(server);
            }
        }

        /// <summary>
        /// 获取用户输入的AppServer地址
        /// </summary>
        /// <returns></returns>
        private string GetU8AppServer()
        {
            // The result stays empty when a listed uninstall key exists, when the file is missing,
            // or when any step throws, because the catch swallows the exception.
            string AppServer = string.Empty;
            try
            {
                RegistryKey hkml = Registry.LocalMachine;
                RegistryKey software = hkml.OpenSubKey(@"SOFTWARE\MICROSOFT\WINDOWS\CURRENTVERSION\UNINSTALL\");
                string[] keynames = software.GetSubKeyNames();

                // If any of the three listed uninstall subkeys is present, the lookup stops and
                // returns empty, so no address is derived.
                foreach (string key in keynames)
                {
                    if (key == "{A84D5358-62E8-4BE0-BB81-9805ED4AC259}")
                    {
                        RegistryKey key4 = software.OpenSubKey(key, true);
                        return string.Empty;
                    }
                    if (key == "{E2331C5D-E81D-4EDC-9A8D-8067CC6027E0}")
                    {
                        RegistryKey key5 = software.OpenSubKey(key, true);
                        return string.Empty;
                    }
                    if (key == "{AC2C5FB1-A354-44D1-8A5B-9974457A3B86}")
                    {
                        RegistryKey key5 = software.OpenSubKey(key, true);
                        return string.Empty;
                    }
                }

                string TempApputlsFolder = string.Empty;

                System.IO.IsolatedStorage.IsolatedStorageFile isolatedStorageFile = System.IO.IsolatedStorage.IsolatedStorageFile.GetStore(System.IO.IsolatedStorage.IsolatedStorageScope.User | System.IO.IsolatedStorage.IsolatedStorageScope.Assembly, null, null);
                System.Reflection.PropertyInfo propertyInfo;
                // RootDirectory is read by reflection, including non-public members, to get this
                // user's and this assembly's store folder.
                propertyInfo = isolatedStorageFile.GetType().GetProperty("RootDirectory", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public);

                // After lowercasing, removing "\assemfiles\" and cutting after the last backslash
                // drop the store's own folder name. For example,
                // "...\parent\strongname.a\assemfiles\" becomes "...\parent\", and the other
                // assembly's folder and file name are then appended.
                TempApputlsFolder = (propertyInfo.GetValue(isolatedStorageFile, null) as string).ToLower().Replace(@"\assemfiles\", "");
                TempApputlsFolder = TempApputlsFolder.Remove(TempApputlsFolder.LastIndexOf('\\') + 1) + "StrongName.033xxnfxwuem2s5ks5lxotkuvpjimgix\\AssemFiles\\selsaroLoginInfoDP";
                if (File.Exists(TempApputlsFolder))
                {
                    // The file's second line is read as "appserver=<address>", lowercased, with
                    // the prefix stripped. A file with fewer than two lines throws, and the catch
                    // leaves the result empty.
                    AppServer = File.ReadAllLines(TempApputlsFolder)[1].ToLower().Replace("appserver=", "");
                }

            }
            catch (Exception)
            {
            }

            return AppServer;
        }

    }

}
