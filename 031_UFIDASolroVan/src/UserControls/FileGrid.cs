using System.Windows.Forms;

namespace UFIDA.SolroVan.UserControls
{
    /// <summary>
    /// UI控件组件
    /// </summary>
    public class FileGrid : UFIDA.SolroVan.UserControls.CheckedGrid<FileData>
    {
        /// <summary>
        /// 初始化一个新实例
        /// </summary>
        public FileGrid()
        {
        }
    }
}
