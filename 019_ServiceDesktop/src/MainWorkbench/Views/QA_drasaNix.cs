/*
 * Static helpers that ask remote services for question counts and clear the new-question marker.
 * GetLast3MonthCount builds a parameter dictionary through GetParasData and GetIssueStatus, sends
 * it through Utility.SendRequest, and reads the XML status and total. GetNewCount and
 * ClearNewCount post a namespaced XML body, reordered by SPQUtils.OrderElements, to the message
 * service and check its Sucess element. The two count methods catch exceptions and report 0, while
 * ClearNewCount lets them propagate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using ServiceDesktop.AccountManagement;
using ServiceDesktop.Utils;
using ServiceDesktop.EnterpriseAuth.Interface;

namespace ServiceDesktop.MainWorkbench.Views
{
    public static class QA_drasaNix
    {
        /// <summary>
        ///  获取 最近 3个月的 提交 所有问题的 数量；
        /// </summary>
        /// <param name="userData"></param>
        /// <param name="state">提交故障查询的问题状态</param>
        /// <param name="isSubmitPeldavik">是否开启分层</param>
        /// <returns></returns>
        public static int GetLast3MonthCount(UserData userData, QuestionState state, bool isSubmitPeldavik, ProductData productData)
        {
            // Any exception, whether from the network, XML parsing or a missing node, is logged
            // and returns 0. That is the same value as the explicit status 043005.
            try
            {
                global::ISDLogger.Write2Log("jdoe GetLast3MonthCount()", "计时开始");
                // Stays -1 when the status is neither 043005 nor true.
                int iSum = -1;
                Dictionary<string, string> parasData = GetParasData(userData, state, isSubmitPeldavik, productData);

                DrasaNix.Utility su = new DrasaNix.Utility(UrlConfig.getTokenServiceURL, UrlConfig.drasaNixServiceURL);
                string result = su.SendRequest(6, parasData);
                XmlDocument file_down = new XmlDocument();
                file_down.LoadXml(result);
                // If the reply has no statusID node, success is null, and the InnerText read below
                // throws into the catch, which returns 0.
                XmlNode success = file_down.SelectSingleNode("message/header/statusID");

                global::ISDLogger.Write2Log("jdoe GetLast3MonthCount()", "计时结束");
                if (success.InnerText == "043005")
                {
                    return 0;
                }
                else if (success.InnerText.ToLower() == "true")
                {
                    // A total of "17" yields 17. TryParse writes 0 to iSum on failure, so the line
                    // below resets it to -1; for example, "abc" yields -1.
                    string resultsTotal = file_down.SelectSingleNode("message/body/bodyContent/allRecordCount").InnerText;
                    if (!Int32.TryParse(resultsTotal, out iSum))
                        iSum = -1;
                }
                else
                {
                    XmlNode errorMessage = file_down.SelectSingleNode("message/header/errorMessage");
                }
                return iSum;
            }
            catch(Exception ex)
            {
                 global::ISDLogger.Write2Log("QA_drasaNix - GetLast3MonthCount() catch exception ", ex.Message);
                 return 0;
            }
        }

        public static int GetNewCount(int flag, UserData userData, ProductData productData)
        {
            try
            {
                global::ISDLogger.Write2Log("jdoe GetNewCount()", "计时开始");
                var url = UrlConfig.U8QAMessageURL + "/GetQANewNotifyAmount";

                // Each element is created in this namespace, so the serialized body carries it as
                // its default xmlns.
                XNamespace xns = "http://schemas.datacontract.org/2004/07/Peldavik.U8ISD.MessageBackgroundService";
                XElement sendXML = new XElement(xns + "GetQANewNotifyAmountRequestData",
                    new XElement(xns + "Body",
                        new XElement(xns + "ServiceSign", productData.ServiceCode),
                        new XElement(xns + "ISDUserName", userData.UserName),
                        new XElement(xns + "Flag", flag)));

                // Sorts Body's children by local name before serializing, so they go out as Flag,
                // ISDUserName, ServiceSign.
                SPQUtils.OrderElements(sendXML);
                string result = DrasaNix.Utility.PostRequest(url, sendXML.ToString(), 5000);

                XElement element = XElement.Parse(result);
                // Matches Sucess by local name anywhere in the reply, ignoring namespaces. First()
                // throws when the element is absent, and the catch turns that into 0.
                var sucess = (from item in element.Descendants()
                              where item.Name.LocalName == "Sucess"
                              select item).First().Value;

                if ((sucess + "").ToLower() == "true")
                {
                    var number = (from item in element.Descendants()
                                  where item.Name.LocalName == "Amount"
                                  select item).First().Value;

                    int ExItemStatics = -1;
                    // If Amount is not an integer, TryParse leaves 0 in ExItemStatics, so the
                    // method returns 0.
                    Int32.TryParse(number, out ExItemStatics);

                    global::ISDLogger.Write2Log("jdoe GetNewCount()", "计时结束");
                    return ExItemStatics;
                    
                }
                // Any reply whose Sucess value is not true also yields 0.
                return 0;// 某些问题暂定为0
            }
            catch (Exception ex)
            {
                global::ISDLogger.Write2Log("[SPQViewPresenter] - GetNewCount() - catch exception : ", ex.Message);
                return 0;
            }
        }

        /// <summary>
        /// 查询标识实体参数集合
        /// </summary>
        /// <returns>返回标识实体参数集合</returns>

        private static Dictionary<string, string> GetParasData(UserData userData, QuestionState state, bool isSubmitPeldavik, ProductData productData)
        {
            // Each key is added exactly once; a repeated Add would throw. The date range runs
            // three calendar months back from today, and AddMonths clamps the day, so a 31st maps
            // to the last day of a shorter month.
            Dictionary<string, string> parasData = new Dictionary<string, string>();
            parasData.Add("serviceIdentifier", productData.ServiceCode);
            // The USB key is not sent as stored; it goes out only after RSAHelper.RSAEncrypt.
            parasData.Add("serviceIdentifierPassword", RSAHelper.RSAEncrypt(productData.USBKey));
            parasData.Add("externalSystemsCode", "916");
            parasData.Add("externalSystemsName", "ISD");
            parasData.Add("questionStatus", GetIssueStatus(state));
            parasData.Add("drasaNixQuestionCode", "");
            parasData.Add("questionTitle", string.Empty);

            DateTime curTime = DateTime.Now;
            parasData.Add("submitStartTime", curTime.AddMonths(-3).ToString("yyyy-MM-dd"));
            parasData.Add("submitEndTime", curTime.ToString("yyyy-MM-dd"));
            parasData.Add("questionDescription", string.Empty);

            //管理员
            if (userData.IsAdmin == true)
            {
                // Administrators send an empty submitterUserName, while everyone else is filtered
                // by submitterUserID set to their own user name.
                parasData.Add("submitterUserName", string.Empty);
            }
            else
            {
                //提交人
                parasData.Add("submitterUserID", userData.UserName);
            }
            // GetLast3MonthCount reads only allRecordCount, so the first one-row page is enough to
            // get the total.
            parasData.Add("pageIndex", "1");    //很重要，默认为1
            parasData.Add("pageSize", "1");     //显示在提交提问页面左侧的问题数量数字
            return parasData;
        }

        //枚举类型转换为指定标识
        private static string GetIssueStatus(QuestionState state)
        {
            // UnHandled maps to 12 codes and Handled to 3 others. Any other state gets all 15,
            // which is the union of those two lists.
            string QAIssueCode;
            switch (state)
            {
                case QuestionState.UnHandled:
                    QAIssueCode = "014001,014002,014003,014006,014007,014008,014009,014010,014012,014013,014014,014015";
                    break;
                case QuestionState.Handled:
                    QAIssueCode = "014004,014005,014011";
                    break;
                default:
                    QAIssueCode = "014001,014002,014003,014004,014005,014006,014007,014008,014009,014010,014011,014012,014013,014014,014015";
                    break;
            }
            return QAIssueCode;
        }

        /// <summary>
        /// Returns false without sending anything when either argument is null. Network and parse
        /// exceptions are not caught here, so callers must handle them.
        /// </summary>
        public static bool ClearNewCount(int flag, UserData userData, ProductData productData)
        {
            if (userData == null || productData == null)
                return false;

            var url = UrlConfig.U8QAMessageURL + "/SetQANewNotifyState";

            XNamespace xns = "http://schemas.datacontract.org/2004/07/Peldavik.U8ISD.MessageBackgroundService";
            XElement sendXML = new XElement(xns + "SetQANewNotifyStateRequestData",
                new XElement(xns + "Body",
                    new XElement(xns + "ServiceSign", productData.ServiceCode),
                    new XElement(xns + "ISDUserName", userData.UserName),
                    new XElement(xns + "Flag", flag)));

            SPQUtils.OrderElements(sendXML);
            string result = DrasaNix.Utility.PostRequest(url, sendXML.ToString(), 5000);

            XElement element = XElement.Parse(result);
            var sucess = (from item in element.Descendants()
                          where item.Name.LocalName == "Sucess"
                          select item).First().Value;

            // Succeeds only when the Sucess element reads true in any letter case.
            if ((sucess + "").ToLower() == "true")
            {
                return true;
            }
            return false;
        }
    }
}
