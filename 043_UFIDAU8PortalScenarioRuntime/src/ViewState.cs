using System.Collections;
using System.Text;
using UFIDA.U8.Portal.Framework.MainFrames;

namespace UFIDA.U8.Portal.Scenario.Runtime
{
    /// <summary>
    /// 视图状态：场景中各视图的可见性，形如 &lt;Views&gt;&lt;View id = "..." visible = "1"/&gt;&lt;/Views&gt;
    /// </summary>
    public class ViewState
    {
        /// <summary>
        /// One View element per item, in the list's order; an empty list gives just the start and
        /// end markers. Every item must be a ViewPart, or the foreach cast throws
        /// InvalidCastException.
        /// </summary>
        public static string GetViewState(IList views)
        {
            StringBuilder sb = new StringBuilder(ViewStateConstants.VIEWS_START);
            foreach (ViewPart viewPart in views)
            {
                sb.Append(ViewStateConstants.VIEW_START).Append(ViewStateConstants.WHITESPACE)
                  .Append(ViewStateConstants.VIEW_ID).Append(ViewStateConstants.EQUATION)
                  .Append(ViewStateConstants.DOUBLE_QUOTATION_MARK).Append(viewPart.Id).Append(ViewStateConstants.DOUBLE_QUOTATION_MARK)
                  .Append(ViewStateConstants.WHITESPACE)
                  .Append(ViewStateConstants.VIEW_VISIBLE).Append(ViewStateConstants.EQUATION)
                  .Append(ViewStateConstants.DOUBLE_QUOTATION_MARK).Append(viewPart.Visible).Append(ViewStateConstants.DOUBLE_QUOTATION_MARK)
                  .Append(ViewStateConstants.VIEW_END);
            }
            return sb.Append(ViewStateConstants.VIEWS_END).ToString();
        }
    }
}
