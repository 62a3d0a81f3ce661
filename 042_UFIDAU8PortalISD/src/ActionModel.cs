using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Portal.Tests")]

namespace UFIDA.U8.Portal.ISD
{
    /// <summary>
    /// 门户中的一个简道云快捷操作：AppID 是它在简道云中打开的应用（插件）的键。
    /// </summary>
    internal abstract class ActionModel
    {
        public abstract string AppID { get; }

        public abstract string Title { get; }

        public abstract System.Drawing.Image Icon { get; }
    }
}
