/*
 * Two small helpers: one appends a list to an observable collection, optionally clearing it first,
 * and one stops every job in a sequence.
 */
using Privotec.Core.Protocols;
using System.Collections.Generic;
using System.Linq;

namespace Jalsavan.Sdk
{
    public static class Extension
    {
        public static void AddListItems<T>(this System.Collections.ObjectModel.ObservableCollection<T> collection, List<T> list, bool isClear = false)
        {
            if (isClear)
            {
                collection.Clear();
            }
            foreach (var item in list)
            {
                collection.Add(item);
            }
        }
    }

    public static class PushJobsExtension
    {
        public static void Stop(this IEnumerable<DataPushJob> push_jobs)
        {
            if (push_jobs == null) { return; };
            // A null sequence is ignored and null jobs are skipped; a null list passed to
            // AddListItems throws.
            push_jobs.ToList().ForEach(job => { job?.Stop(); });
        }
    }
}
