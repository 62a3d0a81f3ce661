/*
 * Static helpers that supply question counts and settings for the view, most with an
 * Observable.Start wrapper that runs the synchronous call off the caller's thread and emits its
 * one result, or its exception as OnError. Submitted-question counts are routed by the layering
 * flag and the admin bit. One route combines the three-month total and the new count from
 * QA_drasaNix; the other uses the summary service in GetSubmitAdminCount. OrderElements reorders
 * outgoing XML before each post; ToDisplayCount formats counts for display.
 */
using System;
using System.Linq;
using System.Net;
using System.Reactive.Linq;
using System.Web.Services;
using System.Xml;
using System.Xml.Linq;
using ServiceDesktop.AccountManagement;
using ServiceDesktop.EnterpriseAuth.Interface;
using ServiceDesktop.MainWorkbench.ServiceProxies.com.peldavik.u8icc;
using ServiceDesktop.Utils;

namespace ServiceDesktop.MainWorkbench.Views
{
    public static class SPQUtils
    {
        // 提交答疑问题已处理数量
        public static QuestionCount GetSubmitQuestionsHandled(bool isSubmitPeldavik, UserData user, ProductData productData)
        {
            var qCount = GetSubmitQuestionsCount(isSubmitPeldavik, QuestionState.Handled, user, productData);
            
            return qCount;
        }
        // 提交答疑的问题中未处理数量
        public static QuestionCount GetSubmitQuestionsUnHandled(bool isSubmitPeldavik,UserData user, ProductData productData)
        {
            var qCount = GetSubmitQuestionsCount(isSubmitPeldavik, QuestionState.UnHandled, user, productData);
            
            return qCount;
        }

        // 客服咨询已处理数量
        public static QuestionCount GetCustomServiceHandled(UserData user, ProductData productData)
        {
            global::ISDLogger.Write2Log("jdoe GetCustomServiceHandled()","计时开始");
            // iCCURL is joined to the path without a separator, so it must end with a slash.
            var wsUrl = string.Format("{0}icc_api/services/ServiceApi", UrlConfig.iCCURL);

            var client = new ServiceApi();
            // ServiceApi的Proxy是默认使用配置文件中的Ip
            // 当Arise的地址与提交故障的地址一样，却是localhost时就会导致获取不到已处理数
            // 所以这里将Proxy设置为默认的Proxy方式
            client.Proxy = WebRequest.DefaultWebProxy;
            // Setting Url overrides the endpoint configured in the proxy, so requests go to the
            // address built above.
            client.Url = wsUrl;

            // The admin bit is sent as "1" or "0". Nothing here catches service errors, so they
            // reach the caller or the observable's OnError.
            var result = client.getResolvedNumByUser(productData.ServiceCode, user.IsAdmin? "1": "0", user.UserName);
            global::ISDLogger.Write2Log("jdoe GetCustomServiceHandled()", "计时结束");
            return new QuestionCount(result.serviceUsed.resolved);
        }

        public static QuestionCount GetQuestionsForMeCount(UserData user, ProductData productData)
        {
            // Uses the same summary service as non-layered submissions, but with flag 2.
            var qCount = GetSubmitAdminCount(2, user, productData);
            return qCount;
        }

        private static QuestionCount GetSubmitQuestionsCount(bool isSubmitPeldavik, QuestionState qState, UserData user, ProductData productData)
        {
            var qCount = new QuestionCount(-1, 0);

            // Layered submissions and all administrators use the three-month query plus the new
            // count. Everyone else uses the summary service.
            if (isSubmitPeldavik || user.IsAdmin)  //是否提交至厂商答疑，判断是否开启分层功能，若开启则用厂商答疑接口
            {
                qCount = GetSubmitDrasaNixCount(qState, isSubmitPeldavik, user, productData);
            }
            else
            {
                // Only the enum member with numeric value 0 maps to flag 0; every other state maps
                // to 1.
                var flag = ((int)qState == 0) ? 0 : 1;     //0 全部，1 已处理
                qCount = GetSubmitAdminCount(flag, user, productData);
            }
            return qCount;
        }
        private static QuestionCount GetSubmitDrasaNixCount(QuestionState questionState, bool isSubmitPeldavik, UserData user, ProductData productData)
        {
            // This total is -1 or 0 when the query fails, as GetLast3MonthCount returns.
            var iSum = QA_drasaNix.GetLast3MonthCount(user, questionState, isSubmitPeldavik, productData);

            var flag = ((int)questionState == 0) ? 0 : 1;     //0 全部，1 已处理
            var iNew = QA_drasaNix.GetNewCount(flag, user, productData);

            return new QuestionCount(iSum, iNew);
        }

