// The plug-in that PluginTests loads by path: built by Infrastructure.Tests.csproj into
// out/tests/Plugins/TestPlugin/, the way a shell plug-in lands in out/Plugins/<name>/.
using System.Collections.Generic;
using System.ComponentModel;
using ServiceDesktop.Infrastructure.Interface;
using ServiceDesktop.Infrastructure.Plugins;

namespace Infrastructure.TestPlugin
{
    public class PluginInit : PluginModuleInit
    {
        protected override IEnumerable<PluginWorkItem> EnumeratePlugins()
        {
            yield return new NotesPlugin();
        }
    }

    public class NotesPlugin : TabPluginWorkItem
    {
        protected override PluginView CreateView(PluginInitArgs args)
        {
            return new NotesView();
        }
    }

    /// <summary>Keeps its tab open when closed the normal way.</summary>
    public class NotesView : PluginView
    {
        public override void OnClosing(CancelEventArgs args)
        {
            args.Cancel = true;
        }
    }
}
