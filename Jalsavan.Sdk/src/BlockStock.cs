// Stand-in for the maker's cloud block list: blocks are kept in memory; the cloud block server is not reachable here.
using Privotec.Core;

namespace Jalsavan.Sdk
{
    /// <summary>
    /// 自定义板块: 本机列表; 上传和下载时服务器不可达 (IsNetError 为真), 列表保持本机内容
    /// </summary>
    public class BlockStock : IBlockStockFun
    {
        /// <summary>
        /// _lock guards the _blocks list only; events are raised after it is released.
        /// </summary>
        private readonly object _lock = new object();
        private readonly List<BlockStockSubItem> _blocks = new List<BlockStockSubItem>();
        /// <summary>
        /// Set by every upload or download attempt and read by IsNetError; nothing sets it back to
        /// false.
        /// </summary>
        private bool _netError;

        public event block_list_changed_handler BlockListChanged;

        public event block_securities_changed_handler BlockSecuiritiesChanged;

        private BlockStockSubItem Find(int id)
        {
            lock (_lock)
            {
                return _blocks.Find(b => b.id == id);
            }
        }

        /// <summary>
        /// Runs change on the block with this id and raises BlockSecuiritiesChanged only when the
        /// block exists and change reports true; an unknown id does nothing.
        /// </summary>
        private void Securities(int id, Func<BlockStockSubItem, bool> change)
        {
            var block = Find(id);
            if (block != null && change(block))
            {
                BlockSecuiritiesChanged?.Invoke(id);
            }
        }

        /// <summary>
        /// Applies a list edit under the lock, then always raises BlockListChanged, even when the
        /// edit found nothing, e.g. RemoveBlock of an unknown id.
        /// </summary>
        private void Blocks(Action change)
        {
            lock (_lock)
            {
                change();
            }
            BlockListChanged?.Invoke();
        }

        public void ChangeSecuritiesToTop(int id, List<Security> securities) => Securities(id, b => b.ChangeSecurityToTop(securities));

        public void ChangeSecuritiesToDown(int id, List<Security> securities) => Securities(id, b => b.ChangeSecurityToDown(securities));

        public void MoveSecurityAfter(int id, Security target, Security moveSecurity) => Securities(id, b => b.MoveSecurityAfter(target, moveSecurity));

        public void MoveSecurityBefore(int id, Security target, Security moveSecurity) => Securities(id, b => b.MoveSecurityBefore(target, moveSecurity));

        /// <summary>
        /// ToList makes every deletion run before Contains checks for a true, so the event fires if
        /// at least one security was actually removed.
        /// </summary>
        public void DelSecuritiesToBlock(int id, List<Security> securities) => Securities(id, b => securities.Select(b.DelSecurity).ToList().Contains(true));

        public void AddSecuritiesToBlock(int id, List<Security> securities) => Securities(id, b => securities.Select(b.AddSecurity).ToList().Contains(true));

        /// <summary>
        /// Clears the block and refills it in the given order; it always reports a change, so the
        /// event fires even for an identical list.
        /// </summary>
        public void UpdateSecuriesToBlock(int id, List<Security> securities) => Securities(id, b =>
        {
            b.RemoveAll();
            securities.ForEach(s => b.AddSecurity(s));
            return true;
        });

        /// <summary>
        /// Returns a copy, or an empty list for an unknown id.
        /// </summary>
        public List<Security> GetBlockSecurities(int id) => Find(id)?.securities.ToList() ?? new List<Security>();

        public bool IsBlockExsis(int id) => Find(id) != null;

        public List<BlockStockSubItem> Getblocklist()
        {
            lock (_lock)
            {
                return _blocks.ToList();
            }
        }

        public int GetUnSystemBlockCount()
        {
            lock (_lock)
            {
                return _blocks.Count;
            }
        }

        /// <summary>
        /// Starting only makes the download attempt, which sets the network error flag.
        /// </summary>
        public Task Start() => DownloadRequest();

        public void Stop()
        {
        }

        public void AddBlock(string name, int id) => Blocks(() => _blocks.Add(new BlockStockSubItem(name, id)));

        public string GetBlockXn(int id) => Find(id)?.xn ?? string.Empty;

        public void AddIwencaiBlock(string name, int id, string Xn) => Blocks(() =>
        {
            var block = new BlockStockSubItem(name, id);
            block.SetXn(Xn);
            _blocks.Add(block);
        });

        public bool CheckIsChanged()
        {
            lock (_lock)
            {
                return _blocks.Any(b => b.IsChanged);
            }
        }

        public Task UploadRequestCloud()
        {
            _netError = true;
            return Task.CompletedTask;
        }

        public Task DownloadRequest()
        {
            _netError = true;
            return Task.CompletedTask;
        }

        public Task NotifyUpdate(int nofify_version) => DownloadRequest();

        public bool IsNetError() => _netError;

        public void RemoveBlock(int id) => Blocks(() => _blocks.RemoveAll(b => b.id == id));

        /// <summary>
        /// Listed ids sort by their position in ids and unlisted ones get int.MaxValue and go last,
        /// e.g. ids [7,3] with blocks 3,5,7 gives 7,3,5.
        /// </summary>
        public void SortBlockList(List<int> ids) => Blocks(() => _blocks.Sort((a, b) => Order(ids, a.id).CompareTo(Order(ids, b.id))));

        private static int Order(List<int> ids, int id) => ids.IndexOf(id) < 0 ? int.MaxValue : ids.IndexOf(id);

        /// <summary>
        /// Changes Xn without raising BlockListChanged, unlike the name and list edits.
        /// </summary>
        public void UpdateIwencaiBlockXn(int id, string Xn) => Find(id)?.SetXn(Xn);

        /// <summary>
        /// BlockListChanged fires even when no block has this id.
        /// </summary>
        public void UpdateNameToBlock(int id, string name) => Blocks(() => _blocks.Find(b => b.id == id)?.ReName(name));

        public void SaveDoc()
        {
            lock (_lock)
            {
                _blocks.ForEach(b => b.ResetState());
            }
        }

        /// <summary>
        /// Returns the first free id at or above StartId, e.g. with 5 and 6 taken, StartId 5 gives
        /// 7. The id is not reserved, so a second call before AddBlock returns it again.
        /// </summary>
        public Block GetNewBlock(int StartId)
        {
            int id = StartId;
            while (IsBlockExsis(id))
            {
                id++;
            }
            return new Block(id.ToString(), string.Empty);
        }

        /// <summary>
        /// True only for a non-null block whose id parses as an int and is in the list.
        /// </summary>
        public bool isBlockStockId(Block block) => block != null && int.TryParse(block.id, out var id) && IsBlockExsis(id);

        /// <summary>
        /// An unknown id still gets a Block, with an empty name.
        /// </summary>
        public Block GetDefaultBlock(int id) => new Block(id.ToString(), Find(id)?.name ?? string.Empty);
    }
}
