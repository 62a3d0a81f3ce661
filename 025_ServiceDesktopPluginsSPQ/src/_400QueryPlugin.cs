/*
 * Provides a tab plugin that shows the local page html/HLList.htm from the plugin assembly's
 * folder. CreateView casts the init data to ServiceRecordArgs and passes it to Open400Tab.
 * Open400Tab appends a date range and status to the page path and DES-encrypts the product and
 * user identity into a Hashtable for the form. It then logs the user action and returns the form.
 */
using System;
using ServiceDesktop.Infrastructure.Plugins;
using ServiceDesktop.Infrastructure.Interface;
using ServiceDesktop.EnterpriseAuth.Interface;
using ServiceDesktop.AccountManagement;
using ServiceDesktop.Utils;
using System.Collections;
using System.IO;

namespace ServiceDesktop.Plugins.SPQ
{
    public class _400QueryPlugin : TabPluginWorkItem
    {
        /// <summary>
        /// 打开工单查询
        /// </summary>
        protected override PluginView CreateView(PluginInitArgs args)
        {            
            return Open400Tab("001", args.Data as ServiceRecordArgs );
        }      

        private SPQClientForm Open400Tab(string ActionFrom, ServiceRecordArgs args )
        {
            string path = Path.GetDirectoryName(this.GetType().Assembly.Location);
            string url = Path.Combine(path, "html", "HLList.htm");
            // Without args the page gets the current month so far and Status 0. With args, each
            // missing date falls back the same way; for example, no DateFrom gives the first day
            // of the current month through the literal 01.
            if (args != null)
            {
                if (args.DateFrom.HasValue)
                    url += "?DateFrom=" + args.DateFrom.Value.ToString("yyyy-MM-dd");
                else
                    url += "?DateFrom=" + DateTime.Now.ToString("yyyy-MM-01");

                if (args.DateTo.HasValue)
                    url += "&DateTo=" + args.DateTo.Value.ToString("yyyy-MM-dd");
                else
                    url += "&DateTo=" + DateTime.Now.ToString("yyyy-MM-dd");

                // Status is sent as the integer value of its enum.
                url += "&Status=" + (int)args.Status;
            }
            else
            {
                url += "?DateFrom=" + DateTime.Now.ToString("yyyy-MM-01");
                url += "&DateTo=" + DateTime.Now.ToString("yyyy-MM-dd");
                url += "&Status=" + (int)0;
            }

            Hashtable data = new Hashtable();
            UserData user = UserSelectService.CurrentUser;
            ProductData productData = this.EnterpriseAuthService.ProductData;           
            data.Add("servercode", EncryptHelper.DESEncryptOfGB2312(productData.ServiceCode, "CHANGEME"));
            data.Add("dogid", EncryptHelper.DESEncryptOfGB2312(productData.USBKey, "CHANGEME"));
            data.Add("username", EncryptHelper.DESEncryptOfGB2312(user.RealName, "CHANGEME"));
            
            // Unlike the URL, the encrypted values reach the form through its constructor.
            SPQClientForm tab = new SPQClientForm(data);
            tab.AppUrl = url;

            this.ActionRecordService.UserActionRecord(ActionFrom, "0001");
            return tab;
        }
    }
}
