/*
 * One contract: implementers load their localized resources from a ComponentResourceManager.
 */
namespace UFIDA.U8.ECE.UTU.Client.UI.Controls
{
    using System.ComponentModel;

    /// <summary>
    /// 国际化信息接口
    /// </summary>
    public interface IUTUResource
    {
        void ApplyResource(ComponentResourceManager rm);
    }

}
