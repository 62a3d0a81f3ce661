#region Using directives

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Forms;

using Microsoft.Practices.CompositeUI.SmartParts;
using ServiceDesktop.Infrastructure.Interface;
using ServiceDesktop.Infrastructure.WPFControls;

#endregion

namespace ServiceDesktop
{
    /// <summary>
    /// A sustion pane tab workspace.
    /// 需要使用ServiceDesktop.Infrastructure.WPFControls命名空间下的
    /// STabControl、STabItem
    /// </summary>
    public partial class STabWorkspaceView
      : UserControl, IComposableWorkspace<Control, STabSmartPartInfo>
    {
        Dictionary<Control, STabItem> pages = new Dictionary<Control, STabItem>();

        /// <summary>
        /// Instantiates a new instance of the <see cref="STabWorkspaceView"/> class.
        /// </summary>
        public STabWorkspaceView()
        {
            this.InitializeComponent();

            // The public workspace methods below all delegate to the composer. The composer calls
            // back into the On* methods of this class.
            this.composer = new WorkspaceComposer<Control, STabSmartPartInfo>(this);

            this.sTabControl = new STabControl();
            // This must follow InitializeComponent, because elementHost is created there. The WPF
            // tab control fills the Windows Forms host.
            this.elementHost.Child = this.sTabControl;

            this.sTabControl.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(sTabControl_SelectionChanged);
            this.sTabControl.ItemClosing += new EventHandler<TabItemClosingEventArgs>(sTabControl_ItemClosing);
        }

        private STabControl sTabControl;

        /// <summary>
        /// Set to false while OnActivate selects a tab. Selecting a tab raises SelectionChanged,
        /// which would call Activate on the composer, which calls back into OnActivate. The flag
        /// stops that loop.
        /// </summary>
        bool callComposerActivateOnIndexChange = true;

        void sTabControl_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (callComposerActivateOnIndexChange)
                {
                    // Each view maps to exactly one tab, and this dictionary is the only link from
                    // a tab back to its view. Entries are added in GetOrCreateTabPage and removed
                    // in OnClose.
                    if (sTabControl.Items.Count > 0)
                    {
                        foreach (KeyValuePair<Control, STabItem> page in pages)
                        {
                            if (page.Value == sTabControl.SelectedItem)
                            {
                                this.Activate(page.Key);
                                return;
                            }
                        }

                        // The selected tab belongs to no shown view, so the composer is told
                        // nothing is active. When the last tab goes, Count is 0 and this is
                        // skipped, so the active part is not cleared here.
                        this.composer.SetActiveSmartPart(null);
                    }
                }
        }

        void sTabControl_ItemClosing(object sender, TabItemClosingEventArgs e)
        {
            System.Windows.Forms.Integration.WindowsFormsHost host = e.Item.Content as System.Windows.Forms.Integration.WindowsFormsHost;
            if (host != null && host.Child != null)
            {
                // Cancels the tab control's own removal. Close then runs through the composer
                // instead, so SmartPartClosing is raised and OnClose removes the tab and disposes
                // the view. A tab whose host has no child is left to close on its own.
                e.Cancel = true;

                this.Close(host.Child);
            }
        }

        /// <summary>
        /// Converts <paramref name="source"/> to a <see cref="STabSmartPartInfo"/>.
        /// </summary>
        /// <param name="source">The smart part info.</param>
        /// <returns>A <see cref="STabSmartPartInfo"/> with the same values as
        /// <paramref name="source"/>.</returns>
        public STabSmartPartInfo ConvertFrom(ISmartPartInfo source)
        {
            return SmartPartInfo.ConvertTo<STabSmartPartInfo>(source);
        }

        /// <summary>
        /// Indicates that <paramref name="smartPart"/> should become active, i"e" visible.
        /// In the tabs workspace it will activate the TabPage that holds
        /// <paramref name="smartPart"/>.
        /// </summary>
        /// <param name="smartPart">The smart part that needs to become active.</param>
        public void OnActivate(Control smartPart)
        {
            try
            {
                this.callComposerActivateOnIndexChange = false;
                // Throws KeyNotFoundException if the view was never shown in this workspace.
                STabItem page = pages[smartPart];
                this.sTabControl.SelectedItem = page;
            }
            finally
            {
                // Restored in finally so the flag comes back even when the view has no tab and the
                // lookup above throws KeyNotFoundException. Otherwise every later selection change
                // would be ignored.
                this.callComposerActivateOnIndexChange = true;
            }
        }

