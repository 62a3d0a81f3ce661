namespace ServiceDesktop.AccountManagement.Interface
{
    /// <summary>
    /// Sign-in state of the desktop's user, as IUserSelectService reports it.
    /// </summary>
    public enum UserState
    {
        /// <summary>
        /// 未登录
        /// </summary>
        Offline,
        /// <summary>
        /// 正在登录
        /// </summary>
        Logining,
        /// <summary>
        /// 在线
        /// </summary>
        Online,
        /// <summary>
        /// 已登录，但与服务器的会话已断开
        /// </summary>
        Disconnected
    }
}
