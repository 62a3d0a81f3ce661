/*
 * Opens the question-and-answer tab. CreateView unpacks the init data and calls OnStart, which
 * gathers the current user, product and service state into a Hashtable and hands it to a new
 * U8QAView. Most string values go through DESEncryptOfGB2312 with EncryptKey before they are
 * stored, while flags, tab settings and the question text go in as they are. OnStart waits on two
 * remote lookups (GetLayeringParam and GetU8DBVersion) and a registry check, and it may show a
 * modal TipMessageFrom before the view exists. OnRefreshView reuses an existing view and only
 * reselects its submitted-question tab.
 */
#region using
using ServiceDesktop.Infrastructure.Plugins;
using System;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI;
using ServiceDesktop.Infrastructure.Interface;
using ServiceDesktop.Utils;
using System.Collections.Generic;
using ServiceDesktop.Controls;
using System.Net;
using System.Xml;
using System.Net.Sockets;
using System.Timers;
using System.Collections;
using ServiceDesktop.AccountManagement;
using ServiceDesktop.AccountManagement.Interface;
using ServiceDesktop.AccountManagement.Interface.Services;
using ServiceDesktop.EnterpriseAuth.Interface;
using ServiceDesktop.EnterpriseAuth.Interface.Services;

#endregion

namespace ServiceDesktop.Plugins.U8QA
{
    public class U8QAPlugin : TabPluginWorkItem
    {
        /// <summary>
        /// Key given to every DESEncryptOfGB2312 call in OnStart.
        /// </summary>
        private const string EncryptKey = "CHANGEME";

        /// <summary>
        /// Members equal SQL Server major version numbers. GetU8DBVersion uses only their names,
        /// through ToString, as the dbtype text.
        /// </summary>
        public enum SqlServerType
        {
            /// <summary>
            /// SqlServer2000的数据库版本号
            /// </summary>
            Sql_Server_2000 = 8,
            /// <summary>
            /// SqlServer2005的数据库版本号
            /// </summary>
            Sql_Server_2005 = 9,
            /// <summary>
            /// SqlServer2008的数据库版本号
            /// </summary>
            Sql_Server_2008 = 10,
            Sql_Server_2012 = 11
        }

        /// <summary>
        /// 创建Plugin视图
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        protected override PluginView CreateView(PluginInitArgs args)
        {
            // When args.Data is null or not a QAData, a new QAData with QAFrom set to 功能入口 takes
            // its place, so OnStart always reads from a non-null object.
            QAData qaData = (args.Data as QAData)
                ?? new QAData() { QAFrom = QAFrom.功能入口 };

            return this.OnStart(qaData.ProductMsg, qaData.QAQueryArgs, qaData.Question, qaData.QAFrom);
        }

        /// <summary>
        /// 刷新视图
        /// </summary>
        /// <param name="args"></param>
        /// <param name="view"></param>
        protected override void OnRefreshView(PluginInitArgs args, PluginView view)
        {
            base.OnRefreshView(args, view);

            QAData qaData = args.Data as QAData;
            // Only a QAData that carries query args changes anything here. The cast assumes the
            // view came from CreateView, which returns a U8QAView.
            if (qaData != null && qaData.QAQueryArgs != null)
                ((U8QAView)view).SelectSubmitted(qaData.QAQueryArgs);
        }

