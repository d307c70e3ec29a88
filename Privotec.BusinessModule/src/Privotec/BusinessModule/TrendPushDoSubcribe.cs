/*
 * Subscribes to a trend push for a SecurityPackage and records whether the first push carried
 * data. PushPackage stores the package and starts the subscription. The Pushed handler builds
 * TrendPushDataV2 from the reply and moves to the application dispatcher. There the job is
 * stopped, the package's _Result is set to Empty or Sucess, and PushJobPage.ReceiveResponseHandler
 * is notified.
 */
using Privotec.Core;
using Privotec.Core.Protocols;
using Jalsavan.Sdk;
using System.Collections.Generic;
using System.Windows;

namespace Privotec.BusinessModule
{
    /// <summary>
    /// 趋势推送订阅类
    /// </summary>
    public class TrendPushDoSubcribe : IPushDoSubcribe
    {
        private SecurityPackage _Package;
        public void PushPackage(SecurityPackage package)
        {
            _Package = package;
            StartDoSubcribe(package);
        }

        private List<DataPushJob> trend_push_job = new List<DataPushJob>();

        public void StartDoSubcribe(SecurityPackage package)
        {
            // Earlier jobs are stopped and dropped right after this call, so at most one trend job
            // is held. A null job leaves _Result untouched, and a bad one is marked Fail without a
            // handler attached.
            var job = NewProtocol.DataCenter.SubscribeDataV2Async(package._SendMessage);
            trend_push_job.Stop();
            trend_push_job.Clear();
            if (job is not null)
            {
                if (job.IsBad)
                {
                    package._Result = ResultType.Fail;
                }
                else
                {
                    trend_push_job.Add(job);
                    job.Pushed += on_pushed;
                }
            }
        }

        private void on_pushed(DataPushJob push_job, DataResponse replied)
        {
            _Package._Response = replied;
            var time_arg = JalsavanSdkHelper.GetTimeConvertArg(Security.BadSecurity);
            var replyData = new TrendPushDataV2(replied as DataResponseV2, time_arg);

            // Invoke waits until the UI step has finished on the dispatcher thread before this
            // handler returns.
            Application.Current.Dispatcher.Invoke(on_pushed_deal_ui, replyData);
        }

        private void on_pushed_deal_ui(TrendPushDataV2 reply)
        {
            on_pushed_done_ui(reply);
            PushJobPage.ReceiveResponseHandler?.Invoke(_Package);
        }

        private void on_pushed_done_ui(TrendPushDataV2 reply)
        {
            trend_push_job.Stop();
            trend_push_job.Clear();

            // The result is set before the handler is invoked, so listeners see Empty for a reply
            // with zero items and Sucess otherwise.
            if (reply.data.Count == 0)
            {
                _Package._Result = ResultType.Empty;
            }
            else _Package._Result = ResultType.Sucess;
        }
    }
}
