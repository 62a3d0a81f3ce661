using System.Drawing;

namespace ServiceDesktop.Infrastructure.Interface.Services
{
	/// <summary>
	/// 插件的信息
	/// </summary>
	public interface IPluginInfo
    {
        /// <summary>
		/// 主题的键，必须唯一
		/// </summary>
		string Key { get; }
        /// <summary>
		/// 主题的名称
		/// </summary>
		string Name { get; }
        /// <summary>
		/// 主题文件（可以为物理文件或WebService地址）
		/// </summary>
		string ModuleFile { get; }
        /// <summary>
        /// 类别
        /// </summary>
        string Category { get; }
        /// <summary>
		/// 表示主题的图标
		/// </summary>
		Image Icon { get; }
        /// <summary>
		/// 次序
		/// </summary>
		int Order { get; }
        /// <summary>
        /// 更新管理中心使用的公共库
        /// </summary>
        bool IsRefreshAdmin { get; }
         /// <summary>
        /// 是否调用插件前寻求登录
        /// </summary>
        bool IsNeedLogin { get; }
         /// <summary>
        /// 是否需要检测连接
        /// </summary>
        bool IsNeedDog { get; }
    }
}
