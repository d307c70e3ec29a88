// Stand-in for the maker's framework: only the members the program calls.
using System;
using System.Collections.Generic;

namespace Privotec.Sdk.ModuleModel
{
    /// <summary>
    /// 按键名创建功能控件. 没有登记的键得到空白占位控件
    /// </summary>
    public static class ModuleHost
    {
        private static readonly Dictionary<string, Func<LayoutWindow, Widget>> s_factories = new Dictionary<string, Func<LayoutWindow, Widget>>();

        public static bool IsStarted { get; private set; }

        public static void Start()
        {
            IsStarted = true;
        }

        public static void Register(string key, Func<LayoutWindow, Widget> factory)
        {
            lock (s_factories)
            {
                s_factories[key] = factory;
            }
        }

        public static Widget CreateWidget(string key, LayoutWindow window = null)
        {
            Func<LayoutWindow, Widget> factory;
            lock (s_factories)
            {
                s_factories.TryGetValue(key, out factory);
            }
            if (factory != null)
            {
                return factory(window);
            }
            return key == WidgetKeys.SecurityPaintBaseGrid ? new Privotec.UI.Controls.SecurityPaintGrid() : new BlankWidget(key);
        }

        /// <summary>
        /// 按键名创建非控件的功能对象(如图表组代理); 这些对象来自框架的模块程序集, 这里只有表格附加功能的代理, 其余返回 null
        /// </summary>
        public static object CreateObject(string key, LayoutWindow window = null)
        {
            return key == WidgetKeys.PaintGridComponent ? new Privotec.Interface.PaintGridInterface.PaintGridComponentAgent() : null;
        }

        /// <summary>交易模块的控件. 交易模块不在这里(它是另一个进程/程序集), 所以创建不出来, 返回 null</summary>
        public static object CreatTradeWidget(string key)
        {
            return null;
        }
    }
}
