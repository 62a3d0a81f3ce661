/*
 * Hands the host a sequence holding one plugin; each enumeration builds a new U8QAPlugin, so
 * enumerating twice yields two separate instances.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using Microsoft.Practices.CompositeUI;

using ServiceDesktop.Infrastructure.Plugins;
using ServiceDesktop.AccountManagement;
using ServiceDesktop.Infrastructure.Interface.Services;
using ServiceDesktop.AccountManagement.Interface.Services;
using System.Collections;
using ServiceDesktop.Utils;
using Newtonsoft.Json;
using ServiceDesktop.Controls;
using ServiceDesktop.EnterpriseAuth.Interface.Services;

namespace ServiceDesktop.Plugins.U8QA
{
    public class PluginInit : PluginModuleInit
    {
        protected override IEnumerable<PluginWorkItem> EnumeratePlugins()
        {
            yield return new U8QAPlugin();
        }
    }
}
