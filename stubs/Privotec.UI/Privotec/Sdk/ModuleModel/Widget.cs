// Stand-in for the maker's framework: only the members the program calls.
using System.Windows;
using System.Windows.Controls;
using Privotec.Interface;

namespace Privotec.Sdk.ModuleModel
{
    /// <summary>
    /// 可放进布局的功能模块(控件)
    /// </summary>
    public class Widget : UserControl, IGroupable
    {
        /// <summary>联动分组</summary>
        public WidgetGroup CastGroup { get; set; }

        /// <summary>创建时用的模块键</summary>
        public string WidgetKey { get; set; }

        /// <summary>模块的内容元素</summary>
        public UIElement Child
        {
            get => this.Content as UIElement;
            set => this.Content = value;
        }

        /// <summary>所在的布局窗口; 不在布局窗口里时为 null</summary>
        public LayoutWindow GetOwnerWindow()
        {
            return Window.GetWindow(this) as LayoutWindow;
        }

        /// <summary>是否是逻辑密封控件的成员</summary>
        public virtual bool isLogicSealMember { get; set; }

        public virtual void MarketChanged(string market)
        {
        }

        public virtual void StartDataFeed()
        {
        }

        public virtual void StopDataFeed()
        {
        }

        public virtual void Dispose()
        {
        }
    }
}
