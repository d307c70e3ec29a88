// Stand-in for the maker's framework: only the members the program calls.

namespace Privotec.Util
{
    /// <summary>
    /// 操作结果: 错误号 0 为成功
    /// </summary>
    public class ResultInfo
    {
        public ResultInfo()
        {
        }

        public ResultInfo(int errorNo, string errorMsg)
        {
            ErrorNo = errorNo;
            ErrorMsg = errorMsg;
        }

        public int ErrorNo { get; set; }

        public string ErrorMsg { get; set; }

        public bool IsError => ErrorNo != 0;

        public bool IsSuccess => ErrorNo == 0;

        public object Data { get; set; }
    }

    /// <summary>
    /// 带数据的操作结果
    /// </summary>
    public class ResultInfo<T> : ResultInfo
    {
        public ResultInfo(int errorNo, string errorMsg) : base(errorNo, errorMsg)
        {
        }

        public ResultInfo(int errorNo, string errorMsg, T data) : base(errorNo, errorMsg)
        {
            Data = data;
        }

        public T Data { get; }
    }
}
