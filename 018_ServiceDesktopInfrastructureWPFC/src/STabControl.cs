/*
 * Extends TabControl with a scrollable header strip and a drop-down menu for jumping to any tab.
 * OnApplyTemplate finds the header panel and the three named buttons in the control template,
 * keeps the scroll buttons' enabled state in step with the panel, and wires their clicks to move
 * the panel's first displayed index. The drop-down menu is rebuilt from Items on every click, and
 * choosing an entry sets SelectedIndex, which in turn scrolls the selected header into view
 * through OnSelectionChanged. Only STabItem children are accepted, and close notifications are
 * passed to subscribers through OnItemClosing and OnItemClosed.
 */
#region

using System;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Imaging;

#endregion

namespace ServiceDesktop.Infrastructure.WPFControls
{
    /// <summary>
    /// 可定制的TabControl
    /// </summary>
    [TemplatePart(Name = BtnShowDropDownListName, Type = typeof (Button))]
    [TemplatePart(Name = BtnScrollBackwardName, Type = typeof (Button))]
    [TemplatePart(Name = BtnScrollForwardName, Type = typeof (Button))]
    public class STabControl : TabControl
    {
        #region Define the Part names
        /// <summary>
        /// The template must give its buttons these exact names, because OnApplyTemplate finds them
        /// with Template.FindName under these strings.
        /// </summary>
        internal const string BtnScrollBackwardName = "BtnScrollBackward";
        internal const string BtnScrollForwardName = "BtnScrollForward";
        internal const string BtnShowDropDownListName = "BtnShowDropDownList";
        #endregion

        /// <summary>
        /// Message for the ArgumentException thrown when a non-STabItem is added to Items.
        /// </summary>
        private const string ItemTypeExceptionString = "Item的类型无效";

        #region private fields
        /// <summary>
        /// Header panel found as "HeaderPanel" in the template; it stays null until a template with
        /// that element is applied, and each scroll request checks for that.
        /// </summary>
        private STabPanel _tabPanel;

        private Grid _root;


        private Popup _dropDownPopup;
        private Canvas _dropDownListOuterContainer;
        private Grid _dropDownListContainer;
        private ListBox _dropDownList;

        /// <summary>
        /// Guards OnSelectionChanged against re-entry while it scrolls the selected header into
        /// view.
        /// </summary>
        private bool _ignoreSelectionChanged;
        #endregion

        static STabControl()
        {
            // 定义Theme样式的键，对应前面给出的Generic.xaml中，设置样式基于的是什么类型的控件。
            // 这个与我们通常默认建立的类型.cs 和 types.xaml不一样的地方：
            // .cs:public class STabControl : TabControl --> types.xaml: Style = typeof (STabControl) --> Style BasedOn
            // 而这里是：types.xaml: 重载默认模板  DefaultStyleKeyProperty.OverrideMetadata --> Style TargetType
            DefaultStyleKeyProperty.OverrideMetadata(typeof (STabControl),
                                                     new FrameworkPropertyMetadata(typeof (STabControl)));
        }

        /// <summary>
        /// 滚动显示的按钮
        /// </summary>
        internal Button BtnScrollBackward { get; set; }
        internal Button BtnScrollForward { get; set; }

        /// <summary>
        /// 显示下拉列表的按钮
        /// </summary>
        internal Button BtnShowDropDownList { get; set; }


        /// <summary>
        /// Handlers get the same arguments object the caller passed, so a Cancel value they set is
        /// visible to the caller of OnItemClosing.
        /// </summary>
        public event EventHandler<TabItemClosingEventArgs> ItemClosing;

        public event EventHandler<TabItemClosedEventArgs> ItemClosed;


        /// <summary>
        /// Defines the ScrollToTabItem 方法
        /// </summary>
        public void ScrollToTabItem(STabItem item)
        {
            // Before OnApplyTemplate has found the panel, the request does nothing.
            if (_tabPanel != null)
            {
                _tabPanel.ScrollToTabItem(item);
            }
        }

        /// <summary>
        /// Defines the ScrollToIndex 方法
        /// </summary>
        public void ScrollToIndex(int itemIndex)
        {
            if (_tabPanel != null)
            {
                _tabPanel.ScrollToIndex(itemIndex);
            }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // FindName returns null when the template has no element of that name, and the as
            // casts also give null on a type mismatch.
            _root = Template.FindName("Root", this) as Grid;

            _tabPanel = Template.FindName("HeaderPanel", this) as STabPanel;


            BtnScrollBackward = Template.FindName(BtnScrollBackwardName, this) as Button;


            BtnScrollForward = Template.FindName(BtnScrollForwardName, this) as Button;

            BtnShowDropDownList = Template.FindName(BtnShowDropDownListName, this) as Button;


            // Each button's IsEnabled follows the panel's CanScroll flag and is updated only when
            // the panel raises the matching change event.
            if (_tabPanel != null)
            {
                _tabPanel.CanScrollBackwardChanged +=
                    (sender, e) => BtnScrollBackward.IsEnabled = _tabPanel.CanScrollBackward;

                _tabPanel.CanScrollForwardChanged +=
                    (sender, e) => BtnScrollForward.IsEnabled = _tabPanel.CanScrollForward;
            }

        
            // 注册事件 
            //左滚动
            BtnScrollBackward.Click += (sender, e) =>
                {
                    if (_tabPanel != null)
                    {
                        // Each click shifts the panel's first displayed header back by one
                        // position, for example from 3 to 2.
                        _tabPanel.FirstDisplayIndex--;
                    }
                };
           
            // 右滚动
            BtnScrollForward.Click += (sender, e) =>
                {
                    if (_tabPanel != null)
                    {
                        // Each click shifts the first displayed header forward by one position.
                        _tabPanel.FirstDisplayIndex++;
                    }
                };

            // 显示下拉菜单
            BtnShowDropDownList.Click += (sender, e) => { OpenDropDownList(); };
        }

