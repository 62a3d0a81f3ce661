/*
 * Opens a keyword search as a web page in a new tab. Search stops early when the text is null or
 * empty or no user is selected. Otherwise it builds a query URL from the configured search base,
 * the encoded keywords, a product version, an encrypted identity string, a fresh GUID, the service
 * code and the current user, then shows a SearchView for that URL. The three injected properties
 * are read inside Search, so the container must fill them before the first call.
 */
using System;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.SmartParts;
using ServiceDesktop.AccountManagement.Interface.Services;
using ServiceDesktop.EnterpriseAuth.Interface.Services;
using ServiceDesktop.Infrastructure.Interface.Services;
using AccountManagement = ServiceDesktop.AccountManagement;
using ServiceDesktop.Utils;

namespace ServiceDesktop.MainWorkbench.Services
{
    public class SearchService : ISearchService
    {       
        [ServiceDependency]
        public WorkItem WorkItem { get; set; }

        [ServiceDependency]
        public IUserSelectService UserSelectService { get; set; }

        [ServiceDependency]
        public IEnterpriseAuthService  EnterpriseAuthService { get; set; }
        public void Search(string text, string u8Version, string u8Field, string u8Module, string actionfrom)
        {
            // Only null and empty text are rejected, so whitespace-only text still opens a tab.
            if (String.IsNullOrEmpty(text)) return;
            // The search goes ahead only when SelectUser returns a non-null result.
            if (UserSelectService.SelectUser() == null)
                return;

            // A missing ProductData is replaced by a default instance, so the ServiceCode read
            // below does not dereference null.
            var prodData = EnterpriseAuthService.ProductData ?? new EnterpriseAuth.Interface.ProductData();

            // Encoding keeps the keywords from breaking the query string. For example, "a b&c"
            // becomes "a+b%26c".
            var text2 = UrlEncode(text);
            // A version passed by the caller wins; an empty one falls back to the stored product
            // version, which may itself be empty.
            var u8version2 = String.IsNullOrEmpty(u8Version) ? GetU8Version() : u8Version;
            var userIdentityAuth = GetUserIdentityAuthString();
            // A new GUID on each call makes every generated URL differ, even for identical
            // searches.
            var random = Guid.NewGuid().ToString();

            var url = UrlConfig.KnowledgeSearchURL + "GSearch.aspx?" + "Version=" + u8version2 
                + "&Keywords=" + text2 + "&UserIdentityAuth=" + userIdentityAuth
                + "&random=" + random
                + "&ServiceCode=" + prodData.ServiceCode;

            // Field and Module are sent only as a pair; if either is null or empty, neither is
            // appended.
            if (!String.IsNullOrEmpty(u8Field) && !String.IsNullOrEmpty(u8Module))
            {
                url += string.Format("&Field={0}&Module={1}", u8Field, u8Module);
            }
            var url_tmp = url;

            url = url_tmp + "&ActionFrom=" + actionfrom
                + "&UserName=" + UserSelectService.CurrentUser.UserName + "&Role=" + UserSelectService.CurrentUser.Role;
            
            // The title uses the trimmed text, so "  invoice " gives a tab titled "搜索：invoice".
            var tabTitle = "搜索：" + text.Trim();
            var searchView = new SearchView(url);
            // The view is shown in the workspace registered on the root work item, not this
            // WorkItem, with the title as the SmartPartInfo title and an empty description.
            var tabWorkspace = WorkItem.RootWorkItem.Workspaces["MainTabWorkspace"];
            tabWorkspace.Show(searchView, new SmartPartInfo(tabTitle, string.Empty));
        }

        private string UrlEncode(string str)
        {
            str = System.Web.HttpUtility.UrlEncode(str);
            return str;
        }

        /// <summary>
        /// Builds a pipe-separated record with fixed positions and passes it through EncryptHelper
        /// before returning it. The slots are: the service code (or a fixed fallback code when it
        /// is empty), the enterprise name, blank slots, a literal product tag, the prefixed
        /// version, and the local time.
        /// </summary>
        private string GetUserIdentityAuthString()
        {
            // A default UserData stands in when there is no current user, so the RealName and
            // Email reads cannot throw.
            var user = UserSelectService.CurrentUser ?? new AccountManagement.UserData();
            var prodData =EnterpriseAuthService.ProductData ?? new EnterpriseAuth.Interface.ProductData();
            var value = string.Empty;
            #region 获取userIdentityAuth 的值
            //1 ServiceCode
            if(!String.IsNullOrEmpty(prodData.ServiceCode))
                value = prodData.ServiceCode;
            else
                value = "8888888888";
            //2 企业名称
            value += "|" + prodData.EnterpriseName;
            value += "|"; //行业类型 备用
            //3 姓名
            if (UserSelectService.CurrentState == AccountManagement.Interface.UserState.Online) 
                value += "|" + user.RealName;
            else
                value += "|";
            //4 邮箱
            if (UserSelectService.CurrentState == AccountManagement.Interface.UserState.Online) 
                value += "|" + user.Email;
            else
                value += "|";
            //5 地址 电话  备用
            value += "|" ;
            //6 电话    |     7 产品
            value += "|";
            value += "|U8";
            value += "|";
            //8 U8的版本
            if (!String.IsNullOrEmpty(prodData.ProductVersion))
                value += "|U8V" + prodData.ProductVersion;
            else
                value += "|";
            // DateTime.Now.ToString() uses the current culture's format, so the text of this slot
            // depends on the machine's locale.
            value += "|"+DateTime.Now.ToString();
            value += "|";
            value = EncryptHelper.DESEncryptOfGB2312(value, "CHANGEME");
            #endregion
            return value;
        }

        /// <summary>
        /// Returns the stored product version, or an empty string when it is missing; it never
        /// returns null.
        /// </summary>
        private string GetU8Version()
        {
            var prodData = EnterpriseAuthService.ProductData ?? new EnterpriseAuth.Interface.ProductData();
            var version = string.Empty;
            if(!String.IsNullOrEmpty(prodData.ProductVersion))
                version=prodData.ProductVersion;
            
            return version;
        }
    }
}
