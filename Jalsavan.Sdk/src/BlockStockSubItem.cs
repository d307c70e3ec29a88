/*
 * Holds one sub-block of securities: a name, an xn string, an id and an ordered list of
 * securities, plus flags that record what changed since the last ResetState. The editing methods
 * set IsNameChanged or IsSecuritiesChanged, and setting either flag to true raises
 * BlockStockSubItemChanged, so listeners hear of each edit while the flags keep the item marked
 * for a later save. AddSecurity_by_xml fills the list for loading and sets no flag. Equality and
 * ordering use only id.
 */
using Privotec.Core;
using Privotec.Util;
using Jalsavan.Sdk;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalsavan.Sdk
{
    /// <summary>
    /// 板块的证券的代码
    /// </summary>
    public class BlockStockSubItem : IEquatable<BlockStockSubItem>, IComparable<BlockStockSubItem>
    {
        /// <summary>
        /// Counts toward IsChanged but, unlike the other two flags, raises no event when set.
        /// </summary>
        public bool IsRemove { get; set; } = false;

        public delegate void BolckStockSubItemChangedEventHandler(object sender, EventArgs args);

        //用来记录更新后的板块和延迟保存
        public List<Security> securities { get; set; } = new List<Security>();

        public string name { get; set; } = string.Empty;

        public string xn { get; set; } = string.Empty;

        public int id { get; set; } = 0;

        //如果只是这个属性发生了修改 （拖动速度需要）
        public int Version { get; set; } = 0;

        public bool Equals(BlockStockSubItem other)
        {
            // Identity is the id alone, so two items with the same id are equal even when their
            // names or lists differ.
            return this.id == other.id; 

        }

        int IComparable<BlockStockSubItem>.CompareTo(BlockStockSubItem other)
        {
            // Orders items by ascending id. Because this is an explicit interface implementation,
            // it is reachable only through IComparable<BlockStockSubItem>.
            return this.id.CompareTo(other.id);
        }

        private bool isNameChanged = false;
        private bool isSecuritiesChanged = false;

        public event BolckStockSubItemChangedEventHandler BlockStockSubItemChanged;
        private void RaiseBlockStockSubItemChangedEvent()
        {
            if (BlockStockSubItemChanged != null)
            {
                BlockStockSubItemChanged(this, new EventArgs());
            }
        }
        public void ResetState()
        {
            // Setting the flags to false raises no event, so a reset after saving is silent.
            this.IsNameChanged = this.IsSecuritiesChanged = false;
            this.IsRemove = false;
        }

        public BlockStockSubItem(string blockName, int blockid)
        {
            
                name = blockName;
                id = blockid;
            
        }

        public bool AddSecurity(Security security)
        {
            // IndexOf uses Security's equality. A security already present is not added again, and
            // the method returns false without flagging a change.
            if (securities.IndexOf(security) < 0)
            {
                securities.Add(security); 
                IsSecuritiesChanged = true;
                return true;
            }
                                    
            return false;
        }

        public bool DelSecurity(Security security)
        {
            if (securities.IndexOf(security) >= 0)
            {
                securities.Remove(security);
                IsSecuritiesChanged = true;
                return true;
            }

            return false;
        }

        /// <summary>
        /// 删除板块该分板块全部字证券
        /// </summary>
        public void RemoveAll()
        {
            // The flag is set, and the event raised, before Clear, so a handler still sees the old
            // list.
            IsSecuritiesChanged = true;
            securities.Clear();
        }

        public void ReName(string newName)
        {
            name = newName;
            IsNameChanged = true;
        }

        /// <summary>
        /// Moves the given securities to the front in the order passed. For example, A,B,C,D with
        /// [C,A] gives C,A,B,D. The caller's list object becomes the stored list, so later changes
        /// to it also change this item.
        /// </summary>
        public bool ChangeSecurityToTop(List<Security> changesecurities)
        {
            foreach (var c in changesecurities)
            {
                securities.Remove(c);
            }
            changesecurities.AddRange(securities);
            securities = changesecurities;
            IsSecuritiesChanged = true;
            return true;
        }

        /// <summary>
        /// Uses the same removal, then appends to the end: A,B,C,D with [C,A] gives B,D,C,A. The
        /// elements are copied in and the caller's list is not kept.
        /// </summary>
        public bool ChangeSecurityToDown(List<Security> changesecurities)
        {
            foreach (var c in changesecurities)
            {
                securities.Remove(c);
            }
            securities.AddRange(changesecurities);
            IsSecuritiesChanged = true;
            return true;
        }

        /// <summary>
        /// 在某个位置插入证券
        /// </summary>
        /// <param name="taget"></param>
        /// <param name="code"></param>
        /// <returns></returns>
        public bool MoveSecurityAfter(Security taget, Security code)
        {
            
            // Fails when the target is absent or when code sits at the target's own index. A code
            // not yet in the list passes this check, Remove then does nothing, and the code is
            // inserted as a new entry.
            if (securities.IndexOf(taget) < 0 || securities.IndexOf(code) == securities.IndexOf(taget))
            {
                return false ;
            }

            IsSecuritiesChanged = true;
            securities.Remove(code);

            // The target index is read after code is removed. Moving B after D in A,B,C,D finds D
            // at 2 and inserts at 3, giving A,C,D,B.
            int ins = securities.IndexOf(taget);
            if (ins++ < 0) return false;

            if (ins >= securities.Count)
            {
                securities.Add(code);
            }
            else
            {
                securities.Insert(ins, code);
            }

            return true;
        }

        public bool MoveSecurityBefore(Security taget, Security code)
        {
            
            if (securities.IndexOf(taget) < 0 || securities.IndexOf(code) == securities.IndexOf(taget))
            {
                return false;
            }
            // Insertion goes at the target's index after code is removed, so moving D before B in
            // A,B,C,D gives A,D,B,C.
            securities.Remove(code);
            IsSecuritiesChanged = true;
            int ins = securities.IndexOf(taget);

            if (ins < 0) return false;

            if (ins >= securities.Count)
            {
                securities.Add(code);
            }
            else
            {
                securities.Insert(ins, code);
            }

            return true;
        }

        public bool IsNameChanged
        {
            get
            {
                return isNameChanged;
            }
            set
            {
                isNameChanged = value;
                // Raises the event on every set to true, even when the flag was already true, so
                // each repeated edit notifies listeners.
                if (isNameChanged) RaiseBlockStockSubItemChangedEvent();
            }
        }
        public bool IsSecuritiesChanged
        {
            get
            {
                return isSecuritiesChanged;
            }
            set
            {
                isSecuritiesChanged = value;
                if (isSecuritiesChanged) RaiseBlockStockSubItemChangedEvent();
            }
        }

        /// <summary>
        /// True while any pending change, a removal mark included, has not been cleared by
        /// ResetState.
        /// </summary>
        public bool IsChanged { get { return IsNameChanged || IsSecuritiesChanged || IsRemove; } }

        public void SetXn(string Xn)
        {
            xn = Xn;
            // A change of xn is reported as a name change, as ReName does.
            IsNameChanged = true;
        }

        //从本地配置文件里读取数据的时候用 ，不产生修改事件
        public bool AddSecurity_by_xml(Security security)
        {
            if (securities.IndexOf(security) < 0)
            {
                securities.Add(security);
                return true;
            }

            return false;
        }
    }
}
