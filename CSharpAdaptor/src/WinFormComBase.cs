/*
 * Base form that plugs a WinForms component into the adaptor's message flow, with the same wiring
 * as the WPF base. Init stores the adaptor's four outgoing delegates, registers this instance's
 * four dispatchers by the SET_*_CB keys, and sends the event list to core with setevent. Outgoing
 * helpers stamp the instance name as source and return -112 while a delegate is missing. Incoming
 * calls pass through the private dispatchers, which divert load_com_succ and prepare_close_com
 * from core into OnInitComponet and OnCloseComponent and hand the rest to the overridable Handle*
 * methods.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
namespace CSharpAdaptor
{
    using DataAdaptor;
    /// <summary>
    /// 所有WinForm类型组件必须需继承该基类
    /// </summary>
    public class WinFormComBase : Form
    {
        /// <summary>
        /// Assigned from CreateInfo in Init and used as the source of every outgoing call.
        /// </summary>
        protected string m_strInstanceName;
        /// <summary>
        /// Null until Init copies them from AdapterInfo; each outgoing helper checks its own
        /// delegate before calling it.
        /// </summary>
        private funcHandleCB m_pEvent;
        private funcHandleCB m_pMethodSync;
        private funcHandleCB m_pMehtodAsync;
        private funcHandleCB m_pMehtodResp;
        /// <summary>
        /// 无参构造函数必须实现
        /// </summary>
        public WinFormComBase()
        {

            m_pEvent = null;
            m_pMethodSync = null;
            m_pMehtodAsync = null;
            m_pMehtodResp = null;
        }
        /// <summary>
        /// 初始化,组件可覆盖GetEventList、OnInitComponet、OnCloseComponent、以及各种Handle函数
        /// </summary>
        /// <param name="adapterInfo">回调函数集</param>
        /// <param name="cInfo">创建组件的参数</param>
        public void Init(AdapterInfo adapterInfo, ref CreateInfo cInfo)
        {
            m_pEvent = adapterInfo.pEvent;
            m_pMethodSync = adapterInfo.pMethodSync;
            m_pMehtodAsync = adapterInfo.pMethodAsync;
            m_pMehtodResp = adapterInfo.pMethodResp;
            // The name must match the entry Adator.Create stored, or the registrations below
            // change nothing.
            m_strInstanceName = cInfo.sInstanceName;
            //使用约定的字符串指定要适配的函数
            cInfo.pSetFuncCB(m_strInstanceName, "set_event_callback", CallBackHandleEvent);
            // Registration order does not matter, since each key fills a separate field of the
            // stored callback set.
            cInfo.pSetFuncCB(m_strInstanceName, "set_method_callback", CallBackHandleMethod);
            cInfo.pSetFuncCB(m_strInstanceName, "set_method_async_callback", CallBackHandleMethodAsync);
            cInfo.pSetFuncCB(m_strInstanceName, "set_method_resp_callback", CallBackHandleMethodResp);
            // Sending setevent after the delegates are stored keeps CallMethod from returning -112
            // here.
            CSharpUIData pParam = new CSharpUIData();
            pParam.SetData("event", GetEventList());
            CallMethod("core", "setevent", pParam);
        }
        /// <summary>
        /// 获取本实例感兴趣的事件
        /// </summary>
        /// <returns>事件集</returns>
        public virtual SortedSet<string> GetEventList()
        {
            // Override to return the event names this instance wants; Init sends the returned set
            // to core under key event.
            return new SortedSet<string>();
        }
        /// <summary>
        /// 获取实例名
        /// </summary>
        public string GetInstanceName()
        {
            return m_strInstanceName;
        }
        /// <summary>
        /// 初始化组件，供适配器调用，负责运行组件
        /// </summary>
        protected virtual int OnInitComponet()
        {
            // Triggered by core's load_com_succ event; override to start the component once
            // loading is confirmed.
            return 0;
        }
        /// <summary>
        /// 关闭组件，供适配器调用，负责释放资源
        /// </summary>
        /// <returns></returns>
        protected virtual int OnCloseComponent()
        {
            // Triggered by core's prepare_close_com method, or by PreClose when the async delegate
            // is missing.
            return 0;
        }
        /// <summary>
        /// 准备关闭组件
        /// </summary>
        protected virtual void PreClose()
        {
            //调用prepare_close_com
            if (CallMethodASync("core", "prepare_close_com", new CSharpUIData()) == -112)
            {
                // -112 means no async delegate is set, so the request cannot be sent and resources
                // are released at once.
                OnCloseComponent();
            }
        }
        /// <summary>
        /// 订阅/取消订阅<see cref="CoreEventLevel"/>组件中心发布的事件
        /// </summary>
        /// <param name="sEventName">订阅的事件</param>
        /// <param name="eventLevel">事件订阅方式</param>
        /// <param name="sObjectName">要订阅的对象名</param>
        /// <param name="bSub">订阅(true)/取消订阅(false)</param>
        /// <returns></returns>
        protected int SubEvent(String sEventName, CoreEventLevel eventLevel, String sObjectName, Boolean bSub)
        {
            // Builds the child object holding eventname, eventlevel and objname, which is attached
            // under key event of the outer parameter.
            CSharpUIData pEventParam = new CSharpUIData();
            pEventParam.SetData("eventname", sEventName);
            pEventParam.SetData("eventlevel", (int)eventLevel);
            pEventParam.SetData("objname", sObjectName);
            CSharpUIData pParam = new CSharpUIData();
            pParam.SetDataShared("event", ref pEventParam);
            // Example: bSub false sends unsub to core with the same nested parameter.
            return CallMethod("core", bSub?"sub":"unsub", pParam);
        }
        /// <summary>
        /// 发布事件
        /// </summary>
        /// <param name="sFuncName">事件标签</param>
        /// <param name="pParam">所需参数</param>
        /// <returns>错误码</returns>
        protected int PostEvent(String sFuncName, CSharpUIData pParam)
        {
            if (null == m_pEvent)
            {
                return -112;
            }
            else
            {
                // The destination is left empty; the source is this instance's name.
                return m_pEvent("", m_strInstanceName, sFuncName, pParam);
            }

        }
        /// <summary>
        /// 同步方法
        /// </summary>
        /// <param name="sDestName">目的地址</param>
        /// <param name="sFuncName">方法名</param>
        /// <param name="pParam">参数</param>
        /// <returns>错误码</returns>
        protected int CallMethod(String sDestName, String sFuncName, CSharpUIData pParam)
        {
            if (null == m_pMethodSync)
            {
                return -112;
            }
            else
            {
                // Returns whatever the adaptor chain returns, such as -107 when the destination
                // instance is unknown.
                return m_pMethodSync(sDestName, m_strInstanceName, sFuncName, pParam);
            }
        }
        /// <summary>
        /// 异步方法
        /// </summary>
        /// <param name="sDestName">目的地址</param>
        /// <param name="sFuncName">方法名</param>
        /// <param name="pParam">参数</param>
        /// <returns>错误码</returns>
        protected int CallMethodASync(String sDestName, String sFuncName, CSharpUIData pParam)
        {
            if (null == m_pMehtodAsync)
            {
                return -112;
            }
            else
            {
                return m_pMehtodAsync(sDestName, m_strInstanceName, sFuncName, pParam);
            }
        }

        /// <summary>
        /// 回调函数
        /// </summary>
        /// <param name="sDestName">目的原</param>
        /// <param name="sFuncName">方法名</param>
        /// <param name="pParam">参数</param>
        /// <returns>错误码</returns>
        protected int CallMethodResp(String sDestName, String sFuncName, CSharpUIData pParam)
        {
            if (null == m_pMehtodResp)
            {
                return -112;
            }
            else
            {
                return m_pMehtodResp(sDestName, m_strInstanceName, sFuncName, pParam);
            }
        }
        /// <summary>
        /// 需要订阅的事件被发布的处理
        /// </summary>
        /// <param name="sSrcName">发布源</param>
        /// <param name="sFuncName">事件</param>
        /// <param name="pParam">参数</param>
        /// <returns>错误码</returns>
        protected virtual int HandleEvent(String sSrcName, String sFuncName, CSharpUIData pParam)
        {
            return 0;
        }
        /// <summary>
        /// 同步方法接收处理
        /// </summary>
        /// <param name="sSrcName">调用源</param>
        /// <param name="sFuncName">方法名</param>
        /// <param name="pParam">参数</param>
        /// <returns>错误碼</returns>
        protected virtual int HandleMethod(String sSrcName, String sFuncName, CSharpUIData pParam)
        {
            return 0;
        }
        /// <summary>
        /// 异步方法接收处理
        /// </summary>
        /// <param name="sSrcName">调用源</param>
        /// <param name="sFuncName">方法名</param>
        /// <param name="pParam">参数</param>
        /// <returns>错误碼</returns>
        protected virtual int HandleMethodAsync(String sSrcName, String sFuncName, CSharpUIData pParam)
        {
            return 0;
        }
        /// <summary>
        /// 方法回调
        /// </summary>
        /// <param name="sSrcName">调用源</param>
        /// <param name="sFuncName">方法名</param>
        /// <param name="pParam">参数</param>
        /// <returns>错误碼</returns>
        protected virtual int HandleMethodResp(String sSrcName, String sFuncName, CSharpUIData pParam)
        {
            return 0;
        }
        /// <summary>
        /// 事件分发，用户无需覆盖此函数
        /// </summary>
        /// <param name="sDestName">事件目的地</param>
        /// <param name="sSrcName">发布源</param>
        /// <param name="sFuncName">事件</param>
        /// <param name="pParam">参数</param>
        /// <returns>错误码</returns>
        private int CallBackHandleEvent(String sDestName, String sSrcName, String sFuncName, CSharpUIData pParam)
        {
            // Both source and name must match; load_com_succ from another source is treated as an
            // ordinary event.
            if (sSrcName == "core" && sFuncName == "load_com_succ")
            {
                return OnInitComponet();
            }
            else
            {
                return HandleEvent(sSrcName, sFuncName, pParam);
            }
        }
        /// <summary>
        /// 方法分发，用户无需覆盖此函数
        /// </summary>
        /// <param name="sDestName">接收目的地</param>
        /// <param name="sSrcName">调用源</param>
        /// <param name="sFuncName">方法名</param>
        /// <param name="pParam">参数</param>
        /// <returns>错误码</returns>
        private int CallBackHandleMethod(String sDestName, String sSrcName, String sFuncName, CSharpUIData pParam)
        {
            // Both source and name must match; the same method name from another source reaches
            // HandleMethod.
            if (sSrcName == "core" && sFuncName == "prepare_close_com")
            {
                return OnCloseComponent();
            }
            else
            {
                return HandleMethod(sSrcName, sFuncName, pParam);
            }
        }
        /// <summary>
        /// 异步方法分发
        /// </summary>
        /// <param name="sDestName">接收目的地</param>
        /// <param name="sSrcName">发送源</param>
        /// <param name="sFuncName">方法名</param>
        /// <param name="pParam">参数</param>
        /// <returns>错误码</returns>
        private int CallBackHandleMethodAsync(String sDestName, String sSrcName, String sFuncName, CSharpUIData pParam)
        {
            // Passes straight through; sDestName is not forwarded to the handler.
            return HandleMethodAsync(sSrcName, sFuncName, pParam);
        }
        /// <summary>
        /// 方法回调分发
        /// </summary>
        /// <param name="sDestName">接收目的地</param>
        /// <param name="sSrcName">发送源</param>
        /// <param name="sFuncName">方法名</param>
        /// <param name="pParam">参数</param>
        /// <returns>错误码</returns>
        private int CallBackHandleMethodResp(String sDestName, String sSrcName, String sFuncName, CSharpUIData pParam)
        {
            // Passes straight through to HandleMethodResp with the source and function name.
            return HandleMethodResp(sSrcName, sFuncName, pParam);
        }

    }
}
