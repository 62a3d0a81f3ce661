/*
 * Lays out tab headers in one horizontal row that scrolls by whole tabs, with _firstDisplayIndex
 * naming the first visible child. Children before that index are arranged at zero size, and the
 * rest are placed left to right. MeasureOverride sums widths from that index on, stores the result
 * in ContentSize and updates CanScrollBackward and CanScrollForward, whose setters raise their
 * events only when the value changes. The mouse wheel, the FirstDisplayIndex setter and
 * ScrollToIndex all move the index, which is clamped into the child range before use. Header
 * widths come from GetDesiredSizeWithoutMargin, which strips margins and one overlap unit that
 * ArrangeOverride adds back.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace ServiceDesktop.Infrastructure.WPFControls
{
    public class STabPanel : Panel
    {
        /// <summary>
        /// Taken off each width in GetDesiredSizeWithoutMargin and added back in ArrangeOverride,
        /// so every arranged header reaches 1 unit over its right neighbour.
        /// </summary>
        private const double OVERLAP_WIDTH = 1;
        /// <summary>
        /// Set while ScrollToIndex changes IsSelected, so any call back into ScrollToIndex during
        /// that change returns at once.
        /// </summary>
        private bool _ignoreHandler;
        private Size _contentSize;
        private int _firstDisplayIndex;

        private bool _canScrollBackward;
        private bool _canScrollForward;

        internal Size ContentSize
        {
            get { return _contentSize; }
        }

        internal int FirstDisplayIndex
        {
            get { return _firstDisplayIndex; }
            // Clamps the value and requests a new measure; with 5 children, 7 becomes 4 and -2
            // becomes 0.
            set
            {
                _firstDisplayIndex = value;

                AdjustFirstDisplayIndex();
                this.InvalidateMeasure();
            }
        }

        internal bool CanScrollBackward
        {
            get { return _canScrollBackward; }
            private set
            {
                if (_canScrollBackward != value)
                {
                    _canScrollBackward = value;
                    if (CanScrollBackwardChanged != null)
                    {
                        CanScrollBackwardChanged(this, null);
                    }
                }
            }
        }

        internal bool CanScrollForward
        {
            get { return _canScrollForward; }
            private set
            {
                if (_canScrollForward != value)
                {
                    _canScrollForward = value;
                    if (CanScrollForwardChanged != null)
                    {
                        CanScrollForwardChanged(this, null);
                    }
                }
            }
        }

        internal event EventHandler CanScrollBackwardChanged;
        internal event EventHandler CanScrollForwardChanged;

        public STabPanel()
        {
            // Both start true, so the first measure that finds scrolling impossible raises the
            // change events.
            _canScrollBackward = true;
            _canScrollForward = true;

            MouseWheel += (sender, e) =>
            {

                // One wheel notch has a Delta of 120, so a notch down (-120) gives +1 and scrolls
                // forward one tab; integer division turns any delta under 120 into no move.
                int Counts = -(e.Delta / 120); //意味着滚动一个单位，这便达到了横向拖动的目的  
                FirstDisplayIndex += Counts;
            };
        }

        #region overrides

        protected override Size MeasureOverride(Size availableSize)
        {
            // Clamped again here because children may have been removed since the index was last
            // set.
            AdjustFirstDisplayIndex();

            double maxHeight = 0;
            double totalWidth = 0;
            double childrenCount = 0;

            foreach (UIElement element in Children)
            {
                // Collapsed children are still measured but then skipped, so they add no height or
                // width and are not counted in childrenCount.
                element.Measure(availableSize);

                if (element.Visibility == Visibility.Collapsed)
                {
                    continue;
                }

                Size size = GetDesiredSizeWithoutMargin(element);

                if (maxHeight < size.Height)
                {
                    maxHeight = size.Height;
                }

                // childrenCount counts only visible children; for visible widths 50, 60 and 70
                // with first index 1, totalWidth is 130, while height takes the tallest of all
                // three.
                if (childrenCount >= _firstDisplayIndex)
                {
                    totalWidth += size.Width;
                }

                childrenCount++;
            }

            _contentSize.Height = maxHeight;
            _contentSize.Width = totalWidth;

            CanScrollBackward = FirstDisplayIndex > 0 ? true : false;
            // Forward scrolling needs a later child and content wider than the space offered; for
            // example, with 3 children, index 1, width 130 and 100 available, it is true.
            CanScrollForward = ((_firstDisplayIndex < Children.Count - 1) && (_contentSize.Width > availableSize.Width));

            return _contentSize;
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            double pos = 0;

            // One entry per child, zero for collapsed ones, so index lines up with Children.
            double[] sizes = GetHeadersSize();
            int index = 0;

            foreach (UIElement element in Children)
            {
                Size size = new Size(sizes[index], _contentSize.Height);

                //Set zindex
                var item = element as STabItem;
                if (item != null)
                {
                    // ZIndex 3 draws the selected header on top of the neighbours it overlaps.
                    if (item.IsSelected)
                    {
                        item.SetValue(ZIndexProperty, 3);
                    }
                    else
                    {
                        item.SetValue(ZIndexProperty, 0);
                    }
                }

                if (index >= _firstDisplayIndex)
                {
                    // For widths 50 and 60 starting at index 0, the first header is arranged at
                    // x=0 with width 51 and the second at x=50 with width 61.
                    double deplacement = size.Width + OVERLAP_WIDTH;
                    element.Arrange(new Rect(pos, 0, deplacement, size.Height));

                    pos += size.Width;
                }
                else
                {
                    // Headers scrolled out to the left get an empty rect, so they take no space
                    // and do not draw.
                    element.Arrange(new Rect(0, 0, 0, 0));
                }

                index++;
            }

            return finalSize;
        }

        #endregion overrides

        #region internals

        /// <summary>
        /// Matches by reference and does nothing if item is not one of the children.
        /// </summary>
        internal void ScrollToTabItem(STabItem item)
        {
            if (item == null) return;

            for (int i = 0; i < Children.Count; i++)
            {
                STabItem current = Children[i] as STabItem;
                if (current == item)
                {
                    var pos = i;
                    ScrollToIndex(pos);
                    return;
                }
            }
        }

        internal void ScrollToIndex(int itemIndex)
        {
            if (_ignoreHandler) return;

            var index = Math.Min(itemIndex, Children.Count - 1);
            index = Math.Max(0, index);

            STabItem item = Children[index] as STabItem;

            //Scolling to a non selected item, select it
            if (item != null && !item.IsSelected)
            {
                // Selecting the target first makes the scrolled-to header the selected one,
                // guarded by _ignoreHandler.
                _ignoreHandler = true;
                item.IsSelected = true;
                _ignoreHandler = false;
            }

            InvalidateMeasure();

            // A target left of the view simply becomes the first displayed tab.
            if (index < FirstDisplayIndex)
            {
                FirstDisplayIndex = index;
                return;
            }

            // Sums header widths from the first shown tab to the target, and if they exceed
            // DesiredSize.Width, walks back from the target until the sum overflows and starts one
            // tab later. With widths of 40, a width of 100, first 0 and target 4, the sum is 200;
            // going back gives 40, 80, then 120 at i=2, so the first index becomes 3 and tabs 3
            // and 4 show.
            if (index > FirstDisplayIndex)
            {
                var headersSizes = GetHeadersSize();

                double firstToLastIndex = 0;
                for (int i = FirstDisplayIndex; i <= index; i++)
                {
                    var size = headersSizes[i];
                    firstToLastIndex += size;
                }

                if (firstToLastIndex > DesiredSize.Width)
                {
                    double tmp = 0;
                    for (int i = index; i >= FirstDisplayIndex; i--)
                    {
                        var size = headersSizes[i];
                        tmp += size;

                        if (tmp > DesiredSize.Width)
                        {
                            int firstTabIndex = i + 1;
                            FirstDisplayIndex = firstTabIndex;

                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// For a selected STabItem, adds the absolute horizontal margin of the first child of its
        /// Root panel, then subtracts the element's own margins and the overlap unit, clamping at
        /// 0. For example, an unselected header 80 wide with margins of 2 and 2 gives 76 - 1 = 75.
        /// </summary>
        internal static Size GetDesiredSizeWithoutMargin(UIElement element)
        {
            var visualWith = 0.0;

            var tabItem = element as STabItem;
            if (tabItem != null && tabItem.IsSelected)
            {
                Panel panel = tabItem.GetTemplate(tabItem.IsSelected);

                if (panel != null && panel.Children.Count > 0 && panel.Children[0] is FrameworkElement)
                {
                    var rightPanelFrameworkElement = panel.Children[0] as FrameworkElement;
                    visualWith += Math.Abs(rightPanelFrameworkElement.Margin.Left + rightPanelFrameworkElement.Margin.Right);
                }
            }

            var margin = (Thickness)(element.GetValue(MarginProperty));

            Size size = new Size();
            size.Height = Math.Max(0, element.DesiredSize.Height - margin.Top - margin.Bottom);
            size.Width = Math.Max(0, element.DesiredSize.Width - margin.Left - margin.Right + visualWith);

            size.Width = Math.Max(0, size.Width - OVERLAP_WIDTH);

            return size;
        }

        internal double[] GetHeadersSize()
        {
            double[] res = new double[Children.Count];

            int i = 0;
            foreach (UIElement element in Children)
            {
                Size size = GetDesiredSizeWithoutMargin(element);

                res[i] = (element.Visibility == Visibility.Collapsed) ? 0 : size.Width;
                i++;
            }
            return res;
        }

        #endregion internals

        #region private methods

        /// <summary>
        /// Keeps the index within [0, Count-1]; with no children, Min gives -1 and Max raises it to
        /// 0.
        /// </summary>
        private void AdjustFirstDisplayIndex()
        {
            int index = Math.Min(_firstDisplayIndex, Children.Count - 1);
            index = Math.Max(0, index);

            _firstDisplayIndex = index;
        }

        #endregion private methods
    }
}
