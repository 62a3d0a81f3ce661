using ServiceDesktop.Infrastructure.Interface.Services;

namespace ServiceDesktop.Infrastructure.Library.Services
{
    public class ReservedWebServerService:IReservedWebServerService
    {
        /// <summary>
        /// Static, so every instance of this service shares one strategy.
        /// </summary>
        static IReservedWebServerStategy _stategy;
        /// <summary>
        /// 服务器的策略
        /// </summary>
        public IReservedWebServerStategy Stategy
        {
            get
            {
                // Defaults to the Apache strategy on first read.
                if (_stategy == null)
                    _stategy = new ApacheStategy();
                return _stategy;
            }
            set
            {
                // A value is stored only once a strategy already exists, so a set before the first
                // get is ignored.
                if (_stategy != null)
                    _stategy = value;
            }
        }
    }

    /// <summary>
    /// IIS保留Web服务器的策略
    /// </summary>
    public class IISStategy : IReservedWebServerStategy
    {
        /// <summary>
        /// 下一个策略
        /// </summary>
        public IReservedWebServerStategy Next
        {
            // Returns a new Apache strategy on every read.
            get { return new ApacheStategy(); }
        }
        /// <summary>
        /// 获取最终的接口地址
        /// </summary>
        /// <param name="originalAddress"></param>
        /// <returns></returns>
        public string GetFinalAddress(string originalAddress)
        {
            return originalAddress;//此策略为第一个
        }
    }
}