        /// <summary>
        /// Applies the smart part information to the give smart part.
        /// </summary>
        /// <param name="smartPart">The smart part to apply the information to.</param>
        /// <param name="smartPartInfo">The information to apply.</param>
        public void OnApplySmartPartInfo(Control smartPart, STabSmartPartInfo smartPartInfo)
        {
            // Throws KeyNotFoundException if the view is not shown here, although the composer's
            // own checks come first.
            STabItem page = this.pages[smartPart];
            this.SetTabProperties(page, smartPartInfo);

            if (smartPartInfo.ActivateTab)
            {
                this.sTabControl.SelectedItem = page;
            }
        }

        /// <summary>
        /// Indicates that the Control is being closed.
        /// </summary>
        /// <param name="smartPart">The smart part that is being closed.</param>
        public void OnClose(Control smartPart)
        {
            STabItem page = this.pages[smartPart];
            // The tab is removed while its view is still in the dictionary. A selection change
            // raised here can still map the newly selected tab to its view and activate it.
            this.sTabControl.Items.Remove(page);
            pages.Remove(smartPart);
            smartPart.Dispose();

            // Detaching the child and clearing Content drops the tab's references to the disposed
            // view.
            System.Windows.Forms.Integration.WindowsFormsHost host = page.Content as System.Windows.Forms.Integration.WindowsFormsHost;
            if (host != null)
            {
                host.Child = null;
            }
            page.Content = null;


            GC.Collect();
        }

        /// <summary>
        /// Indicates that a smart part needs to be hidden, i"e" not visible.
        /// </summary>
        /// <param name="smartPart">The smart part to be hidden.</param>
        /// <remarks>Not implemented</remarks>
        public void OnHide(Control smartPart)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Indicates that <paramref name="smartPart"/> and <paramref name="smartPartInfo"/>
        /// are about to be shown.
        /// </summary>
        /// <param name="smartPart">The smart part to be shown.</param>
        /// <param name="smartPartInfo">The information for <paramref name="smartPart"/>.</param>
        public void OnShow(Control smartPart, STabSmartPartInfo smartPartInfo)
        {
            STabItem page = this.GetOrCreateTabPage(smartPart);
            this.SetTabProperties(page, smartPartInfo);

            // The flag is true here, unlike in OnActivate. The SelectionChanged handler therefore
            // calls Activate, and the composer marks this view active and raises
            // SmartPartActivated.
            if (smartPartInfo.ActivateTab)
            {
                this.sTabControl.SelectedItem = page;
            }
        }

        /// <summary>
        /// Raises the <see cref="SmartPartActivated"/> event.
        /// </summary>
        /// <param name="e">An <see cref="WorkspaceEventArgs"/> that contains the event
        /// data.</param>
        public void RaiseSmartPartActivated(WorkspaceEventArgs e)
        {
            this.OnSmartPartActivated(e);
        }

        /// <summary>
        /// Raises the <see cref="SmartPartClosing"/> event.
        /// </summary>
        /// <param name="e">An <see cref="WorkspaceCancelEventArgs"/> that contains the event
        /// data.</param>
        public void RaiseSmartPartClosing(WorkspaceCancelEventArgs e)
        {
            this.OnSmartPartClosing(e);
        }

        /// <summary>
        /// Activates the specified <paramref name="smartPart"/>.
        /// </summary>
        /// <param name="smartPart">The smart part to activate.</param>
        /// <exception cref="ArgumentNullException">If <paramref name="smartPart"/> is null.</exception>
        /// <exception cref="ArgumentOutOfRangeException">If <paramref name="smartPart"/> is
        /// not a part of this workspace.</exception>
        public void Activate(object smartPart)
        {
            this.composer.Activate(smartPart);
        }

        /// <summary>
        /// Gets the active smart part in the workspace.
        /// </summary>
        /// <value>The active smart part.</value>
        public object ActiveSmartPart
        {
            get
            {
                return this.composer.ActiveSmartPart;
            }
        }

        /// <summary>
        /// Applies the smart part information to the give smart part. If the smart
        /// part is not shown, it will be as if it was not the case.
        /// </summary>
        /// <param name="smartPart">The smart part to apply the information to.</param>
        /// <param name="smartPartInfo">The information to apply.</param>
        /// <exception cref="InvalidCastException">If <paramref name="smartPartInfo"/> is of a type
        /// that this workspace does not support.</exception>
        /// <exception cref="ArgumentNullException">If <paramref name="smartPart"/> is null.</exception>
        /// <exception cref="ArgumentOutOfRangeException">If <paramref name="smartPart"/> is
        /// not a part of this workspace.</exception>
        public void ApplySmartPartInfo(object smartPart, ISmartPartInfo smartPartInfo)
        {
            this.composer.ApplySmartPartInfo(smartPart, smartPartInfo);
        }

