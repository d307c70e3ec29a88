/*
 * Holds one trading request/response record: business, operation and suggestion labels, the
 * message text to send, an optional push subscription callback, the response and its result. One
 * constructor sets the AnalysisType; the other sets the subscription and leaves the analysis type
 * at Unknow. Static helpers turn a ResultType into its display label and parse a string into an
 * AnalysisType.
 */
using Privotec.Core.Protocols;
using Privotec.Interface;
using Privotec.Protocol;
using Privotec.Protocol.Request;

namespace Privotec.BusinessModule
{
    /// <summary>
    /// 用来存储交易中Request和Response对
    /// </summary>
    public class SecurityPackage    
    {
        public string _Business;
        public string _Operation;
        public string _Suggestion;
        public DataResponse _Response;

        /// <summary>
        /// 处理结果
        /// </summary>
        public string _ResultString { get { return ResultTypeToString(_Result); } }
        /// <summary>
        /// 处理结果转换为字符串
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static string ResultTypeToString(ResultType type)
        {
            // ResultType values with no case return this empty string.
            string _return = "";
            switch (type)
            {
                case ResultType.Default: _return = "未知"; break;
                case ResultType.Error: _return = "错误"; break;
                case ResultType.Empty: _return = "空包"; break;
                case ResultType.Abnormal: _return = "异常"; break;


                case ResultType.Sucess: _return = "成功"; break;
                case ResultType.Fail: _return = "失败"; break;
            }
            return _return;
        }

        /// <summary>
        /// 处理结果
        /// </summary>
        public ResultType _Result = ResultType.Default;
        /// <summary>
        /// Set only by the first constructor; the second keeps Unknow.
        /// </summary>
        public AnalysisType _Analysis = AnalysisType.Unknow;//包类型字段
        public string _SendMessage = "";//推送消息
        /// <summary>
        /// Set only by the second constructor; otherwise null.
        /// </summary>
        public IPushDoSubcribe _Subcibe = null;//订阅回调

        /// <summary>
        /// Note that the suggestion comes before the message text here; in the other overload it
        /// follows the subscription and is optional.
        /// </summary>
        public SecurityPackage(string _business,string _operation,string _suggestion , string sendMessage, AnalysisType type = AnalysisType.Unknow)
        {
            this._Business = _business;
            this._Operation = _operation;
            this._Suggestion = _suggestion;
            this._SendMessage = sendMessage;
            this._Analysis = type;
        }
        /// <summary>
        /// The parameter order differs from the first constructor, so positional calls must match
        /// the overload.
        /// </summary>
        public SecurityPackage( string _business,string _operation,  string sendMessage, IPushDoSubcribe subcribe ,string _suggestion = "")
        {
            this._Business = _business;
            this._Operation = _operation;
            this._Suggestion = _suggestion;
            this._SendMessage = sendMessage;
            this._Subcibe = subcribe;
        }

        public static AnalysisType StringToAnalysisType(string TypeValue)
        {
			
			AnalysisType myac;
            // The bool result is ignored; on failure myac keeps default(AnalysisType), the enum's
            // zero value. Name matching is case-sensitive, and numeric strings parse even when the
            // enum does not define that value.
            System.Enum.TryParse(TypeValue, out myac);
			return myac;

        }

    }

}
