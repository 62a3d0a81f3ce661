/*
 * Reports the customer's licence data to a remote service at most once per process run, and at
 * most on one chosen day per calendar month. The outcome is recorded in an XML file under
 * PathConfig.DB. TryValidateLicense looks for an Item dated in the current month. If there is
 * none, it picks a random day from today onward, appends an Item, and uploads at once only if that
 * day is today. UploadIP builds an XML message from ProductData and server details, encodes it
 * with AES_RSAHelper, posts it, and maps the reply to true, false or null. The static isUpload
 * flag is the only shared state: once set, later calls in the same process return immediately.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using ServiceDesktop.Log;
using ServiceDesktop.Utils;
using System.Windows.Forms;
using ServiceDesktop.EnterpriseAuth.Interface;

namespace ServiceDesktop.EnterpriseAuth
{
    /// <summary>
    /// 许可发送帮助类
    /// </summary>
    internal class LicenceValidateHelper
    {
        /// <summary>
        /// Static, so it is shared by every caller in the process. The finally block sets it even
        /// when the attempt throws, so only the first call per run does any work.
        /// </summary>
        private static bool isUpload = false;    //标识是否已经上传客户信息

        /// <summary>
        /// 获取当前时间，一个月上传一次客户信息
        /// </summary>
        /// <param name="serverAddress">用户输入的访问地址</param>
        /// <param name="product">客户信息实体类</param>
        internal static void TryValidateLicense(string serverAddress, ProductData product)
        {
            try
            {
                if (isUpload)
                {
                    return;
                }

                // The file has no extension. It holds a Root element whose Item children carry a
                // Date attribute and an IsValidate attribute.
                var configPath = Path.Combine(PathConfig.DB, "Validate");
                DateTime now = DateTime.Now;
                XDocument xdoc = null;
                XElement it = null;
                DateTime? validateDate = null;  //上传日期
                bool? isValidate = null;    //上传是否成功

                try
                {
                    xdoc = XDocument.Load(configPath);
                    // FirstOrDefault stops at the first Item whose Date falls in the current year
                    // and month. As side effects, the lambda captures that Item's date and upload
                    // flag. A Date that DateTime.Parse rejects throws into the catch below, which
                    // rebuilds the file.
                    it = xdoc.Root.Elements("Item").FirstOrDefault(e =>
                    {
                        DateTime time = DateTime.Parse(e.Attribute("Date").Value);
                        if (time.Year == now.Year && time.Month == now.Month)
                        {
                            validateDate = time;
                            var validateAtt = e.Attribute("IsValidate");
                            if (validateAtt != null)
                            {
                                // "1" means accepted and "0" means rejected. An empty or other
                                // value leaves isValidate null, which below means no stored result
                                // yet.
                                if (validateAtt.Value == "1")
                                {
                                    isValidate = true;
                                }
                                else if (validateAtt.Value == "0")
                                {
                                    isValidate = false;
                                }
                            }
                            return true;
                        }
                        return false;
                    });
                }
                catch (Exception ex)
                {
                    // A missing, unreadable or malformed file is replaced by an empty Root
                    // document. Because validateDate stays null, the month is then scheduled
                    // afresh in the else branch.
                    Logger.Error("[LicenceValidateHelper] - TryValidateLicense() -File exception " + ex.Message);
                    xdoc = new XDocument(new XElement("Root"));
                    xdoc.Save(configPath);
                    it = null;
                    isValidate = null;
                }

                // An Item exists for this month, so work happens only on its scheduled day. Each
                // run on that day uploads until a result is stored. If the app is not run on that
                // day, no upload is made that month.
                if (validateDate.HasValue)
                {
                    if (validateDate.Value.Day == now.Day)
                    {
                        if (!isValidate.HasValue)
                        {
                            //说明当天首次发送失败
                            bool? result = UploadIP(serverAddress, product);
                            if (result.HasValue)
                            {
                                // it is non-null here, because validateDate is only set when an
                                // Item matched. A null result (send error) is not written, so a
                                // later run the same day retries.
                                it.SetAttributeValue("IsValidate", result.Value ? "1" : "0");
                                xdoc.Save(configPath);
                            }
                        }
                    }
                }
                else
                {
                    int monthCount = DateTime.DaysInMonth(now.Year, now.Month);
                    int day = now.Day;
                    Random ran = new Random();
                    // The upper bound of Random.Next is exclusive, so ranDay runs from today to
                    // the day before month end. For example, on day 10 of a 30-day month it is 10
                    // to 29. On the last day the bounds are equal and Next returns today.
                    var ranDay = ran.Next(day, monthCount);
                    // The date is written as year-month-day without zero padding. An empty
                    // IsValidate marks the month as scheduled but not yet sent.
                    var item = new XElement("Item",
                        new XAttribute("Date", string.Format("{0}-{1}-{2}", now.Year, now.Month, ranDay)),
                        new XAttribute("IsValidate", string.Empty));
                    // If the catch above ran, xdoc is the freshly created empty Root, so the Item
                    // is added there.
                    xdoc.Root.Add(item);
                    //开始配置当天上传 1:成功 0:失败
                    if (ranDay == now.Day)
                    {
                        // A null result leaves IsValidate empty. On a later run the same day, the
                        // branch above finds the Item and retries.
                        bool? result = UploadIP(serverAddress, product);
                        if (result.HasValue)
                        {
                            item.SetAttributeValue("IsValidate", result.Value ? "1" : "0");
                        }
                    }
                    // The file is saved even when no upload happened, so the chosen day persists
                    // across runs.
                    xdoc.Save(configPath);
                }

            }
            catch (Exception e)
            {
                Logger.Error("[LicenceValidateHelper] - TryValidateLicense() -catch exception " + e.Message);
            }
            finally
            {
                isUpload = true;
            }
        }

        /// <summary>
        /// 上传服务器IP进行授权验证 true:成功 false:验证失败 null:发送异常
        /// </summary>
        /// <param name="serverAddress">用户输入的访问地址</param>
        /// <param name="product">客户信息实体类</param>
        /// <returns></returns>
        private static bool? UploadIP(string serverAddress, ProductData product)
        {
            // Null is returned when product is null or any step throws. That covers a missing
            // SpusConfig.xml, a missing localsetting node or css attribute, and network or parse
            // errors. The caller then leaves IsValidate unchanged.
            if (product != null)
            {
                try
                {
                    // The app-server field joins the entered address and the value
                    // GetEncryptionServerName derives from it, separated by "|".
                    string localServerName = string.Format("{0}|{1}", serverAddress,
                        ServiceProxies.Stategies.GetDogInfoContext.GetEncryptionServerName(serverAddress));
                    string ufCSSpusURL = UrlConfig.U8ServiceManageURL + "Service/BoundAccountsService.svc/IsValidated";

                    XmlDocument SpusXML = new XmlDocument();
                    // With no resolver, DTDs and external entities referenced by the file are not
                    // fetched.
                    SpusXML.XmlResolver = null;
                    string SpusFullPathstr = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "uuTools\\UT20130228000001\\csc\\SpusConfig.xml";
                    Logger.Info("补丁配置文件路径 " + SpusFullPathstr);
                    SpusXML.Load(SpusFullPathstr);
                    // The XPath is absolute from the document root. If the node is absent, ele is
                    // null and the next line throws into the catch.
                    XmlElement ele = (XmlElement)SpusXML.DocumentElement.SelectSingleNode("/configuration/csc/netsetting/localsetting");
                    string serverSpus = ServiceProxies.Stategies.GetDogInfoContext.GetSpusServerIp(ele.Attributes.GetNamedItem("css").Value.Trim());

                    // The UserName element is always sent empty.
                    string ufCSState = "";
                    string md = "<message>" +
                                      "<Content>" +
                                            "<UserName>" + ufCSState + "</UserName>" +
                                            "<CustomerName>" + product.EnterpriseName + "</CustomerName>" +
                                            "<ServiceCode>" + product.ServiceCode + "</ServiceCode>" +
                                            "<BarCode>" + product.BarCodeKey + "</BarCode>" +
                                            "<DogID>" + product.USBKey + "</DogID>" +
                                            "<U8Version>" + product.ProductVersion + "</U8Version>" +
                                            "<U8AppServer>" + localServerName + "</U8AppServer>" +
                                            "<U8SpServer>" + serverSpus + "</U8SpServer>" +
                                            "<ServiceProvider></ServiceProvider>" +
                                            "<ServiceProviderTel></ServiceProviderTel>" +
                                      "</Content>" +
                                  "</message>";
                    // The plain message is replaced by its encoded form, so only the encoded text
                    // travels inside the XML element of the request body.
                    DrasaNix.AES_RSAHelper aes_rsa = new DrasaNix.AES_RSAHelper();
                    md = aes_rsa.encode(md);
                    // The data-contract namespace on the root element lets the service deserialize
                    // the body as SaveCustomerInfoRequestData.
                    string str = "<SaveCustomerInfoRequestData xmlns=\"http://schemas.datacontract.org/2004/07/UFIDA.U8.ISD.Service\" xmlns:i=\"http://www.w3.org/2001/XMLSchema-instance\">" +
                                  "<Body>" +
                                    "<XML>" + md + "</XML>" +
                                  "</Body>" +
                                  "</SaveCustomerInfoRequestData>";
                    HttpRequestHelper PostWeb = new HttpRequestHelper();
                    string resultData = PostWeb.PostRequest(ufCSSpusURL, str);

                    XmlDocument xmlres = new XmlDocument();
                    xmlres.XmlResolver = null;
                    xmlres.LoadXml(resultData);
                    // Only a reply whose root text is exactly "0" counts as rejection. It shows a
                    // modal message box on the calling thread before returning false. Any other
                    // text counts as success.
                    if (xmlres.DocumentElement.InnerText == "0")
                    {
                        MessageBox.Show("您使用的系统可能存在跨区使用行为。为保障您的权益，请联系您的服务提供商，或拨打服务专线400-000-0000转3进行咨询。", "U8服务桌面");
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
                catch (Exception ex)
                {
                    Logger.Error("[LicenceValidateHelper] - UploadIP() - catch exception ", ex);
                }
            }
            return null;
        }

    }
}
