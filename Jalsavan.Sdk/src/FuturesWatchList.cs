// Stand-in for the maker's cloud watch list: the list is kept in memory; the cloud sync server is not reachable here.
using Privotec.Core;

namespace Jalsavan.Sdk
{
    /// <summary>
    /// 期货自选: 本机列表; 向云端同步和下载时服务器不可达, 列表保持本机内容
    /// </summary>
    public class FuturesWatchList : ISelfStockFun
    {
        /// <summary>
        /// _lock guards both lists; SelfStockChanged is raised after the lock is left.
        /// </summary>
        private readonly object _lock = new object();
        private readonly List<Security> _securities = new List<Security>();
        /// <summary>
        /// Nothing fills or reassigns this list, so it stays empty and IsSelfStockChanged is true
        /// exactly when the current list is non-empty.
        /// </summary>
        private List<Security> _synced = new List<Security>();

        public event SelfStockChangedEventHandler SelfStockChanged;

        public bool IsSelfStockChanged
        {
            get { lock (_lock) { return !_securities.SequenceEqual(_synced); } }
        }

        /// <summary>
        /// Returns a copy, so callers can enumerate it without holding the lock.
        /// </summary>
        public List<Security> CurrentSecuities
        {
            get { lock (_lock) { return new List<Security>(_securities); } }
        }

        public List<Security> SelfSecuities
        {
            get { lock (_lock) { return new List<Security>(_synced); } }
        }

        /// <summary>
        /// Completes at once without contacting anything and without updating _synced.
        /// </summary>
        public Task SyncNow()
        {
            return Task.CompletedTask;
        }

        public Task<List<Security>> Query()
        {
            return Task.FromResult(CurrentSecuities);
        }

        public void Add(Security security, bool add_to_begin = true)
        {
            AddRange(new[] { security }, add_to_begin);
        }

        /// <summary>
        /// Skips nulls, entries already listed and repeats within the input. The flag named
        /// AddRange picks the front (true) or the back. E.g. list [A] with input [B,A,B,C] at the
        /// front gives [B,C,A].
        /// </summary>
        public void AddRange(IEnumerable<Security> securities, bool AddRange = true)
        {
            var added = new List<Security>();
            lock (_lock)
            {
                foreach (var security in securities)
                {
                    if (security == null || _securities.Contains(security) || added.Contains(security))
                    {
                        continue;
                    }
                    added.Add(security);
                }
                if (AddRange)
                {
                    _securities.InsertRange(0, added);
                }
                else
                {
                    _securities.AddRange(added);
                }
            }
            // Raised even when nothing was added, with an empty Added list.
            Changed(added, null);
        }

        public void Remove(Security security)
        {
            RemoveRange(new[] { security });
        }

        /// <summary>
        /// Items not in the list are ignored, and the event still fires with whatever was removed,
        /// possibly nothing.
        /// </summary>
        public void RemoveRange(IEnumerable<Security> list)
        {
            var removed = new List<Security>();
            lock (_lock)
            {
                foreach (var security in list)
                {
                    if (_securities.Remove(security))
                    {
                        removed.Add(security);
                    }
                }
            }
            Changed(null, removed);
        }

        public bool Contains(Security security)
        {
            lock (_lock)
            {
                return _securities.Contains(security);
            }
        }

        public void MoveSecuritiesBefore(Security new_position_security, IEnumerable<Security> to_be_moved_securities)
        {
            Move(to_be_moved_securities, list => list.IndexOf(new_position_security));
        }

        public void MoveSecuritiesAfter(Security new_position_security, IEnumerable<Security> to_be_moved_securities)
        {
            // If the anchor is missing or is being moved, IndexOf gives -1 and +1 makes 0, so the
            // items go to the front; in MoveSecuritiesBefore the -1 sends them to the end.
            Move(to_be_moved_securities, list => list.IndexOf(new_position_security) + 1);
        }

        public void MoveSecuritiesToEnd(IEnumerable<Security> to_be_moved_securities)
        {
            Move(to_be_moved_securities, list => list.Count);
        }

        public void MoveSecuritiesToBegin(IEnumerable<Security> to_be_moved_securities)
        {
            Move(to_be_moved_securities, list => 0);
        }

        /// <summary>
        /// Only re-reads the local list; data_version is not used.
        /// </summary>
        public Task NotifyUpdate(int data_version)
        {
            return Query();
        }

        /// <summary>
        /// Keeps the listed items in the order given, without repeats, and removes them. Then
        /// position picks an index in the shortened list, and -1 means the end. E.g. [A,B,C,D]
        /// moving [D,A] before C: the list shrinks to [B,C], C is at 1, and the result is
        /// [B,D,A,C].
        /// </summary>
        private void Move(IEnumerable<Security> moved, Func<List<Security>, int> position)
        {
            lock (_lock)
            {
                var items = moved.Where(_securities.Contains).Distinct().ToList();
                _securities.RemoveAll(items.Contains);
                int index = position(_securities);
                if (index < 0)
                {
                    index = _securities.Count;
                }
                _securities.InsertRange(index, items);
            }
            // Moves report empty Added and Removed lists, which signals a reorder only.
            Changed(null, null);
        }

        private void Changed(List<Security> added, List<Security> removed)
        {
            SelfStockChanged?.Invoke(this, new SelfStockChangedEventArgs { Added = added ?? new List<Security>(), Removed = removed ?? new List<Security>() });
        }
    }
}
