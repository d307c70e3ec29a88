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
            return factory != null ? factory(window) : new BlankWidget(key);
        }

        /// <summary>
        /// 按键名创建非控件的功能对象(如图表组代理); 这些对象来自框架的模块程序集, 这里没有, 返回 null
        /// </summary>
        public static object CreateObject(string key, LayoutWindow window = null)
        {
            return null;
        }

        /// <summary>交易模块的控件; 与 CreateWidget 同样按键名创建</summary>
        public static object CreatTradeWidget(string key)
        {
            return CreateWidget(key);
        }
    }
}
