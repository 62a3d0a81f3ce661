using System.ComponentModel;

namespace ServiceDesktop.Infrastructure.WPFControls
{
    /// <summary>
    /// Raised before a tab is removed; a handler that sets Cancel keeps the tab.
    /// </summary>
    public class TabItemClosingEventArgs : CancelEventArgs
    {
        public TabItemClosingEventArgs(bool cancel)
            : base(cancel)
        {
        }

        public STabItem Item { get; set; }
    }
}
