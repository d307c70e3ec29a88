// Stand-in for the maker's framework: only the members the program calls.
using Privotec.Interface.PaintGridInterface;

namespace Privotec.Sdk.ModuleModel
{
    /// <summary>
    /// 按键名创建功能控件: 空白占位控件
    /// </summary>
    public static class ModuleHost
    {
        public static void Start()
        {
        }

        public static Widget CreateWidget(string key, LayoutWindow window = null)
        {
            return key == WidgetKeys.SecurityPaintBaseGrid ? new Privotec.UI.Controls.SecurityPaintGrid() : new BlankWidget(key);
        }

        /// <summary>
        /// 按键名创建非控件的功能对象(如图表组代理); 这些对象来自框架的模块程序集, 这里只有表格附加功能的代理;
        /// 图表模块不在这里, 图表组代理与功能代理是空白占位代理
        /// </summary>
        public static object CreateObject(string key, LayoutWindow window = null)
        {
            return key == WidgetKeys.PaintGridComponent ? new PaintGridComponentAgent() : key == WidgetKeys.RefactoryChartGroup || key == WidgetKeys.RefactoryComponent ? new BlankChartAgent() : null;
        }

        /// <summary>交易模块的控件. 交易模块不在这里(它是另一个进程/程序集), 所以是空白占位控件</summary>
        public static object CreatTradeWidget(string key)
        {
            return new BlankWidget(key);
        }
    }
}
