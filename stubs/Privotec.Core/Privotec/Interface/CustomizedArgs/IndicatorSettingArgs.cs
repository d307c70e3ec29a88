// Stand-in for the maker's framework: only the members the program calls.
using System.Collections.Generic;
using Privotec.Core;

namespace Privotec.Interface.CustomizedArgs
{
    /// <summary>指标设置变更参数: 哪个指标(包), 哪个证券和周期, 是否需要重新载入</summary>
    public class IndicatorSettingArgs
    {
        public IndicatorSettingArgs(string indicatorId, string indicatorName, Security security, Period period, int chartIndex,
            List<double> paramValues, bool isNeedReload, string windowId, string packId)
        {
            IndicatorId = indicatorId;
            IndicatorName = indicatorName;
            Security = security;
            Period = period;
            IsNeedReload = isNeedReload;
            PackId = packId;
        }

        public string IndicatorId { get; }
        public string IndicatorName { get; }
        public Security Security { get; }
        public Period Period { get; }
        public bool IsNeedReload { get; }
        public string PackId { get; }
    }
}