        public U8QAView OnStart(string productMsg, QAQueryArgs TabItem, string question, QAFrom qaFrom)
        {
            ISDLogger.Info("[U8QAPlugin] - OnStart() - 开始");

            //用户信息
            UserData userData = UserSelectService.CurrentUser;
            //产品信息
            ProductData productData = EnterpriseAuthService.ProductData;

            // Parameter table for U8QAView. Hashtable.Add throws on a repeated key, so on every
            // path each key below is added at most once.
            Hashtable h = new Hashtable();
            h.Add("servercode", EncryptHelper.DESEncryptOfGB2312(productData.ServiceCode, EncryptKey));
            h.Add("dogid", EncryptHelper.DESEncryptOfGB2312(productData.USBKey, EncryptKey));
            h.Add("customer", EncryptHelper.DESEncryptOfGB2312(productData.EnterpriseName, EncryptKey));
            h.Add("u8version", EncryptHelper.DESEncryptOfGB2312("U8V" + productData.ProductVersion, EncryptKey));
            // GetU8DBVersion calls a web service on the application server and blocks this thread
            // until it answers or fails.
            h.Add("dbtype", EncryptHelper.DESEncryptOfGB2312(GetU8DBVersion(), EncryptKey));
            h.Add("username", EncryptHelper.DESEncryptOfGB2312(userData.RealName, EncryptKey));
            h.Add("usertel", EncryptHelper.DESEncryptOfGB2312(userData.MobilePhone, EncryptKey));
            h.Add("usermail", EncryptHelper.DESEncryptOfGB2312(userData.Email, EncryptKey));
            // IsInstallSP1 returns "SP1" or an empty string, depending on whether a registry key
            // exists.
            h.Add("versiondetail", EncryptHelper.DESEncryptOfGB2312(IsInstallSP1(), EncryptKey));
            h.Add("operatorid", EncryptHelper.DESEncryptOfGB2312(userData.UserName, EncryptKey));
            h.Add("operatorname", EncryptHelper.DESEncryptOfGB2312(userData.RealName, EncryptKey));
            // isadmin and issubmityy are stored as raw booleans, not as encrypted strings.
            h.Add("isadmin", userData.IsAdmin);

            //是否企业要求服务员提交问题到用友. true: 是  
            bool isSubmitPeldavik = GetLayeringParam(productData.ServiceCode);

            // GetLayeringParam starts from true, so when its lookup fails the user can still
            // submit.
            h.Add("issubmityy", isSubmitPeldavik);

            #region 获取服务有效期
            // A user who is not an admin and is not allowed by the layering setting gets neither
            // isprotocoluser nor isprotocolusertip in the table.
            if (isSubmitPeldavik || userData.IsAdmin)//都是管理员 或者分层设置内部服务员可提交
            {
                //服务已过期产品来电
                if (EnterpriseAuthService.ReadDogError == ReadDogError.ServiceOutOfDate)
                {
                    string serviceProviderName = EnterpriseAuthService.ServiceProviderInfo.ServiceProviderName;
                    string serviceProviderTel = EnterpriseAuthService.ServiceProviderInfo.ServiceProviderTel;
                    string serviceValidPeriod = EnterpriseAuthService.ServiceProviderInfo.ServiceValidPeriod;
                    string productTip = "尊敬的客户，您的SPS服务有效期已到期"
                                         + serviceValidPeriod
                                         + "。为不影响您对U8产品的使用，请选择下列任一方式购买SPS产品：\r\n"
                                         + "1.请联系您的服务提供商" + serviceProviderName + ",联系电话" + serviceProviderTel + ",进行SPS服务产品购买。"
                                         + "\r\n2.请登录用友服务商城http://shop.example购买SPS服务产品。";

                    // Expired service still counts as a protocol user. OnStart stops on the modal
                    // notice until it is closed, then carries on whichever button was pressed.
                    h.Add("isprotocoluser", true);// 兼容老服务台的有效期判断方式
                    TipMessageFrom f = new TipMessageFrom(productTip);
					f.Text = "提示";
					f.ShowDialog();
                }
                else if (EnterpriseAuthService.ReadDogError == ReadDogError.Success)//有效
                {
                    h.Add("isprotocoluser", true);//U8一直是true
                }
                else if (EnterpriseAuthService.ReadDogError == ReadDogError.PeldavikServerReturnError)//0021无法读取信息，可能服务识别码无效
                {
                    // Both failure branches set the flag to false and add a tip explaining why.
                    // The first covers an error reply from the server, and the else branch covers
                    // every other read error.
                    h.Add("isprotocoluser", false);
                    h.Add("isprotocolusertip", "未能获取服务有效期，不能使用本服务。请确认服务识别码是否有效及是否购买用友标准支持服务(SPS)。");
                }
                else
                {
                    h.Add("isprotocoluser", false);
                    h.Add("isprotocolusertip", "当前网络不通，未能获取服务商信息和服务有效期，请联系企业的IT管理人员检查原因。");
                }

            } 
            #endregion

            // With query args, the chosen tab and status are passed on, and each date bound is
            // added only when it is set.
            if (TabItem != null)
            {
                h.Add("tabitem", TabItem.TabItem);
                h.Add("questionstatus", TabItem.Status);
                if (TabItem.DateFrom != null)
                {
                    h.Add("DateFrom", TabItem.DateFrom);
                }
                if (TabItem.DateTo != null)
                {
                    h.Add("DateTo", TabItem.DateTo);
                }
            }
            else
            {
                // Without query args, the view opens on the default tab with all statuses and no
                // date bounds.
                h.Add("tabitem", QAQueryArgs.TabItemType.Default);
                h.Add("questionstatus", QAQueryArgs.QuestionStatus.All);
            }

            if (!string.IsNullOrEmpty(productMsg))
            {
                // productMsg must split into exactly two parts that are both non-empty after
                // trimming. For example, "12, 34" gives fieldID "12" and moduleID "34" before
                // encryption, while "12", "12,34,56" and "12, " add nothing.
                string[] msgarr = productMsg.Split(',');
                if (msgarr.Length == 2)
                {
                    string fid = msgarr[0].Trim();
                    string moduleid = msgarr[1].Trim();

                    if (fid.Length > 0 && moduleid.Length > 0)
                    {
                        h.Add("fieldID", EncryptHelper.DESEncryptOfGB2312(fid, EncryptKey));
                        h.Add("moduleID", EncryptHelper.DESEncryptOfGB2312(moduleid, EncryptKey));
                    }
                }
            }

            //电话支持 呼入=1 || 呼出=2
            //邮件支持 呼入=3 || 呼出=4
            //即时通讯 呼入=5 || 呼出=6
            //在线支持 呼入=7 || 呼出=8
            //网友解答 呼入=9 || 呼出=10

            // The question's way in, by meaning: from the online service (iCC) it came in as online
            // support, from an online chat as instant messaging; the desktop's and the portal's own
            // entries keep the default.
            switch (qaFrom)
            {
                case QAFrom.iCC进入_客服不在线_并没有找到相应问题的答案:
                case QAFrom.iCC进入_客服在线_客户主动点击进入提交问题:
                case QAFrom.在线客服iCC主窗口右上角点留言提问:
                    h.Add("source", "007");
                    break;
                case QAFrom.在线交谈选业务类型时转留言提问:
                case QAFrom.在线交谈排队等待时转留言提问:
                    h.Add("source", "005");
                    break;
                default:
                    h.Add("source", "002");
                    break;
            }
            // The question text is stored unencrypted and may be null.
            h.Add("question", question);
            ISDLogger.Info("[U8QAPlugin] - 实例化U8QAView() - 开始");
            U8QAView cv = new U8QAView(h, this.RootWorkItem);

            // The view is built before its submitted tab is selected, the same call OnRefreshView
            // makes on an existing view.
            if (TabItem != null)
                cv.SelectSubmitted(TabItem);

            ISDLogger.Info("[U8QAPlugin] - 实例化U8QAView() - 结束");

            ISDLogger.Info("[U8QAPlugin] - OnStart() - 结束");

            return cv;
        }

