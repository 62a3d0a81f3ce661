namespace ServiceDesktop.Infrastructure.Interface.Services
{
    /// <summary>
    /// 外网服务器服务
    /// </summary>
    /// <remarks>
    /// 该服务用于将外网服务器地址转换为内网地址。当不能访问外网服务器的网址时，
    /// 将自动启用内网服务器继续访问。当前实现的转换由以下几步：
    /// 1.判断传入的地址中'服务器名'是否可以访问，访问超时10秒以上，认定为不可访问。
    /// 2.根据'服务器名'去取'相应ip地址'，然后与'服务器保留地址列表'匹配，从列表中选出一个'地址'，
    /// 返回正确的地址
    /// </remarks>
    public interface IReservedWebServerService
    {
        /// <summary>
        /// 当前使用的策略
        /// </summary>
        IReservedWebServerStategy Stategy { get; set; }
    }

    #region 策略接口
    /// <summary>
    /// Strategies form a chain of responsibility; Next points to the strategy to try after this
    /// one.
    /// </summary>
    public interface IReservedWebServerStategy
    {
        /// <summary>
        /// 责任链的下一个合适的策略
        /// </summary>
        IReservedWebServerStategy Next { get; }
        /// <summary>
        /// 讲原地址换为可用的地址
        /// </summary>
        /// <param name="originalAddress">服务器返回的，或客户端给定的可用地址</param>
        /// <returns>当前策略下最为合适的地址</returns>
        string GetFinalAddress(string originalAddress);
    }
    #endregion
}