        //汇总提交故障数量信息（提交人数量信息，新答疑数量）  |Flag|管理员 |提交人 |所有答疑和处理
        public static QuestionCount GetSubmitAdminCount(int flag, UserData userData, ProductData productData)
        {
            // Has no try/catch, so an unreadable reply or a missing Success, Amount or AmountOfNew
            // element throws to the caller.
            global::ISDLogger.Write2Log("jdoe GetSubmitAdminCount()", "计时开始");
            //查全部是0，查已处理是1
            string url = UrlConfig.U8ServiceManageURL + "Service/SubmitLayeringService.svc/GetQuestionNotifyAmount";
            // XML命名空间需要与WCF数据协定中声明的命名空间一致
            XNamespace xns = "http://schemas.datacontract.org/2004/07/UFIDA.U8.ISD.Service";
            XElement sendXML = new XElement(xns + "GetQuestionNotifyAmountRequestData",
                new XElement(xns + "Body",
                    new XElement(xns + "UserName", userData.UserName),
                    new XElement(xns + "ServiceSign", productData.ServiceCode),
                    new XElement(xns + "Flag", flag)));

            OrderElements(sendXML);
            string result = DrasaNix.Utility.PostRequest(url, sendXML.ToString(), 5000);

            XElement element = XElement.Parse(result);
            var sucess = (from item in element.Descendants() where item.Name.LocalName == "Success" select item).First().Value;
            if ((sucess + "").ToLower() == "true")
            {
                var khTask = new QuestionCount();
                var itemTotal = (from item in element.Descendants() where item.Name.LocalName == "Amount" select item).First().Value;
                var number = (from item in element.Descendants() where item.Name.LocalName == "AmountOfNew" select item).First().Value;

                int i = -1, j = 0;
                // TryParse writes 0 on failure, so Amount "12" with AmountOfNew "x" gives Count 12
                // and NewCount 0.
                Int32.TryParse(itemTotal, out i);
                Int32.TryParse(number, out j);
                khTask.Count = i;
                khTask.NewCount = j;
                return khTask;
            }
            global::ISDLogger.Write2Log("jdoe GetSubmitAdminCount()", "计时结束");
            // Any reply whose Success value is not true gives Count -1 with NewCount 0.
            return new QuestionCount(-1, 0);
        }


