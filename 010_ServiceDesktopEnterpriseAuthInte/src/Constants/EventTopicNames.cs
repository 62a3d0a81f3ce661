namespace ServiceDesktop.EnterpriseAuth.Interface.Constants
{
    /// <summary>
    /// 界面块事件名称
    /// </summary>
    public class EventTopicNames
    {
        /// <summary>
        /// 获取授权加密狗数据事件，对应EnterpriseAuthService的GotProductData事件
        /// </summary>
        public const string GotProductData = "GotProductData";

        /// <summary>
        /// 连接软件供应商服务器事件，对应EnterpriseAuthService的GotServiceProviderInfo事件
        /// </summary>
        public const string GotServiceProviderInfo = "GotServiceProviderInfo";
    }
}
