namespace CSharpAdaptor
{
    /// <summary>
    /// 实例对应的Communication回调函数集
    /// </summary>
    public class InstanceCallBack
    {
        /// <summary>
        /// The event call back
        /// </summary>
        public funcHandleCB EventCallBack;
        /// <summary>
        /// The method synchronize call back
        /// </summary>
        public funcHandleCB MethodSyncCallBack;
        /// <summary>
        /// The method asynchronize call back
        /// </summary>
        public funcHandleCB MethodAsyncCallBack;
        /// <summary>
        /// The method resp call back
        /// </summary>
        public funcHandleCB MethodRespCallBack;
    }
    /// <summary>
    /// CallBack传参
    /// </summary>
    public class CallMethodParam
    {
        private readonly funcHandleCB cb;
        private readonly string m_strDestName;
        private readonly string m_strSrcName;
        private readonly string m_strType;
        private readonly string m_strFuncName;
        private readonly DataAdaptor.CSharpUIData m_uiData;
        /// <summary>
        /// Prevents a default instance of the <see cref="CallMethodParam"/> class from being created.
        /// </summary>
        /// <param name="obj">The object.</param>
        private CallMethodParam(CallMethodParam obj)
        {
            cb = obj.cb;
            m_strDestName = obj.m_strDestName;
            m_strSrcName = obj.m_strSrcName;
            m_strType = obj.m_strType;
            m_strFuncName = obj.m_strFuncName;
            m_uiData = obj.m_uiData;
        }
    }
}