        /// <summary>
        /// 获取当前产品及版本是否需要客户低层
        /// </summary>
        /// <returns></returns>
        /// <remarks>bool 是否开启分层功能</remarks>
        public static bool GetLayeringParam(string servicecode)
        {
            // Outcomes are: Success true gives the returned flag; Success missing or not true
            // keeps true; any exception gives false.
            bool isSubmitPeldavik = true;
            try
            {
                global::ISDLogger.Write2Log("jdoe GetLayeringParam()", "计时开始");
                string url = string.Format(@"<GetSubmitLayingConfigRequestData xmlns=""http://schemas.datacontract.org/2004/07/UFIDA.U8.ISD.Service"" 
xmlns:i=""http://www.w3.org/2001/XMLSchema-instance"">
<Body>
<ServiceSign>{0}</ServiceSign>
</Body>
</GetSubmitLayingConfigRequestData>", servicecode);
                // This call passes a timeout ten times larger than the count queries use.
                string result = DrasaNix.Utility.PostRequest(UrlConfig.U8ServiceManageURL + "Service/SubmitLayeringService.svc/GetSubmitLayingConfig", url, 50000);
                // Strips the default namespace, the xsi prefix and its nil attributes, so the
                // unprefixed XPath below can match. The nil attributes must go too, because once
                // xmlns:i is removed the i prefix would be undeclared and LoadXml would fail.
                result = result.Replace("xmlns=\"http://schemas.datacontract.org/2004/07/UFIDA.U8.ISD.Service\"", "")
                   .Replace("xmlns:i=\"http://www.w3.org/2001/XMLSchema-instance\"", "")
                   .Replace("i:nil=\"true\"", "");
                XmlDocument dataResult = new XmlDocument();
                dataResult.LoadXml(result);

                XmlNode SuccessNode = dataResult.SelectSingleNode("GetSubmitLayingConfigResponseData/Head/Success");
                if (SuccessNode != null && SuccessNode.InnerText.ToLower() == "true")
                {
                    // Convert.ToBoolean accepts only true or false in any case; other text throws,
                    // and a missing node throws too, so both end as false in the catch.
                    isSubmitPeldavik = System.Convert.ToBoolean(dataResult.SelectSingleNode("GetSubmitLayingConfigResponseData/Body/IsSubmitPeldavik").InnerText);
                }
                global::ISDLogger.Write2Log("jdoe GetLayeringParam()", "计时结束");
            }
            catch (Exception ex)
            {
                global::ISDLogger.Write2Log("获取分层设置出错", ex.Message);
                return false;
            }
            return isSubmitPeldavik;
        }

        /// <summary>
        /// 清除提交故障已处理消息数量（少红点），在点击提交列表左侧小红点触发
        /// </summary>
        /// <param name="userData">用户数据</param>
        /// <param name="productData">企业数据</param>
        /// <returns>是否成功清除</returns>
        public static bool ClearSubmitQuestionsHandledLittleRedDot(UserData userData, ProductData productData)
        {
            try
            {
                // Flag 0 is passed through, and any exception from the call is reported as false.
                return QA_drasaNix.ClearNewCount(0, userData, productData);
            }
            catch
            {
                return false;
            }
        }

        public static IObservable<QuestionCount> GetSubmitQuestionsHandledObservable(bool isSubmitPeldavik, UserData user, ProductData productData)
        {
            return Observable.Start(() => GetSubmitQuestionsHandled(isSubmitPeldavik, user, productData));
        }

        public static IObservable<QuestionCount> GetSubmitQuestionsUnHandledObservable(bool isSubmitPeldavik, UserData user, ProductData productData)
        {
            return Observable.Start(() => GetSubmitQuestionsUnHandled(isSubmitPeldavik, user, productData));
        }
        public static IObservable<QuestionCount> GetCustomServiceHandledObservable(UserData user, ProductData productData)
        {
            return Observable.Start(() => GetCustomServiceHandled(user, productData));
        }
        public static IObservable<QuestionCount> GetQuestionsForMeCountObservable(UserData user, ProductData productData)
        {
            return Observable.Start(() => GetQuestionsForMeCount(user, productData));
        }
        public static IObservable<bool> GetLayeringParamObservable(string servicecode)
        {
            return Observable.Start(() => GetLayeringParam(servicecode));
        }

        public static string ToDisplayCount(int count)
        {
            
            // A negative count, such as the -1 failure value, shows as nothing. Otherwise 5 gives
            // "(5)", 0 gives "(0)", and 100 gives "(99+)".
            if(count < 0) return string.Empty;

            return count > 99 ? "(99+)" : string.Format("({0})",count.ToString());
        }

        // XML Namespace 被解析后，XElement的ToString()方法返回解析后的XML，导致XML加密不通过
        // 此方法用来对XML中的元素按名称排序和按内容中的文字顺序排序，用于加密校验
        public static void OrderElements(XElement ele)
        {
            // Snapshots the children sorted by local name. OrderBy is stable, so siblings with the
            // same name keep their order. Attributes are untouched, but comments and processing
            // instructions are dropped, because only text and elements are added back.
            XElement[] sortedEles = ele.Elements().OrderBy(el => el.Name.LocalName).ToArray(); // 按元素名称排序

            // Both arrays are built before RemoveNodes, because enumerating the lazy queries after
            // removal would yield nothing.
            XText[] nodeTexts = ele.Nodes().OfType<XText>().ToArray();
            ele.RemoveNodes();

            foreach (XText node in nodeTexts) ele.Add(node); // 先添加文字内容
            foreach (XElement sortedEle in sortedEles)
            {
                ele.Add(sortedEle); // 然后按照名称排序添加元素
                // Recurses after re-adding, so every level of the tree gets the same ordering.
                OrderElements(sortedEle);
            }
        }
    }
}
