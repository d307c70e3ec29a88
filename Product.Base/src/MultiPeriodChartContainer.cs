/*
 * Builds its child widget lazily: MakeWidget passes the stored section name and index to the
 * supplied factory, caches the result and sets it as the Border's child.
 */
using System;
using System.Windows.Controls;
using Privotec.Sdk.ModuleModel;

namespace Product.Base
{
    /// <summary>
    /// 다중 시간초 차트를 동적으로 생성하는 컨테이너 클래스
    /// </summary>
    public class MultiPeriodChartContainer : Border
    {
        private string _sectionName;
        private int _index;
        private Func<string, int, Widget> CreateChartGroup;
        private Widget _chartGroup;


        public bool IsExsistChartGroup => _chartGroup != null;
        public Widget ChartGroup => _chartGroup;

        public MultiPeriodChartContainer(string sectionName, int index, Func<string, int, Widget> createChartGroup)
        {
            _sectionName = sectionName;
            _index = index;
            CreateChartGroup = createChartGroup;
        }

        public void MakeWidget()
        {
            // Repeated calls reuse the first non-null widget; a null factory result leaves the
            // container empty and is retried next call.
            if (_chartGroup == null)
            {
                _chartGroup = CreateChartGroup(_sectionName, _index);
                base.Child = _chartGroup;
            }
        }
    }
}
