/*
 * SmartPartInfo for a tab-style smart part. It adds two options that both default to true: whether
 * the tab shows a close button, and whether showing the view activates its tab. The constructors
 * pass title and description to the base, and the one-argument form passes a null description.
 */
using Microsoft.Practices.CompositeUI.SmartParts;

namespace ServiceDesktop.Infrastructure.Interface
{
    /// <summary>
    /// STabSmartPart用的智能视图信息
    /// </summary>
    public class STabSmartPartInfo : SmartPartInfo
    {
        private bool showCloseButton = true;
        /// <summary>
        /// 是否显示关闭按钮
        /// </summary>
        public bool ShowCloseButton
        {
            get { return showCloseButton; }
            set { showCloseButton = value; }
        }

        private bool activateTab = true;

        /// <summary>
        /// 智能视图打开时是否自动打开对应的标签(如果已经有视图打开了就切换到对应标签)
        /// </summary>
        public bool ActivateTab
        {
            get { return activateTab; }
            set { activateTab = value; }
        }

        #region 构造函数
        public STabSmartPartInfo()
            : base()
        {
        }
        public STabSmartPartInfo(string title)
            : base(title, null)
        {
        }
        public STabSmartPartInfo(string title, string description)
            : base(title, description)
        {
        }
        #endregion
    }

}
