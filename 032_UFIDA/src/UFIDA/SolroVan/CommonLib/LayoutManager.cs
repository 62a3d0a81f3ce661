/*
 * Keeps controls positioned when their container is resized. It shifts chosen edges of each
 * registered control by the amount the container grew or shrank since the last adjustment. A
 * LayoutManager is bound to one container through init, which records the container's size.
 * Callers fill Items with LayoutManagerItem objects, and alignItems, called after each size
 * change, works out the width and height deltas and passes them to align for every item. Each
 * LayoutManagerItem names a control and four flags saying which of its left, top, right and bottom
 * edges follow the container's change.
 */
using System.Collections;
using System.Windows.Forms;

namespace UFIDA.SolroVan.CommonLib
{
    /// <summary>   
    /// 管理所有的LayoutManagerItem对象实现窗体大小变化时自动调整控件大小布局   
    /// </summary>   
    public class LayoutManager
    {
        /// <summary>   
        /// 存储LayoutManagerItem的编集合   
        /// </summary>   
        private ArrayList m_items = new ArrayList();
        /// <summary>   
        /// 控件的容器   
        /// </summary>   
        private Control m_container = null;
        /// <summary>   
        /// 容器原始宽度   
        /// </summary>   
        private int m_nWidth = 0;
        /// <summary>   
        /// 容器原始高度   
        /// </summary>   
        private int m_nHeight = 0;

        /// <summary>
        /// Callers add LayoutManagerItem objects here; alignItems casts each element to that type
        /// in its loop, so any other object in the list makes the cast fail there.
        /// </summary>
        public ArrayList Items
        {
            get
            {
                return m_items;
            }
        }

        /// <summary>   
        /// 初始化容器的大小   
        /// </summary>   
        /// <param name="container">容器控件</param>   
        public void init(Control container)
        {
            //把容器的引用放到私有变量m_container中   
            m_container = container;
            //保存容器原始大小   
            m_nWidth = container.Width;
            // alignItems reads m_container and the saved size, so init has to run before the first
            // call; the saved size is the baseline the first delta is measured against.
            m_nHeight = container.Height;
        }

        /// <summary>   
        /// 当容器大小发生变化的时候调用这个方法自动调整所有控件大小   
        /// </summary>   
        public void alignItems()
        {
            // Only a Form gets the minimized check; any other container is adjusted whatever its
            // state.
            if (m_container is Form)
            {
                Form form = m_container as Form;
                //如果窗口最小化就放弃调整   
                if (form.WindowState == FormWindowState.Minimized)
                {
                    // Returning here leaves m_nWidth and m_nHeight untouched, so the change seen
                    // on restore is measured from the last size before minimizing rather than from
                    // the minimized size.
                    return;
                }
            }
            //计算容器宽高变化量   
            int nDeltaW, nDeltaH;
            // Example: a form recorded at 800 wide and now 900 wide gives nDeltaW = 100, and the
            // saved width becomes 900; shrinking back to 800 on the next call gives -100.
            nDeltaW = m_container.Width - m_nWidth;
            nDeltaH = m_container.Height - m_nHeight;
            //更新尺寸，如果不更新当窗口最大化后还原可能会乱掉   
            m_nWidth = m_container.Width;
            m_nHeight = m_container.Height;
            //遍历管理的所有控件并调整大小   
            foreach (LayoutManagerItem lim in m_items)
            {
                align(lim, nDeltaW, nDeltaH);
            }
        }
        /// <summary>   
        /// 根据变化量调整控件大小   
        /// </summary>   
        /// <param name="lim">控件项</param>   
        /// <param name="nDeltaW">容器宽度实际变化量</param>   
        /// <param name="nDeltaH">容器高度实际变化量</param>   
        private void align(LayoutManagerItem lim, int nDeltaW, int nDeltaH)
        {
            //初始化控件原始坐标和大小   
            int left = lim.Ctrl.Left;
            int top = lim.Ctrl.Top;
            // align works on edges rather than on size: with left 10, width 100, a delta of 50 and
            // only AdjustRight set, right goes from 110 to 160 and the width becomes 150, so the
            // control stretches; with AdjustLeft and AdjustRight both set, left becomes 60 and the
            // width stays 100, so the control moves.
            int right = left + lim.Ctrl.Width;
            int bottom = top + lim.Ctrl.Height;
            //根据设置调整左边和上面坐标   
            if (lim.AdjustLeft)
                left += nDeltaW;
            if (lim.AdjustTop)
                top += nDeltaH;
            //根据设置调整右边和下面的坐标   
            if (lim.AdjustRight)
                right += nDeltaW;
            if (lim.AdjustBottom)
                bottom += nDeltaH;
            //应用调整值   
            lim.Ctrl.Left = left;
            lim.Ctrl.Top = top;
            // Width and height are rebuilt from the adjusted edges, so an edge whose flag is off
            // stays where it was.
            lim.Ctrl.Width = right - left;
            lim.Ctrl.Height = bottom - top;
        }
    }
    /// <summary>   
    /// 用来表示窗体上的一个需要在窗体大小变化的时候自动调整位置和大小的控件   
    /// </summary>   
    public class LayoutManagerItem
    {
        /// <summary>   
        /// 控件实例   
        /// </summary>   
        private Control m_ctrl = null;
        /// <summary>   
        /// 是否自动调整自己的左边坐标   
        /// </summary>   
        private bool m_bAdjustLeft = false;
        /// <summary>   
        /// 是否自动调整自己的上边坐标   
        /// </summary>   
        private bool m_bAdjustTop = false;
        /// <summary>   
        /// 是否自动调整自己的右边坐标   
        /// </summary>   
        private bool m_bAdjustRight = false;
        /// <summary>   
        /// 是否自动调整自己的下边坐标   
        /// </summary>   
        private bool m_bAdjustBottom = false;
        /// <summary>   
        /// 构造方法   
        /// </summary>   
        /// <param name="ctrl">需要管理的控件</param>   
        /// <param name="bAdjustLeft">是否自动调整自己的左边坐标</param>   
        /// <param name="bAdjustTop">是否自动调整自己的上边坐标</param>   
        /// <param name="bAdjustRight">是否自动调整自己的右边坐标</param>   
        /// <param name="bAdjustBottom">是否自动调整自己的下边坐标</param>   
        public LayoutManagerItem(Control ctrl, bool bAdjustLeft, bool bAdjustTop, bool bAdjustRight, bool bAdjustBottom)
        {
            // The flags are set only here and have no setters, so an item's behaviour is fixed
            // once it is built; with all four false, align leaves its control exactly as it is.
            m_ctrl = ctrl;
            m_bAdjustLeft = bAdjustLeft;
            m_bAdjustTop = bAdjustTop;
            m_bAdjustRight = bAdjustRight;
            m_bAdjustBottom = bAdjustBottom;
        }

        public Control Ctrl
        {
            get
            {
                return m_ctrl;
            }
        }

        public bool AdjustLeft
        {
            get
            {
                return m_bAdjustLeft;
            }
        }

        public bool AdjustTop
        {
            get
            {
                return m_bAdjustTop;
            }
        }

        public bool AdjustRight
        {
            get
            {
                return m_bAdjustRight;
            }
        }

        public bool AdjustBottom
        {
            get
            {
                return m_bAdjustBottom;
            }
        }
    }
}
