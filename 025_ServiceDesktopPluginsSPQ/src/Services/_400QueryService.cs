/*
 * Counts handled work orders for a product through a remote service, registered as the on-demand
 * I400QueryService. Get400HandledCount puts the service code, the RSA-encrypted key and optional
 * date bounds into a parameter map. It sends a QueryWorkOrders request through Utility and counts
 * matching items in the XML reply.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ServiceDesktop.MainWorkbench.Interface.Services;
using ServiceDesktop.EnterpriseAuth.Interface;
using ServiceDesktop.Utils;
using Microsoft.Practices.CompositeUI;
using DrasaNix;
using System.Xml.Linq;
using System.Xml.XPath;

namespace ServiceDesktop.Plugins.SPQ.Services
{
    [Service(typeof(I400QueryService), AddOnDemand = true)]
    public class _400QueryService : I400QueryService
    {
        public int Get400HandledCount(ProductData productData, DateTime? begintime, DateTime? endtime)
        {
            ISDLogger.Write2Log("devuser Get400HandledCount()", "计时开始");
            string serviceIdentifier = productData.ServiceCode;
            string serviceIdentifierPassword = productData.USBKey;
            Dictionary<string, string> parm = new Dictionary<string, string>();
            parm.Add("serviceIdentifier", serviceIdentifier);
            parm.Add("serviceIdentifierPassword", RSAHelper.RSAEncrypt(serviceIdentifierPassword));
            parm.Add("externalSystemsCode", "916");
            parm.Add("externalSystemsName", "ISD");
            parm.Add("servicecode", serviceIdentifier);
            parm.Add("status", "true");
            DateTime current = DateTime.Now;
            // A missing bound is sent as an empty string; a present one is formatted as yyyy-MM-dd
            // with no time part.
            parm.Add("begintime", begintime == null ? "" : begintime.Value.ToString("yyyy-MM-dd"));
            parm.Add("endtime", endtime == null ? "" : endtime.Value.ToString("yyyy-MM-dd"));

            Utility utility = new Utility(UrlConfig.getTokenServiceURL, UrlConfig.drasaNixServiceURL);
            string returnxml = utility.SendRequest(ActionType.QueryWorkOrders, parm);

            // Malformed XML throws here without being caught, so the closing log line is skipped.
            XElement xe = XElement.Parse(returnxml);
            // Only items whose sourcesystem is SD and whose casenum is empty are counted.
            var count = xe.XPathSelectElements("item[sourcesystem='SD' and casenum='']").Count();
            ISDLogger.Write2Log("devuser Get400HandledCount()", "计时结束");
            return count;
        }
    }
}
