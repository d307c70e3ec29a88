// Stand-in for the maker's framework: only the members the program calls.
using System;

namespace Privotec.Interface
{
    /// <summary>
    /// 要播放的声音
    /// </summary>
    public class SoundParameter
    {
        public Uri SoundUri { get; set; }
    }
}
