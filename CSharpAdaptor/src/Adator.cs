/*
 * Concrete singleton adaptor that loads each component from a managed assembly on its own thread.
 * Create checks the component name against the module map and the instance name against stored
 * entries, stores an empty callback set, then passes a CreateInfo together with one shared
 * AdapterInfo to LoadCom. LoadCom starts a background STA thread running DynamicInit, which uses
 * reflection to call the assembly's static Create with both objects, so the component can fill its
 * callbacks through SetInstanceCallBack, and then runs a dispatcher loop on that thread.
 * TranslateMessage passes every message through unchanged.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Threading;
using System.Threading;
using System.IO;

namespace CSharpAdaptor
{
    using DataAdaptor;




    public class Adator:AdaptorBase
    {
        /// <summary>
        /// Instance names that already have a loading thread; only the keys matter and every value
        /// is null. Only LoadCom writes it and nothing removes entries, so each name gets at most
        /// one thread for the adaptor's lifetime.
        /// </summary>
        private readonly Dictionary<String, Object> m_moduleinfo;
        /// <summary>
        /// Built on the first Create and shared by all components; its four delegates point at the
        /// base class's outgoing call methods on this singleton.
        /// </summary>
        private AdapterInfo m_initInfo;
        /// <summary>
        /// Bundles both objects so they fit through the single object argument of
        /// ParameterizedThreadStart.
        /// </summary>
        class AdaptorInfo
        {
            public AdapterInfo InitInfo;
            public CreateInfo CreateInfo;
            public AdaptorInfo(ref AdapterInfo adInfo,ref CreateInfo ctInfo)
            {
                InitInfo = adInfo;
                CreateInfo = ctInfo;
            }
        }
        private Adator()
        {
            m_moduleinfo = new Dictionary<string, object>();
            m_initInfo = null;
        }
        private static readonly object lockObj = new object();
        private static Adator instance = null;
        /// <summary>
        /// 单例
        /// </summary>
        public static Adator Instance
        {
            get
            {
                // Double-checked: the unlocked test skips the lock once the instance exists, and
                // the second test inside the lock stops two racing threads from each creating one.
                if (instance == null)
                {
                    lock (lockObj)
                    {
                        if (instance == null)
                        {
                            instance = new Adator();
                        }
                    }
                }
                return instance;
            }
        }
        /// <summary>
        /// 创建组件
        /// </summary>
        /// <param name="sComName">组件名</param>
        /// <param name="sInstanceName">组件实例名</param>
        /// <param name="sInfo">组件数据</param>
        /// <param name="pParam">组件UI数据</param>
        /// <returns></returns>
        public override unsafe int Create(string sComName, string sInstanceName, string sInfo, void* pParam)
        {
            CSharpUIData uidata = new CSharpUIData(pParam);
            String sModuleName = "";
            if (!GetModuleInfo(sComName, ref sModuleName))
            {
                // -106 is CORE_CALL_ERR_COMPONENT_NOTFIND: the component name was not in the
                // config loaded by Init.
                return -106;
            }
            if (IsInstanceExist(sInstanceName))
            {
                return -108;
            }
            if (m_initInfo == null)
            {
                m_initInfo = new AdapterInfo(CallEvent, CallMethodSync, CallMethodAsync, CallMethodResp);
            }
            InstanceCallBack saveInfo = new InstanceCallBack();
            // The entry must exist before the component's code runs, since SetInstanceCallBack
            // ignores unknown instances.
            SetInstanceInfo(sInstanceName, ref saveInfo);
            CreateInfo cInfo = new CreateInfo();
            cInfo.sComName = sComName;
            cInfo.sInstanceName = sInstanceName;
            cInfo.sInfo = sInfo;
            if (uidata != null)
            {
                cInfo.uiData = uidata;
            }
            cInfo.pSetFuncCB = SetInstanceCallBack;
            cInfo.sModuleName = sModuleName;
            LoadCom(m_initInfo, cInfo);
            // Returns 0 once the thread has been started; loading itself continues on that thread,
            // so this result does not report whether the component was found or created.
            return 0;
        }
        /// <summary>
        /// 线程开启
        /// </summary>
        /// <param name="obj"></param>
        private void DynamicInit(object obj)
        {
            var info = obj as AdaptorInfo;
            CSharpJson json = new CSharpJson(info.CreateInfo.sInfo);
            String module = info.CreateInfo.sModuleName;
            // sInfo is read as JSON whose namespace and class values are joined with a dot to name
            // the type; missing keys fall back to empty strings.
            String sNameSpace = json.GetValue("namespace", "");
            String sClass = json.GetValue("class", "");
            // The module is looked up only in the application base directory.
            if (File.Exists(System.AppDomain.CurrentDomain.BaseDirectory + "/" + module))
            {
                try
                {
                    Assembly assembly = Assembly.LoadFile(System.AppDomain.CurrentDomain.BaseDirectory + "/" + module);
                    if (null != assembly ) {
                        Type createType = assembly.GetType(sNameSpace + "." + sClass);
                        // The type must have a method named Create; it is invoked with no target
                        // object and two arguments, AdapterInfo then CreateInfo.
                        MethodInfo createMethod = null != createType ? createType.GetMethod("Create") : null;
                        if (null != createMethod)
                        {
                            createMethod.Invoke(null, new object[] { info.InitInfo, info.CreateInfo });
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
            // Reached whether or not loading succeeded; the dispatcher loop keeps this thread
            // running to serve windows created on it.
            Dispatcher.Run();
        }
        /// <summary>
        /// 加载组件
        /// </summary>
        /// <param name="InitInfo">初始化回调函数集</param>
        /// <param name="CreateInfo">创建组件所需参数e</param>
        private void LoadCom(AdapterInfo InitInfo, CreateInfo CreateInfo)
        {
            if (!m_moduleinfo.ContainsKey(CreateInfo.sInstanceName))
            {
                AdaptorInfo Info = new AdaptorInfo(ref InitInfo, ref CreateInfo);
                Thread thread = new Thread(new ParameterizedThreadStart(DynamicInit));
                // STA is needed for windows created on this thread; IsBackground lets the process
                // exit without waiting for it.
                thread.SetApartmentState(ApartmentState.STA);
                thread.IsBackground = true;
                thread.Start(Info);
                m_moduleinfo[CreateInfo.sInstanceName] = null;
            }
        }

        public override unsafe int Close(string sComName, string sInstanceName, void* pParam)
        {
            new CSharpUIData(pParam);
            return 0;
        }
        /// <summary>
        /// 获取实例
        /// </summary>
        /// <returns>实例对象</returns>
        protected override AdaptorBase GetAdapterInstance()
        {
            return Instance;
        }
        /// <summary>
        /// 接收组件发送的信息
        /// </summary>
        /// <param name="sDestName">目的组件名</param>
        /// <param name="sSrcName">发送组件名</param>
        /// <param name="sType">消息类型</param>
        /// <param name="sFuncName">函数名</param>
        /// <param name="pParam">参数</param>
        /// <param name="bAsyn">是否异步</param>
        /// <returns></returns>
        protected override int TranslateMessage(string sDestName, string sSrcName, string sType, string sFuncName, CSharpUIData pParam, bool bAsyn)
        {
            // No conversion takes place: returning 0 lets CallFrame and HandleCallback always
            // continue.
            return 0;
        }
    }
}
