/*
 * Subclass of StyleRendererFlat that adds no members of its own and only exposes a parameterless
 * constructor.
 */
namespace UFIDA.U8.Portal.Controls.StyleToolStrips
{
    /// <summary>
    /// 设置ToolStrip的渲染样式
    /// </summary>
    public class InnerRendererFlat : StyleRendererFlat
    {
        public InnerRendererFlat()
        {
        }
    }
}
