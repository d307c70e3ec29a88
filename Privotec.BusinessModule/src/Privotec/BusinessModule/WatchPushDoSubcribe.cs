/*
 * Subscribes to an unusual-movement push for a SecurityPackage and reports the outcome of the
 * first push. Unlike the trend version, the reply is handled on whichever thread raises Pushed,
 * with no dispatcher step.
 */
using Privotec.Core;
using Privotec.Core.Protocols;
using Jalsavan.Sdk;
using System.Collections.Generic;
using System.Windows;

namespace Privotec.BusinessModule
{
    /// <summary>
    /// 异动推送订阅类
    /// </summary>
    public class WatchPushDoSubcribe : IPushDoSubcribe
    {
        List<DataPushJob> PushJobShas = new List<DataPushJob>();

        private readonly object _PushLock = new object();

        private SecurityPackage _Package;
        public void PushPackage(SecurityPackage package)
        {
            lock (_PushLock)
            {
                _Package = package;
                StartDoSubcribe(package);
            }
        }

        public void StartDoSubcribe(SecurityPackage package)
        {
            // Old jobs are stopped and cleared before subscribing, so a repeated PushPackage
            // replaces the subscription instead of adding one.
            lock (_PushLock)
            {
                PushJobShas?.Stop();
                PushJobShas.Clear();
                var job = NewProtocol.DataCenter.SubscribeDataV2Async(package._SendMessage);
                if (job is not null)
                {
                    if (job.IsBad)
                    {
                        package._Result = ResultType.Fail;
                    }
                    else
                    {
                        PushJobShas.Add(job);
                        job.Pushed += PushJob_Pushed;
                    }
                }
            }
        }

        private void PushJob_Pushed(DataPushJob push_job, DataResponse data_response)
        {
            // Stopping on the first push means each subscription delivers one reply. _Result
            // becomes Sucess when UnusualEventReplyData holds any item and Empty otherwise, and it
            // is set before the handler is called.
            SecurityPackage package;
            lock (_PushLock)
            {
                if (!PushJobShas.Contains(push_job))
                {
                    return;
                }
                PushJobShas?.Stop();
                PushJobShas.Clear();
                package = _Package;
            }
            package._Response = data_response;
            UnusualEventReplyData reply_data = new(data_response as DataResponseV2);
            if (reply_data.data.Count > 0)
            {
                package._Result = ResultType.Sucess;
            }
            else
            {
                package._Result = ResultType.Empty;
            }
            PushJobPage.ReceiveResponseHandler?.Invoke(package);
        }

    }
}
