/*
 * Bridges components and a native message layer in both directions. Outgoing calls from a
 * component enter CallEvent, CallMethodSync, CallMethodAsync or CallMethodResp and funnel into
 * CallFrame, which runs the subclass's TranslateMessage and then hands the raw UI data pointer to
 * the native Call export. Incoming calls arrive at HandleCallback, which wraps the pointer,
 * translates it on the adaptor returned by GetAdapterInstance and routes it through
 * DispatchMessage to the callback set stored for the destination instance. Two maps hold the
 * shared state: component name to module file, filled by Init from a Lua-driven config, and
 * instance name to callback set. SetComConfigPath must run before Init, and an instance must be
 * entered before its callbacks can be stored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
namespace CSharpAdaptor
{
    using DataAdaptor;

    public abstract class AdaptorBase
    {
        /// <summary>
        /// Path handed to the Lua config call; it stays null until SetComConfigPath is called, so
        /// that call has to come before Init.
        /// </summary>
        private string m_sConfigPath;
        /// <summary>
        /// Component name to module file name, written only by LoadComConfig and read by
        /// GetModuleInfo; a later config key with the same name overwrites the earlier value.
        /// </summary>
        private readonly Dictionary<string, string> m_mapModuleInfo;
		/// <summary>
		/// Instance name to its callback set. InstanceCallBack is a class, so SetInstanceCallBack
		/// can fill the fields of a stored entry in place after it was added.
		/// </summary>
		private readonly Dictionary<string, InstanceCallBack> m_mapInstanceInfo;
        /// <summary>
        /// Calls the specified text from c.
        /// </summary>
        /// <param name="sDestName">Name of the s destination.</param>
        /// <param name="sSrcName">Name of the s source.</param>
        /// <param name="sType">Type of the s.</param>
        /// <param name="FuncName">Name of the function.</param>
        /// <param name="pParam">The p parameter.</param>
        /// <param name="bAsyn">if set to <c>true</c> [b asyn].</param>
        /// <returns></returns>
        [DllImport("Middle.dll", EntryPoint = "Call")]
        public static extern unsafe int Call(string sDestName, string sSrcName, string sType, string FuncName, void* pParam, bool bAsyn);

        /// <summary>
        /// Receives the native UI data as a raw pointer; the concrete adaptor reports success or
        /// failure with the negative codes from ComDefine.
        /// </summary>
        public abstract unsafe int Create(string sComName, string sInstanceName, string sInfo, void* pParam);
        /// <summary>
        /// 关闭组件
        /// </summary>
        /// <param name="sComName">组件名</param>
        /// <param name="sInstanceName">组件实例名</param>
        /// <param name="pParam">组件参数</param>
        /// <returns></returns>
        public abstract unsafe int Close(string sComName, string sInstanceName, void* pParam);
        #region 虚函数
        protected AdaptorBase()
        {
            m_mapModuleInfo = new Dictionary<string, string>();
			m_mapInstanceInfo = new Dictionary<string, InstanceCallBack>();
        }
        /// <summary>
        /// 初始化适配器
        /// </summary>
        /// <returns>错误码</returns>
        public int Init()
        {
            // Init reports 0 in every case; an empty or unparsable config only leaves the module
            // map empty, which later makes Adator.Create return -106.
            LoadComConfig();
            return 0;
        }
        /// <summary>
        /// 获取适配器的实例
        /// </summary>
        /// <returns>适配器的实例</returns>
        protected abstract AdaptorBase GetAdapterInstance();
        /// <summary>
        /// CSharp转换消息格式
        /// </summary>
        /// <param name="sDestName">目的地址</param>
        /// <param name="sSrcName">源头地址</param>
        /// <param name="sType">类型</param>
        /// <param name="sFuncName">函数名</param>
        /// <param name="pParam">参数</param>
        /// <param name="bAsyn">是否异步</param>
        /// <returns>错误码</returns>
        protected abstract int TranslateMessage(string sDestName, string sSrcName, string sType, string sFuncName, CSharpUIData pParam, Boolean bAsyn);
        /// <summary>
        /// 反注册
        /// </summary>
        /// <param name="sInstanceName">实例名</param>
        /// <param name="pParam">参数</param>
        /// <returns></returns>
        public virtual int UnRegister(string sInstanceName, CSharpUIData pParam)
        {
            // The entry is dropped before core is told, so any message routed to this instance
            // afterwards gets -107 from DispatchMessage.
            EraseInstanceInfo(sInstanceName);
            return CallMethodSync("core", sInstanceName, "unregister_com", pParam);
        }
        /// <summary>
        /// 消息派发
        /// </summary>
        /// <param name="sDestName">目的地址</param>
        /// <param name="sSrcName">源头地址</param>
        /// <param name="sType">类型</param>
        /// <param name="sFuncName">函数名</param>
        /// <param name="pParam">参数</param>
        /// <param name="bAsyn">是否异步</param>
        /// <returns>错误码</returns>
        protected virtual int DispatchMessage(string sDestName, string sSrcName, string sType, string sFuncName, CSharpUIData pParam, Boolean bAsyn)
        {
            // A placeholder is needed because GetInstanceInfo takes it by ref and leaves it
            // unchanged when the name is unknown.
            InstanceCallBack call = new InstanceCallBack();
            if (!GetInstanceInfo(sDestName, ref call))
            {
                // -107 is CORE_CALL_ERR_INSTANCE_NULL: no callback set is stored under the
                // destination name.
                return -107;
            }
            funcHandleCB pCB;
            if (sType == "method")
            {
                // Example: sType "method" with bAsyn true picks the instance's
                // MethodAsyncCallBack, with bAsyn false its MethodSyncCallBack; bAsyn plays no
                // part for events and results.
                pCB = bAsyn ? call.MethodAsyncCallBack : call.MethodSyncCallBack;
            }
            else if (sType == "event")
            {
                pCB = call.EventCallBack;
            }
            else if (sType == "result")
            {
                pCB = call.MethodRespCallBack;
            }
            else
            {
                // -101 is CORE_CALL_ERR_TYPE; the comparisons are exact and case-sensitive, so
                // "Method" ends up here.
                return -101;
            }
            if (null != pCB)
            {
                return pCB.Invoke(sDestName, sSrcName, sFuncName, pParam);
            }
            else
            {
                // -100 (CORE_CALL_ERR_UNKNOWN) covers an instance that exists but has no handler
                // of this kind yet, for example before its component's Init has run on the loading
                // thread.
                return -100;
            }
        }
        /// <summary>
        /// 发布事件
        /// </summary>
        /// <param name="sDestName">目的地址</param>
        /// <param name="sSrcName">源头地址</param>
        /// <param name="sFuncName">函数名</param>
        /// <param name="pParam">参数</param>
        /// <returns>错误码</returns>
        protected virtual int CallEvent(string sDestName, string sSrcName, string sFuncName, CSharpUIData pParam)
        {

            // Events are always forwarded with the asynchronous flag set.
            return CallFrame(sDestName, sSrcName, "event", sFuncName, pParam, true);
        }
        /// <summary>
        /// 同步方法
        /// </summary>
        /// <param name="sDestName">目的地址</param>
        /// <param name="sSrcName">源头地址</param>
        /// <param name="sFuncName">函数名</param>
        /// <param name="pParam">参数</param>
        /// <returns>错误码</returns>
        protected virtual int CallMethodSync(string sDestName, string sSrcName, string sFuncName, CSharpUIData pParam)
        {
            // When core is the source of close_com, the destination instance's entry is removed
            // before the call is forwarded, so later messages to it get -107.
            if (sFuncName == "close_com" && sSrcName == "core")
            {
                OnComponentClose(sDestName);
            }
            return CallFrame(sDestName, sSrcName, "method", sFuncName, pParam, false);
        }
        /// <summary>
        /// 异步方法
        /// </summary>
        /// <param name="sDestName">目的地址</param>
        /// <param name="sSrcName">源头地址</param>
        /// <param name="sFuncName">函数名</param>
        /// <param name="pParam">参数</param>
        /// <returns>错误码</returns>
        protected virtual int CallMethodAsync(string sDestName, string sSrcName, string sFuncName, CSharpUIData pParam)
        {

            return CallFrame(sDestName, sSrcName, "method", sFuncName, pParam, true);
        }
        /// <summary>
        /// 方法回调
        /// </summary>
        /// <param name="sDestName">目的地址</param>
        /// <param name="sSrcName">源头地址</param>
        /// <param name="sFuncName">函数名</param>
        /// <param name="pParam">参数</param>
        /// <returns>错误码</returns>
        protected virtual int CallMethodResp(string sDestName, string sSrcName, string sFuncName, CSharpUIData pParam)
        {

            // Responses, like events, always travel with bAsyn true.
            return CallFrame(sDestName, sSrcName, "result", sFuncName, pParam, true);
        }
        /// <summary>
        /// 检查查找组件实例信息
        /// </summary>
        /// <param name="strInstanceName">组件实例名</param>
        /// <returns>是否存在</returns>
        protected virtual Boolean IsInstanceExist(string strInstanceName)
        {
            return m_mapInstanceInfo.ContainsKey(strInstanceName);
        }
        #endregion
        /// <summary>
        /// 设置组件实例的信息
        /// </summary>
        /// <param name="strInstanceName">组件名实例名</param>
        /// <param name="saveInfo">组件实例的回调函数集</param>
        /// <returns></returns>
		protected bool SetInstanceInfo(string strInstanceName, ref InstanceCallBack saveInfo)
		{
			// First registration wins: a duplicate name returns false and the existing callback
			// set stays in place.
			if (IsInstanceExist(strInstanceName))
			{
				return false;
			}
			m_mapInstanceInfo[strInstanceName] = saveInfo;
			return true;
		}
        /// <summary>
        /// 获取已保存的组件实例信息
        /// </summary>
        /// <param name="strInstanceName">组件实例名</param>
        /// <param name="retInfo">组件实例的回调函数集</param>
        /// <returns></returns>
		protected bool GetInstanceInfo(string strInstanceName, ref InstanceCallBack retInfo)
		{
			if (!m_mapInstanceInfo.ContainsKey(strInstanceName))
			{
				return false;
			}
			retInfo = m_mapInstanceInfo[strInstanceName];
			return true;
		}
        /// <summary>
        /// 删除已保存的组件实例信息
        /// </summary>
        /// <param name="strInstanceName">组件实例名</param>
        /// <returns></returns>
		private bool EraseInstanceInfo(string strInstanceName)
		{
			if (m_mapInstanceInfo.ContainsKey(strInstanceName))
			{
				m_mapInstanceInfo.Remove(strInstanceName);
				return true;
			}
			return false;
		}
        /// <summary>
        /// 设置组件实例对应的回调函数
        /// </summary>
        /// <param name="sInstanceName">组件实例名</param>
        /// <param name="sFuncName">函数所属的类型</param>
        /// <param name="cb">函数</param>
        protected void SetInstanceCallBack(string sInstanceName, string sFuncName, funcHandleCB cb)
        {
            // Unknown instance names are ignored without any signal, so the entry must exist
            // first; Adator.Create adds it before the component is loaded.
            if (m_mapInstanceInfo.ContainsKey(sInstanceName))
            {
                InstanceCallBack callbacks = m_mapInstanceInfo[sInstanceName];
                // These are the SET_*_CB strings of ComDefine; any other name leaves the callback
                // set unchanged.
                if (sFuncName == "set_event_callback")
                {
                    callbacks.EventCallBack = cb;
                }
                else if (sFuncName == "set_method_callback")
                {
                    callbacks.MethodSyncCallBack = cb;
                }
                else if (sFuncName == "set_method_async_callback")
                {
                    callbacks.MethodAsyncCallBack = cb;
                }
                else if (sFuncName == "set_method_resp_callback")
                {
                    callbacks.MethodRespCallBack = cb;
                }
            }
        }
        /// <summary>
        /// 获取组件名对应的动态库名
        /// </summary>
        /// <param name="strComName">组件名</param>
        /// <param name="strModuleName">动态库名</param>
        protected bool GetModuleInfo(string strComName, ref string strModuleName)
        {
            if (m_mapModuleInfo.ContainsKey(strComName))
            {
                strModuleName = m_mapModuleInfo[strComName];
                return true;
            }
            return false;
        }
        /// <summary>
        /// 加载配置
        /// </summary>
        private void LoadComConfig()
        {
            String strModuleInfo = "";
            // Asks the Lua script at m_sConfigPath for its GetComponent result as a JSON string;
            // an empty result leaves the map as it was.
            CFunction.CallLua(m_sConfigPath, "GetComponent", "", ref strModuleInfo);
            if (!String.IsNullOrEmpty(strModuleInfo))
            {
                CSharpJson json = new CSharpJson();
                if (json.Parse(strModuleInfo))
                {
                    Dictionary<string, CSharpJson> mapModule = new Dictionary<string, CSharpJson>();
                    if (json.GetAllJsonObject(ref mapModule))
                    {
                        foreach (KeyValuePair<string, CSharpJson> kv in mapModule)
                        {
                            // Each top-level key is taken as a component name and its value as the
                            // module file name.
                            string module = kv.Value.GetValue("", "");
                            // This one literal module name is replaced by the name
                            // CFunction.GetModuleName returns.
                            if (module == "qstudio.exe")
                            {
                                module = CFunction.GetModuleName();
                            }
                            m_mapModuleInfo[kv.Key] = module;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 设置配置文件位置
        /// </summary>
        /// <param name="sCfgPath">配置文件位置</param>
        public virtual void SetComConfigPath(string sCfgPath)
        {
            m_sConfigPath = sCfgPath;
        }
        /// <summary>
        /// 组件关闭后的操作
        /// </summary>
        /// <param name="strInstanceName">实例名</param>
        protected virtual void OnComponentClose(string strInstanceName)
        {
            EraseInstanceInfo(strInstanceName);
        }
        /// <summary>
        /// 统一流程，先转换数据格式再转发
        /// </summary>
        /// <param name="sDestName">目的地址</param>
        /// <param name="sSrcName">源头地址</param>
        /// <param name="sType">类型</param>
        /// <param name="sFuncName">函数名</param>
        /// <param name="pParam">参数</param>
        /// <param name="bAsyn">是否异步</param>
        /// <returns>错误码</returns>
        private unsafe int CallFrame(string sDestName, string sSrcName, string sType, string sFuncName, CSharpUIData pParam, Boolean bAsyn)
        {

            // A negative translation result stops the call before native code and is returned
            // unchanged; zero or positive goes on to Call with the wrapped pointer.
            int iRet = TranslateMessage(sDestName, sSrcName, sType, sFuncName, pParam, bAsyn);
            if (iRet < 0)
            {
                return iRet;
            }
            else
            {
                return Call(sDestName, sSrcName, sType, sFuncName, pParam.GetUiData(), bAsyn);
            }
        }
        /// <summary>
        /// 处理来自C++组件的消息
        /// </summary>
        /// <param name="sDestName">目的地址</param>
        /// <param name="sSrcName">源头地址</param>
        /// <param name="sType">类型</param>
        /// <param name="sFuncName">函数名</param>
        /// <param name="pParam">参数</param>
        /// <param name="bAsyn">是否异步</param>
        /// <returns>错误码</returns>
        public unsafe int HandleCallback(string sDestName, string sSrcName, string sType, string sFuncName, void* pParam, Boolean bAsyn)
        {

            // The raw pointer is wrapped once, and the same wrapper goes through both translation
            // and dispatch.
            CSharpUIData uiParam = new CSharpUIData(pParam);
            // Routing uses the adaptor from GetAdapterInstance rather than this object; null
            // yields -105, CORE_CALL_ERR_ADAPTER_NULL.
            AdaptorBase pAdapter = GetAdapterInstance();
            if (null == pAdapter)
            {
                return -105;
            }
            int iRet = pAdapter.TranslateMessage(sDestName, sSrcName, sType, sFuncName, uiParam, bAsyn);
            if (iRet < 0)
            {
                return iRet;
            }
            return pAdapter.DispatchMessage(sDestName, sSrcName, sType, sFuncName, uiParam, bAsyn);
        }
    }
}