        /// <summary>
        /// Closes the <paramref name="smartPart"/> in the workspace, if it is shown.
        /// </summary>
        /// <param name="smartPart">The smart part to close.</param>
        /// <exception cref="ArgumentNullException">If <paramref name="smartPart"/> is null.</exception>
        public void Close(object smartPart)
        {
            this.composer.Close(smartPart);
        }

        /// <summary>
        /// Hides the specified <paramref name="smartPart"/>.
        /// </summary>
        /// <param name="smartPart">The smart part to hide.</param>
        /// <exception cref="ArgumentNullException">If <paramref name="smartPart"/> is null.</exception>
        /// <exception cref="ArgumentOutOfRangeException">If <paramref name="smartPart"/> is
        /// not a part of this workspace.</exception>
        public void Hide(object smartPart)
        {
            this.composer.Hide(smartPart);
        }

        /// <summary>
        /// Shows the specified smart part.
        /// </summary>
        /// <param name="smartPart">The smart part to show.</param>
        /// <exception cref="ArgumentNullException">If <paramref name="smartPart"/> is null.</exception>
        /// <exception cref="ArgumentException">If <paramref name="smartPart"/> was already added
        /// the work space, without specifying information, or with different information.</exception>
        public void Show(object smartPart)
        {
            this.composer.Show(smartPart);
        }

        /// <summary>
        /// Shows the specified smart part, applying <paramref name="smartPartInfo"/>
        /// to it.
        /// </summary>
        /// <param name="smartPart">The smart part.</param>
        /// <param name="smartPartInfo">The information to apply.</param>
        /// <exception cref="InvalidCastException">If <paramref name="smartPartInfo"/> is of a type
        /// that this workspace does not support.</exception>
        /// <exception cref="ArgumentNullException">If <paramref name="smartPart"/> is null.</exception>
        /// <exception cref="ArgumentException">If <paramref name="smartPart"/> was
        /// already added the work space, and the old information used to display it is different
        /// from <paramref name="smartPartInfo"/>.</exception>
        public void Show(object smartPart, ISmartPartInfo smartPartInfo)
        {
            this.composer.Show(smartPart, smartPartInfo);
        }

        /// <summary>
        /// Occurs when a smart part is activated.
        /// </summary>
        public event EventHandler<WorkspaceEventArgs> SmartPartActivated;

        /// <summary>
        /// Occurs when a smart part is closing.
        /// </summary>
        public event EventHandler<WorkspaceCancelEventArgs> SmartPartClosing;

        /// <summary>
        /// Gets a collection with all the smart parts in the workspace.
        /// </summary>
        /// <remarks>
        /// If the smart part is shown with information, this information has to be used to
        /// display it in the entire workspace.
        /// </remarks>
        public ReadOnlyCollection<object> SmartParts
        {
            get
            {
                return this.composer.SmartParts;
            }
        }

        private STabItem GetOrCreateTabPage(Control smartPart)
        {
            STabItem page = null;

            // Showing a view a second time reuses its existing tab and host instead of creating
            // new ones.
            if (pages.ContainsKey(smartPart))
            {
                page = pages[smartPart];
            }
            if (page == null)
            {
                page = new STabItem();
                System.Windows.Forms.Integration.WindowsFormsHost host = new System.Windows.Forms.Integration.WindowsFormsHost();
                host.Child = smartPart;
                page.Content = host;
                this.pages.Add(smartPart, page);
            }
            else
            {
                if (!pages.ContainsKey(smartPart))
                    pages.Add(smartPart, page);
            }
            return page;
        }

        private void SetTabProperties(STabItem page, STabSmartPartInfo smartPartInfo)
        {
            // A null or empty title leaves the current header unchanged, so a title from an
            // earlier Show or ApplySmartPartInfo is kept.
            if (!String.IsNullOrEmpty(smartPartInfo.Title))
            {
                page.Header = smartPartInfo.Title;
            }

            // Close button visibility is always overwritten. Info without ShowCloseButton set
            // therefore hides the button.
            page.CloseButtonVisibility = smartPartInfo.ShowCloseButton ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;

            // Guards against adding the same tab twice when the info is applied again to a view
            // that is already shown.
            if (!this.sTabControl.Items.Contains(page))
            {
                this.sTabControl.Items.Add(page);
            }
        }

        private void OnSmartPartActivated(WorkspaceEventArgs e)
        {
            // With no subscribers, the event is simply not raised.
            if (this.SmartPartActivated != null)
            {
                this.SmartPartActivated(this, e);
            }
        }

        private void OnSmartPartClosing(WorkspaceCancelEventArgs e)
        {
            if (this.SmartPartClosing != null)
            {
                this.SmartPartClosing(this, e);
            }
        }

        #region Fields

        private WorkspaceComposer<Control, STabSmartPartInfo> composer;

        #endregion
    }
}
