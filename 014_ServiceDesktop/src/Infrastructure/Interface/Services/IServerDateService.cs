namespace ServiceDesktop.Infrastructure.Interface.Services
{
    /// <summary>
    /// 获取服务器时间的服务
    /// </summary>
    public interface IServerDateService
    {
        /// <summary>
        /// 获取服务器端的当前时间
        /// </summary>
        /// <returns>服务器端的当前时间</returns>
        string GetServerDate();
    }
}
