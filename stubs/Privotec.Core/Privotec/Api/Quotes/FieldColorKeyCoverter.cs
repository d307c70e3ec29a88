// Stand-in for the maker's framework: only the members the program calls.
using System.Collections.Generic;
using Privotec.Core;
using Privotec.Core.Protocols;
using Privotec.UI;

namespace Privotec.Api.Quotes
{
    /// <summary>涨跌值对应的画刷键: 正为涨色, 负为跌色, 其余为平色</summary>
    public static class FieldColorKeyCoverter
    {
        public static string Convert(Security security, Field field, Dictionary<Field, object> data)
        {
            if (data != null && data.TryGetValue(field, out var value) && value.TryValueAsDouble(out var number))
            {
                if (number > 0) return BrushKeys.DataRise;
                if (number < 0) return BrushKeys.DataFall;
            }
            return BrushKeys.DataUnchanged;
        }
    }
}
