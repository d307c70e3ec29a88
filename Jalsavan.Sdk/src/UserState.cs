namespace Jalsavan.Sdk
{
    /// <summary>
    /// 用户当前状态
    /// </summary>
    public enum UserState
    {
        /// <summary>
        /// 未登录
        /// </summary>
        NotLoggedIn,
        /// <summary>
        /// 登录中
        /// </summary>
        LoggingIn,
        /// <summary>
        /// 在线
        /// </summary>
        Online,
        /// <summary>
        /// 离线状态
        /// </summary>
        Offline
    }
}