        private bool GetLayeringParam(string servicecode)
        {
            // Starts at true, so a failed request, a reply that will not parse, or a missing or
            // false Success node all leave submission allowed.
            bool isSubmitPeldavik = true;
            try
            {
                string RequestMethod = string.Format(@"<GetSubmitLayingConfigRequestData xmlns=""http://schemas.datacontract.org/2004/07/UFIDA.U8.ISD.Service"" 
xmlns:i=""http://www.w3.org/2001/XMLSchema-instance"">
<Body>
<ServiceSign>{0}</ServiceSign>
</Body>
</GetSubmitLayingConfigRequestData>", servicecode);

                // Posts the XML body to an endpoint built from UrlConfig.U8ServiceManageURL. The
                // last argument is the timeout passed to PostRequest.
                string messageResponse = DrasaNix.Utility.PostRequest(UrlConfig.U8ServiceManageURL + "Service/SubmitLayeringService.svc/GetSubmitLayingConfig", RequestMethod, 50000);
                // Stripping the namespace declarations and the nil attributes lets the unprefixed
                // XPath paths below match without an XmlNamespaceManager.
                messageResponse = messageResponse.Replace("xmlns=\"http://schemas.datacontract.org/2004/07/UFIDA.U8.ISD.Service\"", "")
                                                 .Replace("xmlns:i=\"http://www.w3.org/2001/XMLSchema-instance\"", "")
                                                 .Replace("i:nil=\"true\"", "");
                XmlDocument resultXDoc = new XmlDocument();
                try
                {
                    resultXDoc.LoadXml(messageResponse);
                }
                catch
                {
                    // A reply that is not XML is rethrown with its own text as the message, so the
                    // outer catch logs what the server sent.
                    throw new Exception(messageResponse);
                }

                XmlNode success = resultXDoc.SelectSingleNode("GetSubmitLayingConfigResponseData/Head/Success");
                // Success is compared case-insensitively. A missing IsSubmitPeldavik node, or text
                // that Convert.ToBoolean rejects, throws into the outer catch, which keeps the
                // default.
                if (success != null && success.InnerText.ToLower() == "true")
                {
                    isSubmitPeldavik = System.Convert.ToBoolean(resultXDoc.SelectSingleNode("GetSubmitLayingConfigResponseData/Body/IsSubmitPeldavik").InnerText);
                }
            }
            catch (Exception e)
            {
                ISDLogger.Write2Log("获取分层设置出错", e.Message);
            }
            return isSubmitPeldavik;
        } 

        private string GetU8DBVersion()
        {
            // Stays empty, and is returned that way, when the web service call itself fails.
            string SqlServerVersion = string.Empty;

            string U8AppServer = UserConfig.U8AppServer;

            ServiceDesktop.Plugins.U8QA.GetU8DBVersionService.UserMngService WebService
                = new ServiceDesktop.Plugins.U8QA.GetU8DBVersionService.UserMngService();
            // The endpoint comes from the configured application server host, and the call uses
            // the system default proxy.
            WebService.Url = "http://" + U8AppServer + "/U8Application/UserMngService.asmx";
            WebService.Proxy = WebRequest.DefaultWebProxy;
            string ex = string.Empty;
            try
            {
                SqlServerVersion
                    = WebService.GetDBVersion(ref ex);
                XmlDocument xDocument = new XmlDocument();
                xDocument.LoadXml(SqlServerVersion.ToString());
                XmlNode xndoc = xDocument.SelectSingleNode("dbversion/productversion");
                char[] sp = new char[1] { '.' };
                // Keeps the major version before the first dot. For example, "10.50.1600" gives
                // "10", which the switch maps to "Sql_Server_2008".
                SqlServerVersion = xndoc.InnerText.Split(sp)[0];
                // A major version outside 8 to 11, such as "12", stays as the bare number.
                switch (SqlServerVersion)
                {
                    case "8":
                        SqlServerVersion = SqlServerType.Sql_Server_2000.ToString();
                        break;
                    case "9":
                        SqlServerVersion = SqlServerType.Sql_Server_2005.ToString();
                        break;
                    case "10":
                        SqlServerVersion = SqlServerType.Sql_Server_2008.ToString();
                        break;
                    case "11":
                        SqlServerVersion = SqlServerType.Sql_Server_2012.ToString();
                        break;
                }
            }
            catch
            { }
            // Every exception from the call and the parsing is swallowed here, so this method
            // never reports an error to OnStart.
            return SqlServerVersion;
        }
        private string IsInstallSP1()
        {
            try
            {
                // Only whether this key under HKEY_LOCAL_MACHINE exists decides the answer, and
                // none of its values are read.
                Microsoft.Win32.RegistryKey _RegistryKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Selsaro\WF\V8.700\SPINFO\KB-U8V11.0-0001-130120-U8V11.0SP1");
                if (_RegistryKey != null)
                    return "SP1";
                else
                    return string.Empty;
            }
            catch (Exception)
            {
                // Registry errors such as denied access give the same empty answer as a missing
                // key.
                return string.Empty;
            }
        } 
        /// <summary>
        /// Maps request field names to the product's service code, its USB key after RSAEncrypt,
        /// and fixed system and product codes.
        /// </summary>
        private Dictionary<string, string> GetParasData(ProductData product)
        {
            Dictionary<string, string> paraDic = new Dictionary<string, string>();
            paraDic.Add("serviceIdentifier", product.ServiceCode);
            paraDic.Add("serviceIdentifierPassword", RSAHelper.RSAEncrypt(product.USBKey));
            paraDic.Add("externalSystemsCode", "916");
            paraDic.Add("externalSystemsName", "ISD");
            paraDic.Add("serviceProductSort", "056003");
            paraDic.Add("serviceIdentifierCode", product.ServiceCode);
            return paraDic;
        }
    }
}
