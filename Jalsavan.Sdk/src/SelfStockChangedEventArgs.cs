/*
 * Carries two sets of securities, one added and one removed.
 */
using Privotec.Core;
using System.Collections.Generic;

namespace Jalsavan.Sdk
{
    public class SelfStockChangedEventArgs
    {
        public IEnumerable<Security> Added { set; get; }
        public IEnumerable<Security> Removed { set; get; }
    }
}
