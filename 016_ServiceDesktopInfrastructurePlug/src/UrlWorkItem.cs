/*
 * Plugin that starts its Url through Process.Start instead of showing a view.
 */
using ServiceDesktop.Infrastructure.Interface;

namespace ServiceDesktop.Infrastructure.Plugins
{
    public abstract class UrlWorkItem : PluginWorkItem
    {
        public abstract string Url
        {
            get;
        }

        public override void Run(PluginInitArgs args)
        {
            System.Diagnostics.Process.Start(this.Url);
        }
    }
}
