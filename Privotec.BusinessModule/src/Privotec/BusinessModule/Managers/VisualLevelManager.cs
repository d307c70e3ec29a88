/*
 * Gives each chart visual layer type a numeric level, taken as its position in one fixed list, and
 * exposes that mapping through a lazily created shared instance.
 */
using Privotec.Interface;
using System;
using System.Collections.Generic;

namespace Privotec.BusinessModule.Managers
{
    public class VisualLevelManager//画布采用可视化图层，级别越小越靠下。采用IChartVisualLevelable接口标记的对象会应用级别属性
    {
        private static VisualLevelManager _manager;
        public static VisualLevelManager Instance
        {
            get
            {
                if (_manager == null) // 如果实例不存在
                {
                    lock (_lock)
                    {
                        if (_manager == null)
                        {
                            _manager = new VisualLevelManager();
                        }
                    }
                }
                return _manager;
            }
        }
        /// <summary>
        /// The list order is the stacking order: VolumeShade gets 0, Axis 1, and ChartDebugInfo,
        /// the last of 19 entries, gets 18, so reordering entries changes which layers draw above
        /// others.
        /// </summary>
        List<VisualLevelType> _visualLevelList = new List<VisualLevelType>()
        {
            VisualLevelType.VolumeShade,
            VisualLevelType.Axis,
            VisualLevelType.InfoIcon,
            VisualLevelType.Area,
            VisualLevelType.Pack,
            VisualLevelType.Liglt,
            VisualLevelType.Comp,
            VisualLevelType.Volume,
            VisualLevelType.Conv,
            VisualLevelType.SplitLine,
            VisualLevelType.CrossLine,
            VisualLevelType.TitleInfo,
            VisualLevelType.TitleEmpty,
            VisualLevelType.MainIndicator,
            VisualLevelType.GuidingLine,
            VisualLevelType.Label,
            VisualLevelType.ViceIndicator,
            VisualLevelType.UtilPane,
            VisualLevelType.ChartDebugInfo,
        };
        VisualLevelManager()
        { 
        }
        /// <summary>
        /// A type missing from the list yields -1 from IndexOf, below every listed level.
        /// </summary>
        public int GetVisualLevel(VisualLevelType visualLevelType)
        {
            return _visualLevelList.IndexOf(visualLevelType);
        }


        /// <summary>
        /// As a static field initializer it runs before Instance is first read, so the lock object
        /// exists when the double-checked lock uses it.
        /// </summary>
        static object _lock = new object();
    }


 
}
