/*
 * Plugins expose a name, a display name and a configuration control built on
 * UTUClientPluginBaseUserControl; configuration objects raise ConfigChanged.
 */
using System;

namespace UFIDA.U8.ECE.UTU.Client.UI.Controls.Plugin.Core
{
    public interface IUTUClientPlugin
    {
        string PluginName { get; }

        string PluginDisplayName { get; }

        UTUClientPluginBaseUserControl GetPluginConfigControl();
    }

    public interface IUTUPluginConfig
    {
        event EventHandler<System.EventArgs> ConfigChanged;
    }
}
