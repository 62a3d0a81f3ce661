/*
 * Provides a closable tab header for STabControl. A click on the template's close button, or a
 * call to Close, raises Closing and then passes the same arguments to the owning STabControl.
 * Unless Cancel was set, the item is then removed from that control's Items, and Closed is raised,
 * followed by the control's own notification. The owner is found through the logical Parent first
 * and then by walking up the visual tree. The close button and the Root panel are found by name
 * only when OnApplyTemplate runs.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace ServiceDesktop.Infrastructure.WPFControls
{
    [TemplatePart(Name = "BtnClose", Type = typeof(Button))]
    public class STabItem : TabItem
    {
        internal const string GridSelectedName = "TemplateTopSelected";
        internal const string GridUnselectedName = "TemplateTopUnselected";
        internal const string BtnCloseName = "BtnClose";

        private Panel _root;

        /// <summary>
        /// Defaults to Visible; the CloseButtonVisibility wrapper only forwards to GetValue and
        /// SetValue on this property.
        /// </summary>
        public static readonly DependencyProperty CloseButtonVisibilityProperty =
            DependencyProperty.Register("CloseButtonVisibility", typeof(Visibility), typeof(STabItem),
                                        new UIPropertyMetadata(Visibility.Visible));

        public event EventHandler<TabItemClosingEventArgs> Closing;

        public event EventHandler<TabItemClosedEventArgs> Closed;

        internal Panel GridSelected { get; set; }

        internal Panel GridUnselected { get; set; }

        internal Button BtnClose { get; set; }

        static STabItem()
        {
            // Overriding the default style key makes WPF look up a style keyed to STabItem instead
            // of using the TabItem style.
            DefaultStyleKeyProperty.OverrideMetadata
                (
                    typeof(STabItem),
                    new FrameworkPropertyMetadata
                        (
                            typeof(STabItem)
                        )
                );
        }

        public STabItem()
        {
        }

        #region overrides / public methods

        /// <summary>
        /// Close the Tab
        /// </summary>
        public void Close()
        {
            this.OnClosing();
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // FindName with this as the templated parent searches the applied ControlTemplate for
            // the element named BtnClose.
            BtnClose = this.Template.FindName(BtnCloseName, this) as Button;

            // A click on the close button goes through the same Close path as a call from code.
            BtnClose.Click += (sender, e) =>
            {
                Close();
            };

            // _root is what GetTemplate hands back, and STabPanel reads its first child's margin
            // when it sizes a selected header.
            _root = this.Template.FindName("Root", this) as Panel;
        }

        #endregion overrides / public methods

        #region dependency properties

        public Visibility CloseButtonVisibility
        {
            get { return (Visibility) GetValue(CloseButtonVisibilityProperty); }
            set { SetValue(CloseButtonVisibilityProperty, value); }
        }

        #endregion dependency properties

        #region internals

        /// <summary>
        /// Returns the Root panel captured in OnApplyTemplate for either value of isSelected, so
        /// the result is null until a template has been applied.
        /// </summary>
        internal Panel GetTemplate(bool isSelected)
        {
            return isSelected ? _root : _root;
        }

        #endregion internals

        #region private methods

        /// <summary>
        /// Closing handlers and then the parent's OnItemClosing receive one shared args object, so
        /// either can set Cancel, and OnClosed reads it only after both have run.
        /// </summary>
        private void OnClosing()
        {
            EventHandler<TabItemClosingEventArgs> closingHandler = Closing;
            var eventArgs = new TabItemClosingEventArgs(false) { Item = this };

            if (closingHandler != null)
                closingHandler(this, eventArgs);

            var parentMultipleView = this.GetParentTabControl();
            if (parentMultipleView != null)
                parentMultipleView.OnItemClosing(eventArgs);

            OnClosed(eventArgs);

        }

        /// <summary>
        /// The item leaves the parent's Items before Closed is raised, so Closed handlers see it
        /// already removed. Without an STabControl ancestor nothing is removed, but Closed still
        /// fires.
        /// </summary>
        private void OnClosed(TabItemClosingEventArgs e)
        {
            if (e.Cancel) return;

            STabControl parent = this.GetParentTabControl();
            if (parent != null)
                parent.Items.Remove(this);

            var handler = Closed;
            var eventArgs = new TabItemClosedEventArgs { Item = this };

            if (handler != null)
                handler(this, eventArgs);

            if (parent != null)
                parent.OnItemClosed(eventArgs);
        }

        /// <summary>
        /// Checks the logical Parent first for items held directly by an STabControl, then walks
        /// the visual tree starting from this item; returns null when no ancestor is an
        /// STabControl.
        /// </summary>
        private STabControl GetParentTabControl()
        {
            var elt = this.Parent as STabControl;
            if (elt != null)
            {
                return elt;
            }
            else
            {
                DependencyObject current = this;

                while (current != null)
                {
                    var parentViewInterface = current as STabControl;

                    if (parentViewInterface != null)
                    {
                        return parentViewInterface;
                    }

                    current = VisualTreeHelper.GetParent(current);
                }

                return null;
            }
        }

        #endregion private methods
    }
}
