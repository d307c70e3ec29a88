using System;


using DataAdaptor;

namespace CSharpAdaptor
{
    public delegate int funcHandleCB(String sDestName, String sSrcName, String FuncName, CSharpUIData pParam);
    
    public delegate void setfuncCB(String sDestName, String sSrcName, funcHandleCB pCb);
    /// <summary>
    /// C++与C#通讯的回调函数集接口
    /// </summary>
    public class AdapterInfo
    {
        public funcHandleCB pEvent;
        public funcHandleCB pMethodSync;
        public funcHandleCB pMethodAsync;
        public funcHandleCB pMethodResp;
        /// <summary>
        /// Initializes a new instance of the <see cref="AdapterInfo"/> class.
        /// </summary>
        /// <param name="pfnEvent">The pfn event.</param>
        /// <param name="pfnSync">The pfn synchronize.</param>
        /// <param name="pfnAsync">The pfn asynchronize.</param>
        /// <param name="pfnResp">The pfn resp.</param>
        public AdapterInfo(funcHandleCB pfnEvent, funcHandleCB pfnSync, funcHandleCB pfnAsync, funcHandleCB pfnResp)
        {
            pEvent = pfnEvent;
            pMethodSync = pfnSync;
            pMethodAsync = pfnAsync;
            pMethodResp = pfnResp;
        }
    }
    /// <summary>
    /// <seealso cref="AdapterInfo"/>所用参数
    /// </summary>
    public class CreateInfo
    {
        /// <summary>
        /// 组件名
        /// </summary>
        public string sComName;
        /// <summary>
        /// 组件实例名
        /// </summary>
        public string sInstanceName;
        /// <summary>
        /// 组件创建所传的初始化信息
        /// </summary>
        public string sInfo;
        /// <summary>
        /// 组件创建所传的初始化UI数据
        /// </summary>
        public CSharpUIData uiData;
        /// <summary>
        /// The p set function cb
        /// </summary>
        public setfuncCB pSetFuncCB;
        /// <summary>
        /// 动态库名
        /// </summary>
        public string sModuleName;
        /// <summary>
        /// 是否同步创建组件
        /// </summary>
        public bool bSyncCreate;
    }
}
