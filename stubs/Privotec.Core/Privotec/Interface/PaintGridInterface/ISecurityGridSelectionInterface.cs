// Stand-in for the maker's framework: only the members the program calls.
using System;
using System.Collections.Generic;
using Privotec.Core;

namespace Privotec.Interface.PaintGridInterface
{
    public interface ISecurityGridSelectionInterface
    {
        /// <summary>
        /// 选中的证券 (按选择顺序)
        /// </summary>
        List<Security> SelectedSecurities { get; }

        event EventHandler SecuritySelectionChanged;
    }
}
