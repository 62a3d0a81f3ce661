/*
 * Provides a tab plugin that opens a web query page in an SPQClientForm. CreateView casts the init
 * data to ServiceRecordArgs and passes it to OpenICCForm. OpenICCForm reads the current user and
 * product, builds the page URL, logs the user action and returns the form.
 */
using ServiceDesktop.Infrastructure.Plugins;
using ServiceDesktop.Infrastructure.Interface;
using ServiceDesktop.EnterpriseAuth.Interface;
using ServiceDesktop.AccountManagement;
using ServiceDesktop.Utils;
using System.Collections;

namespace ServiceDesktop.Plugins.SPQ
{
    public class ICCQueryPlugin : TabPluginWorkItem
    {
        protected override PluginView CreateView(PluginInitArgs args)
        {
            return OpenICCForm("001", args.Data as ServiceRecordArgs);
        }

        private SPQClientForm OpenICCForm(string ActionFrom, ServiceRecordArgs args)
        {
            UserData user = UserSelectService.CurrentUser;
            ProductData productData = this.EnterpriseAuthService.ProductData;
            SPQClientForm tab = null;
            // The query string carries the service code, the user name and isAdmin as 1 or 0. It
            // sets view to 0 when no ServiceRecordArgs arrived, which includes data of another
            // type, and to 1 otherwise.
            string url = UrlConfig.iCCURL + "web/extend/total-manage!query.action?" + "serviceCode=" + productData.ServiceCode + "&viewEmail=" + user.UserName + "&isAdmin=" + (user.IsAdmin ? 1 : 0) + "&view=" + (args == null ? 0 : 1);

            Hashtable data = new Hashtable();
            data.Add("servercode", EncryptHelper.DESEncryptOfGB2312(productData.ServiceCode, "CHANGEME"));
            data.Add("dogid", EncryptHelper.DESEncryptOfGB2312(productData.USBKey, "CHANGEME"));
            data.Add("username", EncryptHelper.DESEncryptOfGB2312(user.RealName, "CHANGEME"));

            tab = new SPQClientForm();
            tab.AppUrl = url;

            this.ActionRecordService.UserActionRecord(ActionFrom, "0003");
            return tab;
        }
    }
}
