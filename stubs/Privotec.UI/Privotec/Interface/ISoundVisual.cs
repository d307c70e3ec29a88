// Stand-in for the maker's framework: only the members the program calls.
using System.Collections.Generic;

namespace Privotec.Interface
{
    /// <summary>
    /// 声音
    /// </summary>
    public interface ISoundVisual : IPaintDrawingVisual
    {
        List<SoundParameter> Paramters { get; set; }
    }
}
