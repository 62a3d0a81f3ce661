/*
 * Turns a set of named string parameters into a request to a remote service and returns the
 * decoded reply. GenerateRequest picks an operation body by integer type and fills each element
 * through GetDicValue. SendRequest AES-encodes that XML; SendXml and SendXmlForTest take
 * ready-made XML instead. Each send method then fetches a token from TokenService, wraps the key,
 * the encoded token and the encoded content in an outer message envelope, submits it through
 * DrasaNixService and decodes the Content element of the reply, using one AESHelper instance per
 * call throughout. MD5Encrypt, RSAEncrypt with its helper GetBytes, and PostRequest are static
 * helpers that share no state with this path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using System.Net;
using System.IO;
using System.Security.Cryptography;
using System.Web;
using ServiceDesktop.Log;

namespace DrasaNix
{
    /// <summary>
    /// drasaNix接口调用工具类
    /// </summary>
    public class Utility
    {
        /// <summary>
        /// Endpoint given to TokenService before each token fetch; like _drasaNixUrl it is set only
        /// in the constructor, so every call on one instance uses the same two endpoints.
        /// </summary>
        private string _tokenUrl;
        private string _drasaNixUrl;

        /// <summary>
        /// Stores both endpoints without checking them; they are first used when a send method
        /// runs.
        /// </summary>
        public Utility(string tokenUrl, string drasaNixUrl)
        {
            _tokenUrl = tokenUrl;
            _drasaNixUrl = drasaNixUrl;
        }

        /// <summary>
        /// Full pipeline for requests that may carry attachments; only type 3 reads files, and null
        /// files gives that body an empty files element.
        /// </summary>
        public string SendRequest(int type, Dictionary<string, string> paras,
            List<Dictionary<string, string>> files)
        {
            // The plain XML is built first because its encoded form becomes the Content element of
            // the envelope.
            string reqXml = GenerateRequest(type, paras, files);
            // A fresh helper per call: this same instance encodes the content and the token,
            // supplies AESKey for the envelope and decodes the reply.
            var util = new AESHelper();
            var content = util.encode(reqXml);
            var token = "";
            // The token client is disposed right after GetToken, before the main request goes out;
            // Proxy takes the system default proxy.
            using (TokenService tokenService = new TokenService())
            {
                tokenService.Url = _tokenUrl;
                tokenService.Proxy = WebRequest.DefaultWebProxy;
                token = tokenService.GetToken();
            }
            // The token is encoded with the same helper as the content before it is placed in the
            // envelope.
            var token2 = util.encode(token);
            // Read after both encode calls and written into the AESKey element as returned.
            var aesKey = util.AESKey;
            //构造请求报文
            StringBuilder xml = new StringBuilder();
            xml.Append("<?xml version=\"1.0\" encoding=\"utf-8\" ?>");
            xml.Append("<message xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\">");
            // Version is a fixed string shared by all four send methods; the key, token and
            // content follow in this order.
            xml.AppendFormat("<Version>{0}</Version>", "911V1.0");
            xml.AppendFormat("<AESKey>{0}</AESKey>", aesKey);
            xml.AppendFormat("<Token>{0}</Token>", token2);
            xml.AppendFormat("<Content>{0}</Content>", content);
            xml.Append("</message>");
            //发送请求
            string rsp;
            // The submit client is created per call and disposed once the reply string has been
            // received.
            using (DrasaNixService drasaNixClient = new DrasaNixService())
            {
                drasaNixClient.Url = _drasaNixUrl;
                drasaNixClient.Proxy = WebRequest.DefaultWebProxy;
                rsp = drasaNixClient.Submit(xml.ToString());
            }
            XmlDocument doc = new XmlDocument();
            // LoadXml throws XmlException if the reply is not well-formed XML.
            doc.LoadXml(rsp);
            // The path needs a root named message with a Content child; if it is absent, ss is
            // null and the next line throws NullReferenceException.
            XmlNode ss = doc.SelectSingleNode("message/Content");
            // Only the decoded Content text is returned; any other elements of the reply are
            // ignored.
            return util.decode(ss.InnerText);
        }

        /// <summary>
        /// Same pipeline as the overload above with null files, so a type 3 request gets an empty
        /// files element; it also logs before submitting.
        /// </summary>
        public string SendRequest(int type, Dictionary<string, string> paras)
        {
            string reqXml = GenerateRequest(type, paras, null);
            var util = new AESHelper();
            var content = util.encode(reqXml);
            var token = "";
            using (TokenService tokenService = new TokenService())
            {
                tokenService.Url = _tokenUrl;
                tokenService.Proxy = WebRequest.DefaultWebProxy;
                token = tokenService.GetToken();
            }
            var token2 = util.encode(token);
            var aesKey = util.AESKey;
            //构造请求报文
            StringBuilder xml = new StringBuilder();
            xml.Append("<?xml version=\"1.0\" encoding=\"utf-8\" ?>");
            xml.Append("<message xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\">");
            xml.AppendFormat("<Version>{0}</Version>", "911V1.0");
            xml.AppendFormat("<AESKey>{0}</AESKey>", aesKey);
            xml.AppendFormat("<Token>{0}</Token>", token2);
            xml.AppendFormat("<Content>{0}</Content>", content);
            xml.Append("</message>");
            //发送请求
            string rsp;
            using (DrasaNixService drasaNixClient = new DrasaNixService())
            {
                drasaNixClient.Url = _drasaNixUrl;
                drasaNixClient.Proxy = WebRequest.DefaultWebProxy;
                // Logs the encoded content, not the plain XML or the envelope, and does so before
                // the request is sent.
                ISDLogger.Info("ys的参数 : " + content);
                rsp = drasaNixClient.Submit(xml.ToString());
            }
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(rsp);
            XmlNode ss = doc.SelectSingleNode("message/Content");
            return util.decode(ss.InnerText);
        }

        /// <summary>
        /// Sends caller-built XML through the same envelope without GenerateRequest, so the caller
        /// supplies the whole request structure.
        /// </summary>
        public string SendXml(string xml)
        {
            var util = new AESHelper();
            var content = util.encode(xml);
            var token = "";
            using (TokenService tokenService = new TokenService())
            {
                tokenService.Url = _tokenUrl;
                tokenService.Proxy = WebRequest.DefaultWebProxy;
                token = tokenService.GetToken();
            }
            var token2 = util.encode(token);
            var aesKey = util.AESKey;
            //构造请求报文
            StringBuilder xml2 = new StringBuilder();
            xml2.Append("<?xml version=\"1.0\" encoding=\"utf-8\" ?>");
            xml2.Append("<message xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\">");
            xml2.AppendFormat("<Version>{0}</Version>", "911V1.0");
            xml2.AppendFormat("<AESKey>{0}</AESKey>", aesKey);
            xml2.AppendFormat("<Token>{0}</Token>", token2);
            xml2.AppendFormat("<Content>{0}</Content>", content);
            xml2.Append("</message>");
            //发送请求
            string rsp;
            using (DrasaNixService drasaNixClient = new DrasaNixService())
            {
                drasaNixClient.Url = _drasaNixUrl;
                drasaNixClient.Proxy = WebRequest.DefaultWebProxy;
                rsp = drasaNixClient.Submit(xml2.ToString());
                // Runs after Submit, so this log line appears only when Submit returns without
                // throwing.
                ServiceDesktop.Log.Logger.InfoFormat("drasaNixClient.Submit请求参数：{0}", content);
            }
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(rsp);
            XmlNode ss = doc.SelectSingleNode("message/Content");
            return util.decode(ss.InnerText);
        }

        /// <summary>
        /// Same flow as SendXml, but it shows the envelope in a message box instead of logging.
        /// </summary>
        public string SendXmlForTest(string xml)
        {
            var util = new AESHelper();
            var content = util.encode(xml);
            var token = "";
            using (TokenService tokenService = new TokenService())
            {
                tokenService.Url = _tokenUrl;
                tokenService.Proxy = WebRequest.DefaultWebProxy;
                token = tokenService.GetToken();
            }
            var token2 = util.encode(token);
            var aesKey = util.AESKey;
            //构造请求报文
            StringBuilder xml2 = new StringBuilder();
            xml2.Append("<?xml version=\"1.0\" encoding=\"utf-8\" ?>");
            xml2.Append("<message xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\">");
            xml2.AppendFormat("<Version>{0}</Version>", "911V1.0");
            xml2.AppendFormat("<AESKey>{0}</AESKey>", aesKey);
            xml2.AppendFormat("<Token>{0}</Token>", token2);
            xml2.AppendFormat("<Content>{0}</Content>", content);
            xml2.Append("</message>");
            //发送请求
            string rsp;
            using (DrasaNixService drasaNixClient = new DrasaNixService())
            {
                drasaNixClient.Url = _drasaNixUrl;
                drasaNixClient.Proxy = WebRequest.DefaultWebProxy;
                rsp = drasaNixClient.Submit(xml2.ToString());
                // Shown after Submit has returned, so the request is already sent; the modal box
                // blocks this thread until closed, delaying parsing of the reply.
                System.Windows.Forms.MessageBox.Show("传入参数"+xml2.ToString());
            }
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(rsp);
            XmlNode ss = doc.SelectSingleNode("message/Content");
            return util.decode(ss.InnerText);
        }

        /// <summary>
        /// Builds the plain request XML. It has a shared security header, then a body whose
        /// xsi:type selects the remote operation, chosen by type 1–13. For any other type no body
        /// is appended, and the string ends after the header without a closing message tag.
        /// </summary>
        public static string GenerateRequest(int type, Dictionary<string, string> paras,
            List<Dictionary<string, string>> files)
        {
            // Verbatim literal, so its line breaks and indentation are part of the string; the
            // encoding attribute is only text here, since nothing in this method converts the
            // string to bytes.
            string reqXml = @"<?xml version='1.0' encoding='gb2312' ?> 
                  <message xmlns:xsi='http://www.w3.org/2001/XMLSchema-instance'>
                  <header>
                  <securityContext>";
            // The four security fields are read from paras for every type, so paras must be
            // non-null even for type 1; a missing key yields an empty element.
            reqXml += "<serviceIdentifier>" + GetDicValue(paras, "serviceIdentifier") + "</serviceIdentifier>";
            reqXml += "<serviceIdentifierPassword>" + GetDicValue(paras, "serviceIdentifierPassword") +
                      "</serviceIdentifierPassword>";
            reqXml += "<externalSystemsCode>" + GetDicValue(paras, "externalSystemsCode") + "</externalSystemsCode>";
            reqXml += "<externalSystemsName>" + GetDicValue(paras, "externalSystemsName") + "</externalSystemsName>";
            reqXml += "</securityContext></header>";

            // Each case names the remote operation through xsi:type and emits a fixed set of
            // fields in a fixed order, all escaped by GetDicValue.
            switch (type)
            {
                // Type 1 needs nothing beyond the header; bodyContent is an empty element.
                case 1: //产品线列表
                    reqXml += @"<body xsi:type='PELDAVIK.IT.drasaNix.Service.GetDicXML'>
                          <bodyContent /> 
                          </body>
                          </message>";
                    break;
                case 2: //获得产品版本列表
                    // Type 2 sends one filter; for example paras["DicParentId"] = "5" yields
                    // <DicParentId>5</DicParentId>.
                    reqXml += @"<body xsi:type='PELDAVIK.IT.drasaNix.Service.GetDicValueXML'><bodyContent>";
                    reqXml += "<DicParentId>" + GetDicValue(paras, "DicParentId") + "</DicParentId>";
                    reqXml += "</bodyContent></body></message>";
                    break;
                case 3: //提交问题
                    reqXml += @"<body xsi:type='PELDAVIK.IT.drasaNix.Service.SubmitQuestion'><bodyContent>";
                    reqXml += "<projectCode>" + GetDicValue(paras, "projectCode") + "</projectCode>";
                    reqXml += "<projectName>" + GetDicValue(paras, "projectName") + "</projectName>";
                    reqXml += "<productLineId>" + GetDicValue(paras, "productLineId") + "</productLineId>";
                    reqXml += "<deductionsProductCode>" + GetDicValue(paras, "deductionsProductCode") +
                              "</deductionsProductCode>";
                    reqXml += "<debitsObjectTypeId>" + GetDicValue(paras, "debitsObjectTypeId") + "</debitsObjectTypeId>";
                    reqXml += "<debitsObjectId>" + GetDicValue(paras, "debitsObjectId") + "</debitsObjectId>";
                    reqXml += "<receiptTypeID>" + GetDicValue(paras, "receiptTypeID") + "</receiptTypeID>";
                    reqXml += "<questionServiceCode>" + GetDicValue(paras, "questionServiceCode") +
                              "</questionServiceCode>";
                    reqXml += "<customerSoftCode>" + GetDicValue(paras, "customerSoftCode") + "</customerSoftCode>";
                    reqXml += "<externalQuestionCode>" + GetDicValue(paras, "externalQuestionCode") +
                              "</externalQuestionCode>";
                    reqXml += "<submitTime>" + GetDicValue(paras, "submitTime") + "</submitTime>";
                    reqXml += "<responseTime>" + GetDicValue(paras, "responseTime") + "</responseTime>";
                    reqXml += "<submitterTypeID>" + GetDicValue(paras, "submitterTypeID") + "</submitterTypeID>";
                    reqXml += "<submitterName>" + GetDicValue(paras, "submitterName") + "</submitterName>";
                    reqXml += "<submitterTel>" + GetDicValue(paras, "submitterTel") + "</submitterTel>";
                    reqXml += "<submitterEmail>" + GetDicValue(paras, "submitterEmail") + "</submitterEmail>";
                    reqXml += "<submitterUserId>" + GetDicValue(paras, "submitterUserId") + "</submitterUserId>";
                    reqXml += "<contacterName>" + GetDicValue(paras, "contacterName") + "</contacterName>";
                    reqXml += "<contacterTel>" + GetDicValue(paras, "contacterTel") + "</contacterTel>";
                    reqXml += "<contacterEmail>" + GetDicValue(paras, "contacterEmail") + "</contacterEmail>";
                    reqXml += "<productVersionID>" + GetDicValue(paras, "productVersionID") + "</productVersionID>";
                    reqXml += "<fieldID>" + GetDicValue(paras, "fieldID") + "</fieldID>";
                    reqXml += "<moduleID>" + GetDicValue(paras, "moduleID") + "</moduleID>";
                    reqXml += "<dbTypeID>" + GetDicValue(paras, "dbTypeID") + "</dbTypeID>";
                    reqXml += "<urgentDegreeID>" + GetDicValue(paras, "urgentDegreeID") + "</urgentDegreeID>";
                    reqXml += "<questionPropertyID>" + GetDicValue(paras, "questionPropertyID") +
                              "</questionPropertyID>";
                    // Element and key share the spelling questiongTag, so callers must supply
                    // exactly that key for it to be filled.
                    reqXml += "<questiongTag>" + GetDicValue(paras, "questiongTag") + "</questiongTag>";
                    reqXml += "<expectSolveTime>" + GetDicValue(paras, "expectSolveTime") + "</expectSolveTime>";
                    reqXml += "<questionTitle>" + GetDicValue(paras, "questionTitle") + "</questionTitle>";
                    reqXml += "<questionDescription>" + GetDicValue(paras, "questionDescription") +
                              "</questionDescription>";
                    // The files element is always emitted and stays empty when files is null or
                    // has no items.
                    reqXml += "<files>";
                    if (files != null && files.Count > 0)
                    {
                        // Each attachment dictionary becomes one file element holding fileCode,
                        // name and url; other keys are ignored and values are escaped like paras.
                        foreach (var file in files)
                        {
                            reqXml += "<file>";
                            reqXml += "<fileCode>" + GetDicValue(file, "fileCode") + "</fileCode>";
                            reqXml += "<name>" + GetDicValue(file, "name") + "</name>";
                            reqXml += "<url>" + GetDicValue(file, "url") + "</url>";
                            reqXml += "</file>";
                        }
                    }
                    reqXml += "</files>";
                    reqXml += "<preSystemOpinion>" + GetDicValue(paras, "preSystemOpinion") + "</preSystemOpinion>";
                    reqXml += "<slaCode>" + GetDicValue(paras, "slaCode") + "</slaCode>";
                    reqXml += "<faultLevelCode>" + GetDicValue(paras, "faultLevelCode") + "</faultLevelCode>";
                    reqXml += "</bodyContent></body></message>";
                    break;
                case 4: //问题详情
                    reqXml += @"<body xsi:type='PELDAVIK.IT.drasaNix.Service.GetQuestionDetail'>";
                    reqXml += @"<bodyContent>";
                    reqXml += "<drasaNixQuestionCode>" + GetDicValue(paras, "drasaNixQuestionCode") +
                              "</drasaNixQuestionCode>";
                    reqXml += "</bodyContent>";
                    reqXml += "</body>";
                    reqXml += "</message>";
                    break;
                case 5: //问题流转
                    reqXml += @"<body xsi:type='PELDAVIK.IT.drasaNix.Service.GetQuestionCirculation'>";
                    reqXml += @"<bodyContent>";
                    reqXml += "<drasaNixQuestionCode>" + GetDicValue(paras, "drasaNixQuestionCode") +
                              "</drasaNixQuestionCode>";
                    reqXml += "</bodyContent>";
                    reqXml += "</body>";
                    reqXml += "</message>";
                    break;
                case 6: //getQuestionList
                    // Type 6 wraps its filters in a condition element; every filter, including
                    // pageIndex and pageSize, is always sent, empty when not supplied.
                    reqXml += @"<body xsi:type='PELDAVIK.IT.drasaNix.Service.GetQuestionList'>";
                    reqXml += @"<bodyContent>";
                    reqXml += @"<condition>";

                    reqXml += "<orgCode>" + GetDicValue(paras, "orgCode") + "</orgCode>";
                    reqXml += "<projectCode>" + GetDicValue(paras, "projectCode") + "</projectCode>";
                    reqXml += "<productLineId>" + GetDicValue(paras, "productLineId") + "</productLineId>";
                    reqXml += "<drasaNixQuestionCode>" + GetDicValue(paras, "drasaNixQuestionCode") +
                              "</drasaNixQuestionCode>";
                    reqXml += "<version>" + GetDicValue(paras, "version") + "</version>";
                    reqXml += "<field>" + GetDicValue(paras, "field") + "</field>";
                    reqXml += "<module>" + GetDicValue(paras, "module") + "</module>";
                    reqXml += "<dbTypeID>" + GetDicValue(paras, "dbTypeID") + "</dbTypeID>";
                    reqXml += "<urgentDegreeID>" + GetDicValue(paras, "urgentDegreeID") + "</urgentDegreeID>";
                    reqXml += "<questionPropertyID>" + GetDicValue(paras, "questionPropertyID") +
                              "</questionPropertyID>";
                    reqXml += "<projectName>" + GetDicValue(paras, "projectName") + "</projectName>";
                    reqXml += "<questionTitle>" + GetDicValue(paras, "questionTitle") + "</questionTitle>";
                    reqXml += "<questionDescription>" + GetDicValue(paras, "questionDescription") +
                              "</questionDescription>";
                    reqXml += "<submitterUserName>" + GetDicValue(paras, "submitterUserName") +
                              "</submitterUserName>";
                    reqXml += "<submitterUserID>" + GetDicValue(paras, "submitterUserID") + "</submitterUserID>";
                    reqXml += "<questionStatus>" + GetDicValue(paras, "questionStatus") + "</questionStatus>";
                    reqXml += "<submitStartTime>" + GetDicValue(paras, "submitStartTime") + "</submitStartTime>";
                    reqXml += "<submitEndTime>" + GetDicValue(paras, "submitEndTime") + "</submitEndTime>";
                    reqXml += "<solveStartTime>" + GetDicValue(paras, "solveStartTime") + "</solveStartTime>";
                    reqXml += "<solveEndTime>" + GetDicValue(paras, "solveEndTime") + "</solveEndTime>";
                    reqXml += "<closeStartTime>" + GetDicValue(paras, "closeStartTime") + "</closeStartTime>";
                    reqXml += "<closeEndTime>" + GetDicValue(paras, "closeEndTime") + "</closeEndTime>";
                    reqXml += "<pageIndex>" + GetDicValue(paras, "pageIndex") + "</pageIndex>";
                    reqXml += "<pageSize>" + GetDicValue(paras, "pageSize") + "</pageSize>";
                    reqXml += "</condition>";
                    reqXml += "</bodyContent>";
                    reqXml += "</body>";
                    reqXml += "</message>";
                    break;
                case 7: //问题关闭
                    // Type 7 sends both the external and the remote question codes together with
                    // the status and close time.
                    reqXml += @"<body xsi:type='PELDAVIK.IT.drasaNix.Service.CloaseQuestion'><bodyContent>";
                    reqXml += "<externalQuestionCode>" + GetDicValue(paras, "externalQuestionCode") +
                              "</externalQuestionCode>";
                    reqXml += "<drasaNixQuestionCode>" + GetDicValue(paras, "drasaNixQuestionCode") +
                              "</drasaNixQuestionCode>";
                    reqXml += "<questionCurrentStatusID>" + GetDicValue(paras, "questionCurrentStatusID") +
                              "</questionCurrentStatusID>";
                    reqXml += "<closeTime>" + GetDicValue(paras, "closeTime") + "</closeTime>";

                    reqXml += "</bodyContent></body></message>";
                    break;
                case 8: //服务平衡接口
                    // Type 8 queries by service identifier code, organisation id and product sort.
                    reqXml += @"<body xsi:type='PELDAVIK.IT.drasaNix.Service.GetServiceBalance'><bodyContent>";
                    reqXml += "<serviceIdentifierCode>" + GetDicValue(paras, "serviceIdentifierCode") +
                              "</serviceIdentifierCode>";
                    reqXml += "<orgId>" + GetDicValue(paras, "orgId") + "</orgId>";
                    reqXml += "<serviceProductSort>" + GetDicValue(paras, "serviceProductSort") + "</serviceProductSort>";
                    reqXml += "</bodyContent></body></message>";
                    break;
                case 9: //问题退回
                    reqXml += @"<body xsi:type='PELDAVIK.IT.drasaNix.Service.ReturnQuestion'><bodyContent>";
                    reqXml += "<drasaNixQuestionCode>" + GetDicValue(paras, "drasaNixQuestionCode") +
                              "</drasaNixQuestionCode>";
                    reqXml += "<returnerUserID>" + GetDicValue(paras, "returnerUserID") + "</returnerUserID>";
                    reqXml += "<returnerName>" + GetDicValue(paras, "returnerName") + "</returnerName>";
                    reqXml += "<returnReason>" + GetDicValue(paras, "returnReason") + "</returnReason>";
                    reqXml += "</bodyContent></body></message>";
                    break;
                case 10: //查询换修换件工单
                    reqXml += @"<body xsi:type='PELDAVIK.IT.drasaNix.Service.SearchCaseAndWorkorder'><bodyContent>";
                    reqXml += "<servicecode>" + GetDicValue(paras, "servicecode") + "</servicecode>";
                    // customerfullname, submitdate and onsitedate are always sent empty; values
                    // for them in paras are never read.
                    reqXml += "<customerfullname></customerfullname>";
                    reqXml += "<workordernum>" + GetDicValue(paras, "workordernum") + "</workordernum>";
                    reqXml += "<status>" + GetDicValue(paras, "status") + "</status>";
                    reqXml += "<begintime>" + GetDicValue(paras, "begintime") + "</begintime>";
                    reqXml += "<endtime>" + GetDicValue(paras, "endtime") + "</endtime>";
                    reqXml += "<submitdate></submitdate>";
                    reqXml += "<onsitedate></onsitedate>";
                    reqXml += "<keyword>" + GetDicValue(paras, "keyword") + "</keyword>";
                    reqXml += "</bodyContent></body></message>";
                    break;
                case 11:
                    // Type 11 sends the question code with supplementContext, supplementName and
                    // supplementCode.
                    reqXml += @"<body xsi:type='PELDAVIK.IT.drasaNix.Service.ReplenishQuestion'><bodyContent>";
                    reqXml += "<drasaNixQuestionCode>" + GetDicValue(paras, "drasaNixQuestionCode") +
                              "</drasaNixQuestionCode>";
                    reqXml += "<supplementContext>" + GetDicValue(paras, "supplementContext") +
                              "</supplementContext>";
                    reqXml += "<supplementName>" + GetDicValue(paras, "supplementName") + "</supplementName>";
                    reqXml += "<supplementCode>" + GetDicValue(paras, "supplementCode") + "</supplementCode>";
                    reqXml += "</bodyContent></body></message>";
                    break;
                case 12://问题抽检满意度
                    reqXml += @"<body xsi:type='PELDAVIK.IT.drasaNix.Service.SubmitSatisfaction'><bodyContent>";
                    reqXml += "<drasaNixQuestionCode>" + GetDicValue(paras, "drasaNixQuestionCode") +
                              "</drasaNixQuestionCode>";
                    reqXml += "<isSolveID>" + GetDicValue(paras, "isSolveID") + "</isSolveID>";
                    reqXml += "<serviceAtitudeID>" + GetDicValue(paras, "serviceAtitudeID") + "</serviceAtitudeID>";
                    reqXml += "<overallSatisfactionID>" + GetDicValue(paras, "overallSatisfactionID") +
                              "</overallSatisfactionID>";
                    reqXml += "<suggestion>" + GetDicValue(paras, "suggestion") + "</suggestion>";
                    reqXml += "<originalSubmissionTime>" + GetDicValue(paras, "originalSubmissionTime") +
                              "</originalSubmissionTime>";
                    reqXml += "</bodyContent></body></message>";
                    break;
                // Used as a case label, so ActionType.GetServiceContractValidityPeriod must be an
                // int constant distinct from 1 to 12 for the switch to compile.
                case ActionType.GetServiceContractValidityPeriod: //服务合同有效期
                    reqXml += @"<body xsi:type='PELDAVIK.IT.drasaNix.Service.GetServiceContractValidityPeriod'><bodyContent>";
                    reqXml += "<serviceIdentifierCode>" + GetDicValue(paras, "serviceIdentifierCode") +
                              "</serviceIdentifierCode>";
                    reqXml += "<serviceProductSort>" + GetDicValue(paras, "serviceProductSort") + "</serviceProductSort>";
                    reqXml += "</bodyContent></body></message>";
                    break;
            }
            // Returned without parsing, so a malformed result is not detected here; callers pass
            // it straight to AES encoding.
            return reqXml;
        }

        /// <summary>
        /// A missing key, a null value and an empty string all give an empty result, so every
        /// element is still written; paras itself must be non-null, or ContainsKey throws
        /// NullReferenceException.
        /// </summary>
        private static string GetDicValue(Dictionary<string, string> paras, string key)
        {
            string value = String.Empty;
            if (paras.ContainsKey(key) && !String.IsNullOrEmpty(paras[key]))
            {
                value = paras[key];
            }
            // Every inserted value is HTML-encoded, so markup characters cannot break the request
            // XML. For example, "a<b & c" becomes "a&lt;b &amp; c".
            return HttpUtility.HtmlEncode(value);
        }

        #region MD5加密

        /// <summary>
        /// 对字符串加密
        /// </summary>
        /// <param name="inputStr">输入字符串</param>
        /// <returns>加密过的字符串</returns>
        public static string MD5Encrypt(string inputStr)
        {
            // A null inputStr makes GetBytes throw ArgumentNullException.
            byte[] inputArray = UTF8Encoding.UTF8.GetBytes(inputStr);
            var md5 = new MD5CryptoServiceProvider();
            byte[] tmpStr = md5.ComputeHash(inputArray);
            // BitConverter writes uppercase hex pairs joined by dashes, such as AB-01-...;
            // removing the dashes leaves 32 uppercase hex characters for the 16-byte hash.
            string returnStr = BitConverter.ToString(tmpStr).Replace("-", "");
            return returnStr;
        }

        #endregion

        #region RSA加密

        /// <summary>
        /// RSA加密
        /// </summary>
        /// <param name="inputStr">输入字符串</param>
        /// <returns>加密过的字符串</returns>
        public static string RSAEncrypt(string inputStr)
        {
            //打开加密服务提供类
            RSACryptoServiceProvider rsaCryptoService = new RSACryptoServiceProvider();


            // Only Exponent and Modulus are set, so the provider holds just a public key; both
            // come from decimal strings via GetBytes.
            RSAParameters rsp = default(RSAParameters);
            // GetBytes yields big-endian bytes, the order RSAParameters expects.
            rsp.Exponent = GetBytes("65537");//ExpOfJava
            // After import, KeySize follows this modulus's bit length, which sets maxLength and
            // the size of every encrypted block below.
            rsp.Modulus = GetBytes("103074192350680463350664653082419099915632492595364452914339724341875721987655901184003720565206554389128176757827732336604065643200019942375387074333312261869705926620947280723222305707774914804605521205547943387177325143133917324797187320239043153040014820413584650297043109503124386779283505782430798731397");//modOfJava

            //导入秘钥
            rsaCryptoService.ImportParameters(rsp);

            //将要加密的字符串转换为字节数组
            byte[] inputByteArray = System.Text.Encoding.BigEndianUnicode.GetBytes(inputStr);


            //加密的最大长度，译文上说1024位的是117字节
            int maxLength = rsaCryptoService.KeySize / 8 - 11;


            //判断需要加密的字符串是否小于等于加密的最大长度，如果小于等于则执行普通的加密算法
            if (inputByteArray.Length <= maxLength)
            {
                // false selects PKCS#1 v1.5 padding, which takes 11 bytes per block; a 1024-bit
                // key gives 128 - 11 = 117 input bytes, and since input is UTF-16 big-endian, a
                // 50-character string (100 bytes) fits in one block.
                return Convert.ToBase64String(rsaCryptoService.Encrypt(inputByteArray, false));
            }

            //如果大于117字节则分块读取
            using (MemoryStream inputStream = new MemoryStream(inputByteArray))//字节流数组转内存流
            {
                using (MemoryStream outputStream = new MemoryStream())//创建一个空的内存流用来当做循环的内存流
                {
                    // Longer input is cut into chunks of up to maxLength bytes, each encrypted on
                    // its own and concatenated; 60 characters are 120 bytes, read as 117 + 3,
                    // giving two 128-byte blocks for a 1024-bit key, and a cut can fall inside a
                    // two-byte character.
                    byte[] blockBytes = new byte[maxLength];
                    int readLength = inputStream.Read(blockBytes, 0, maxLength);

                    while (readLength > 0)
                    {
                        // The last read can be shorter than maxLength, so only readLength bytes
                        // are copied; the rest of blockBytes still holds the previous chunk.
                        byte[] actualBytes = new byte[readLength];
                        Array.Copy(blockBytes, 0, actualBytes, 0, readLength);
                        byte[] encryptedBytes = rsaCryptoService.Encrypt(actualBytes, false);
                        outputStream.Write(encryptedBytes, 0, encryptedBytes.Length);
                        // The loop ends when Read returns 0 at the end of the input.
                        readLength = inputStream.Read(blockBytes, 0, maxLength);
                    }

                    // One Base64 string covers all blocks, each KeySize / 8 bytes long, so a
                    // receiver can split the decoded bytes at that size.
                    return Convert.ToBase64String(outputStream.ToArray());
                }
            }
        }

        /// <summary>
        /// Converts a non-negative decimal string into its minimal big-endian byte array by way of
        /// a base-2 string.
        /// </summary>
        public static byte[] GetBytes(string num)
        {
            BigInteger bi = new BigInteger(num, 10);
            string code = bi.ToString(2);
            // Left-pads the binary text to a multiple of 8 so each byte maps to exactly 8
            // characters; 300 is 100101100 (9 digits), padded to 0000000100101100, giving bytes 1
            // and 44.
            if (code.Length % 8 > 0)
            {
                code = new string('0', 8 - code.Length % 8) + code;
            }
            byte[] result = new byte[code.Length / 8];
            string tempCode;
            for (int i = 0; i < result.Length; i++)
            {
                tempCode = code.Substring(8 * i, 8);
                // Each 8-character slice is parsed in base 2, most significant byte first.
                result[i] = Convert.ToByte(tempCode, 2);
            }
            return result;
        }
        #endregion
        /// <summary>
        /// timeout is in milliseconds, as WebRequest.Timeout expects; WebRequest.Create runs
        /// outside the try, so a malformed or unsupported URL throws to the caller.
        /// </summary>
        public static string PostRequest(string strUrl, string strXmlData, int timeout)
        {
            WebRequest request = WebRequest.Create(strUrl);
            request.Timeout = timeout;
            try
            {
                request.Method = "POST";
                // ContentLength must be the UTF-8 byte count rather than the character count,
                // because non-ASCII characters take several bytes.
                byte[] byteData = Encoding.UTF8.GetBytes(strXmlData);
                request.ContentType = "text/xml";
                request.ContentLength = byteData.Length;
                Stream requestStream = request.GetRequestStream();
                requestStream.Write(byteData, 0, byteData.Length);
                requestStream.Close();
                // GetResponse throws WebException on timeouts and error status codes, which the
                // catch below turns into a returned message.
                WebResponse response = request.GetResponse();
                requestStream = response.GetResponseStream();
                // StreamReader reads UTF-8 unless a byte order mark says otherwise; the response's
                // declared charset is not consulted.
                StreamReader responseStream = new StreamReader(requestStream);
                string backResult = responseStream.ReadToEnd();
                responseStream.Close();
                requestStream.Close();
                response.Close();
                return backResult;
            }
            catch (Exception ex)
            {
                // On any failure the exception message is returned in place of a response body, so
                // callers always get a string back.
                return ex.Message.ToString();
            }
        }
    }
}
