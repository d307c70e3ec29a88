/*
 * Shared names and numeric codes used across the adaptor: message kinds, core operation names,
 * JSON field names, the four callback-registration keys and the error codes returned by the
 * adaptor and component bases.
 */
namespace CSharpAdaptor
{
    /// <summary>
    /// 事件订阅方式
    /// </summary>
    public enum CoreEventLevel
    {
        /// <summary>
        /// SubEvent sends the chosen level as its integer value under the eventlevel field.
        /// </summary>
        GLOBAL = 0,
        COMPONENT = 1,
        INSTANCE = 2,
    }

    public class ComDefine
    {
        /// <summary>
        /// The same literal the adaptor and component bases compare against to recognise lifecycle
        /// calls coming from core.
        /// </summary>
        public const string Core = "core";
        public const string CORE_SIZE = "size";
        /// <summary>
        /// method, result and event are the only sType values DispatchMessage accepts; anything
        /// else gets CORE_CALL_ERR_TYPE.
        /// </summary>
        public const string CORE_METHOD = "method";
        public const string CORE_RESULT = "result";
        public const string CORE_EVENT = "event";
        public const string CORE_OPT_SUBSCRIBE = "sub";
        public const string CORE_OPT_UNSUBSCRIBE = "unsub";
        public const string CORE_OPT_SETEVENT = "setevent";
        public const string CORE_OPT_CLOSE = "close";
        public const string CORE_OPT_SETDATA = "setdata";
        public const string CORE_OPT_LOAD_COM = "load_com";
        public const string CORE_OPT_PREPARE_CLOSE_COM = "prepare_close_com";
        public const string CORE_OPT_NOTIFY_CLOSE_COM = "notify_close_com";
        /// <summary>
        /// When core sends this through CallMethodSync, the destination's instance entry is removed
        /// before forwarding.
        /// </summary>
        public const string CORE_OPT_CLOSE_COM = "close_com";
        public const string CORE_OPT_REGISTER_COM = "register_com";
        public const string CORE_OPT_UNREGISTER_COM = "unregister_com";
        public const string CORE_OPT_UPDATE_COM_INFO = "update_com_info";
        public const string CORE_OPT_GET_COM_INFO = "get_com_info";
        public const string CORE_EVENT_LOAD_COM_SUCC = "load_com_succ";
        public const string CORE_ASYN = "asyn";
        public const string CORE_SYNC = "sync";
        public const string CORE_EVENTNAME = "eventname";
        public const string CORE_EVENTLEVEL = "eventlevel";
        public const string CORE_OBJECTNAME = "objname";
        public const string CORE_COMINFO = "ComInfo";
        public const string CORE_COMNAME = "ComName";
        public const string CORE_INSTNAME = "ComInstanceName";
        public const string CORE_CREATEIMMEDIATE = "ImmediateCreate";
        public const string CORE_CREATED = "Created";
        public const string CORE_INITINFO = "OtherInfo";
        public const string CORE_INSTALIAS = "Name2InstanceName";
        public const string CORE_COMALIAS = "Name2ComName";
        public const string CORE_SIZE_TEMPLATE = "SizeTemplate";

        /// <summary>
        /// Keys matched by AdaptorBase.SetInstanceCallBack and passed in by the component bases'
        /// Init; renaming one here has to match both.
        /// </summary>
        public const string SET_EVENT_CB = "set_event_callback";
        public const string SET_METHOD_CB = "set_method_callback";
        public const string SET_METHOD_ASYNC_CB = "set_method_async_callback";
        public const string SET_METHOD_RESP_CB = "set_method_resp_callback";

        /// <summary>
        /// Every failure code is negative, so CallFrame and HandleCallback can stop on any result
        /// below zero.
        /// </summary>
        public const int CORE_CALL_SUCCESS = 0;
        public const int CORE_CALL_ERR_UNKNOWN = -100;
        public const int CORE_CALL_ERR_TYPE = -101;
        public const int CORE_CALL_ERR_PARAM_NULL = -102;
        public const int CORE_CALL_ERR_BAD_PARAM = -103;
        public const int CORE_CALL_ERR_CORE_NULL = -104;
        public const int CORE_CALL_ERR_ADAPTER_NULL = -105;
        public const int CORE_CALL_ERR_COMPONENT_NOTFIND = -106;
        public const int CORE_CALL_ERR_INSTANCE_NULL = -107;
        public const int CORE_CALL_ERR_INSTANCE_EXIST = -108;
        public const int CORE_CALL_ERR_INSTANCE_EMPTY = -109;
        public const int CORE_CALL_ERR_INSTANCE_FUNC_NOTFIN = -110;
        public const int CORE_CALL_ERR_CALL_LUA = -111;
        /// <summary>
        /// Returned by the component bases while their delegates are unset; PreClose treats it as
        /// having no adaptor and closes locally.
        /// </summary>
        public const int CORE_CALL_ERR_UNINIT = -112;
        public const int CORE_CALL_ERR_NO_RIGHT_CLOSE = -150;
        public const int CORE_CALL_ERR_ALLOC_FAILED = -200;
    }
}
