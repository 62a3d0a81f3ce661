/*
 * Provides a tab plugin whose view is a new SPQMainForm on each call; the init arguments are
 * ignored, so every view starts unparameterized.
 */
using ServiceDesktop.Infrastructure.Plugins;
using ServiceDesktop.Infrastructure.Interface;
using ServiceDesktop.Utils;
using ServiceDesktop.AccountManagement;
using Microsoft.Practices.CompositeUI.SmartParts;
using ServiceDesktop.EnterpriseAuth.Interface;
using System.Windows.Forms;

namespace ServiceDesktop.Plugins.SPQ
{
    class SPQPlugin : TabPluginWorkItem
    {
        protected override PluginView CreateView(PluginInitArgs args)
        {  
            return new SPQMainForm(); 
        }
    }
}
