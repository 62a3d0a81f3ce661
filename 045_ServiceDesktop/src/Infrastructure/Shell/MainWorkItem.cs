/*
 * Root work item: on start it registers the main controller and suggestion work item, then adds
 * trusted sites in the background.
 */
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI;
using ServiceDesktop.Infrastructure.Interface.Services;
using System.Xml;
using ServiceDesktop;
using ServiceDesktop.Utils;
using System.Threading;

namespace ServiceDesktop.Infrastructure.Shell
{
    public class MainWorkItem : WorkItem
    {
        protected override void OnRunStarted()
        {
            base.OnRunStarted();
            Items.AddNew<MainController>();
            Items.AddNew<SuggestionWorkItem>();

            // Runs on a thread pool thread so reading the file and adding sites does not delay
            // startup.
            ThreadPool.QueueUserWorkItem(_ => { AddTrustSite(); });
        }

        private static void AddTrustSite()
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(PathConfig.iSDLocalURL);
                // Each child of the iSDURL root holds one site. If the root is missing, or any
                // site fails, the exception is swallowed and the remaining sites are skipped.
                XmlNode root = doc.SelectSingleNode("iSDURL");
                foreach (XmlNode site in root.ChildNodes)
                {
                    OperateTrustSiteHelper.AddTrustSite(site.InnerText);
                }
            }
            catch
            {

            }
        }
    }
}
