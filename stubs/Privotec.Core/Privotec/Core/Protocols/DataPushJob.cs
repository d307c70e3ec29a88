// Stand-in for the maker's framework: only the members the program calls.

namespace Privotec.Core.Protocols
{
    /// <summary>一个行情推送订阅</summary>
    public class DataPushJob
    {
        public DataPushJob(bool isBad)
        {
            IsBad = isBad;
        }

        public bool IsStopped { get; private set; }

        /// <summary>订阅没有成功 (服务器不可达)</summary>
        public bool IsBad { get; }

        /// <summary>收到推送 (停止后不再收)</summary>
        public event System.Action<DataPushJob, DataResponse> Pushed;

        public void RaisePushed(DataResponse response)
        {
            if (!IsStopped)
            {
                Pushed?.Invoke(this, response);
            }
        }

        public void Stop() => IsStopped = true;
    }
}
