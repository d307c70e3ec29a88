// Stand-in for the maker's framework: only the members the program calls.
using System.Collections.Generic;

namespace Privotec.Core
{
    /// <summary>
    /// 各处共用的证券时区和夏令时表
    /// </summary>
    public class PublicDictionary
    {
        public static PublicDictionary instance { get; } = new PublicDictionary();

        public Dictionary<Security, int> combinecode_to_time_zone { get; } = new Dictionary<Security, int>();

        public List<Security> combinecode_to_daylight { get; } = new List<Security>();
    }
}
