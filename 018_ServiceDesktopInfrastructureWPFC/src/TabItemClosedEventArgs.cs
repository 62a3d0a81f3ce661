using System;

namespace ServiceDesktop.Infrastructure.WPFControls
{
    /// <summary>
    /// Raised once a tab has been removed from its STabControl.
    /// </summary>
    public class TabItemClosedEventArgs : EventArgs
    {
        public STabItem Item { get; set; }
    }
}
