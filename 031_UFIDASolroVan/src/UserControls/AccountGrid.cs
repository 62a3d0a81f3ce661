/*
 * Specializes the generic checked grid for AccountData rows and adds nothing beyond an empty
 * constructor.
 */
using System.Windows.Forms;

namespace UFIDA.SolroVan.UserControls
{
    /// <summary>
    /// UI控件组件
    /// </summary>
    public class AccountGrid : UFIDA.SolroVan.UserControls.CheckedGrid<AccountData>
    {
        public AccountGrid()
        {
        }
    }
}
