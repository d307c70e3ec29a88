// Stand-in for the maker's framework: only the members the program calls.
using System;

namespace Privotec.UI
{
    /// <summary>随主题配色改变外观的控件</summary>
    public interface INewThemeColorChangedInterface
    {
        /// <summary>
        /// 配色方案名; 不记配色方案的控件没有
        /// </summary>
        string ColorProfileName { get => null; set { } }

        /// <summary>
        /// 配色载入后按新配色刷新
        /// </summary>
        void OnThemeColorLoaded(object obj, EventArgs e) => this.HandleThemeColorChanged();

        void HandleThemeColorChanged();
    }
}
