// Stand-in for the maker's framework: the quote widgets (watch list, header, bid/ask, brief board, trades, keyboard elf) and the trade module's widgets show as blank placeholders that keep what is set on them.
using System.Collections.Generic;
using Flight.API;
using Privotec.Core;
using Privotec.Interface;

namespace Privotec.Sdk.ModuleModel
{
    public class BlankWidget : Widget, IKeyboardElf, IDiySecurityGridListType, IDiyWidget, ISecuritySettable, IkeyboardHandle, IFuturesWatchAssist, IThreeKeyBoardCustomBoardSettable
    {
        public BlankWidget(string key)
        {
            Key = key;
        }

        public string Key { get; }

        public double TransformWidth { get; set; }

        public List<WatchListType> WatchListTypes { get; set; }

        public bool IsDiyWidget { get; set; } = true;

        public Security security { get; set; }

        public bool IfShowSmallWindowButton { get; set; } = true;

        public bool IfShowTitlePanel { get; set; } = true;

        public TradeBoardType boardType { get; set; }

        public void BindToWindow(LayoutWindow window)
        {
        }

        public void OnkeyboardHandle(object sender, KeyboardElfResultCastArgs args)
        {
            security = args?.new_security;
        }
    }
}
