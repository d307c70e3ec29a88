/*
 * Holds the distinct variables of a discrete axis; IsEmpty and Copy both work from that list.
 */
using Privotec.Sdk.Base;
using Privotec.Sdk.ModuleModel;
using Privotec.Sdk.ModuleModel.Elements;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace GalvoLin.Abstractions
{
    /// <summary>
    /// 离散坐标轴上下文数据
    /// </summary>
    public class DiscreteAxisContextData : ContextData
    {
        public static DiscreteAxisContextData Empty => new DiscreteAxisContextData(new List<IVariable>());
        public DiscreteAxisContextData(List<IVariable> data)
        {
            // Duplicates are dropped by IVariable's default equality, keeping first-seen order; a
            // null list throws.
            data = data.Distinct().ToList();
            Data = data;
        }
        public List<IVariable> Data { get; internal set; }
        public override bool IsEmpty => Data.Count == 0;

        public override ContextData Copy()
        {
            // The new list holds the same variable references, and the constructor removes
            // duplicates again.
            return new DiscreteAxisContextData(new List<IVariable>(Data));
        }
    }
}
