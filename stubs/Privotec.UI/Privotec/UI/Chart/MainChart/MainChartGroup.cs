// Stand-in for the maker's framework: the main chart group shows as a blank placeholder that keeps its settings.
using System.Collections.Generic;
using System.Windows.Controls;
using Privotec.Core;
using Privotec.Interface;
using Privotec.Sdk;
using Privotec.Sdk.ModuleModel;

namespace Privotec.UI.Chart.MainChart
{
    public class MainChartGroup : Widget, ISecuritySettable, IMainChartGroupParamter, IMainChartGroupPageInteractive
    {
        public MainChartGroup(LayoutWindow window)
        {
        }

        public HashSet<string> TrendIndicator { get; set; }

        public HashSet<string> TickIndicator { get; set; }

        public List<ComponentType> TrendFuncList { get; set; }

        public List<ComponentType> CandleFuncList { get; set; }

        public List<ComponentType> TickFuncList { get; set; }

        public ChartGroupBusType ChartGroupType { get; set; }

        public Security security { get; set; }

        public void InitView(string period, bool showTrend)
        {
        }

        public void SetFloatwindowDockgrid(Grid grid)
        {
        }

        public void SetZoomIndexMemoryType(ZoomIndexMemoryTypes type)
        {
        }
    }
}