        /// <summary>
        /// 点击显示下拉菜单
        /// </summary>
        private void OpenDropDownList()
        {
            // The menu is built anew on each click, so its entries and check mark match the
            // current Items and selection.
            var contextMenu = new ContextMenu();
            ResourceDictionary resource = new ResourceDictionary();
            // Loads the library's theme dictionary, from which the MenuItemStyle and
            // ContextMenuStyle resources are taken.
            resource.Source = new Uri("ServiceDesktop.Infrastructure.WPFControls;component/Themes/Generic.xaml",
                                      UriKind.Relative);


            // 添加菜单Item
            foreach (STabItem item in Items)
            {
                var menuItem = new MenuItem();

                // The menu entry shows the same Header value as its tab.
                menuItem.Header = item.Header;

                //选中项做一个标记
                if (item.IsSelected)
                {
                    // Pack URI for an image resource inside this library's assembly, shown as a 16
                    // by 16 icon on the selected tab's entry.
                    string path = "pack://application:,,,/ServiceDesktop.Infrastructure.WPFControls;component/Images/Checked.png";
                    var image = new BitmapImage(new Uri(path, UriKind.RelativeOrAbsolute));
                    var menuItemImage = new Image {Width = 16, Height = 16, Source = image};
                    menuItem.Icon = menuItemImage;
                }

                menuItem.Style = resource["MenuItemStyle"] as Style;

                menuItem.Click += menuItem_Click;

                // 向菜单添加项 
                contextMenu.Items.Add(menuItem);
            }

            // Setting IsOpen shows the menu directly below the drop-down button without any
            // right-click.
            contextMenu.PlacementTarget = BtnShowDropDownList;
            contextMenu.Placement = PlacementMode.Bottom;

            contextMenu.Style = resource["ContextMenuStyle"] as Style;

            contextMenu.IsOpen = true;
        }

        private void menuItem_Click(object sender, RoutedEventArgs e)
        {
            // Menu entries are added in the same order as Items, so an entry's position in the
            // menu equals its tab's index; the third entry gives SelectedIndex 2.
            MenuItem menuItem = (MenuItem) sender;
            ItemsControl parentControl = menuItem.Parent as ItemsControl;

            // 设置选择
            SelectedIndex = parentControl.Items.IndexOf(menuItem);
        }

        protected override void OnSelectionChanged(SelectionChangedEventArgs args)
        {
            base.OnSelectionChanged(args);

            // The property has been programitically changed to avoid layout cycles
            if (_ignoreSelectionChanged)
            {
                _ignoreSelectionChanged = false;
            }
            else
            {
                // Setting the flag first means a selection change raised while scrolling only
                // clears the flag and does not scroll again.
                _ignoreSelectionChanged = true;

                // Scroll the associated header into view
                ScrollToTabItem(SelectedItem as STabItem);

                _ignoreSelectionChanged = false;
            }
        }


        /// <summary>
        /// 将项增加到控件时进行检查
        /// </summary>
        protected override void OnItemsChanged(NotifyCollectionChangedEventArgs e)
        {
            // Only additions are checked; removals, moves, replacements and resets go straight to
            // the base class.
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:

                    foreach (object item in e.NewItems)
                    {
                        // One invalid item in a batch throws before the base class handles any
                        // item of that batch.
                        if (item as STabItem == null)
                        {
                            throw new ArgumentException(ItemTypeExceptionString);
                        }
                    }

                    break;
                default:
                    break;
            }

            base.OnItemsChanged(e);
        }

        internal void OnItemClosing(TabItemClosingEventArgs e)
        {
            // Arguments that are already cancelled are not passed on, so handlers are skipped.
            if (!e.Cancel)
            {
                // Copying the delegate to a local keeps an unsubscription between the null check
                // and the call from causing a null invocation.
                EventHandler<TabItemClosingEventArgs> handler = ItemClosing;

                if (handler != null)
                {
                    handler(this, e);
                }
            }
        }

        internal void OnItemClosed(TabItemClosedEventArgs e)
        {
            EventHandler<TabItemClosedEventArgs> handler = ItemClosed;

            if (handler != null)
            {
                handler(this, e);
            }
        }
    }
}
