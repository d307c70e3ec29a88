// Stand-in for the CefSharp browser (the package is not served): no engine, shows nothing, loads nothing.
using System;
using System.Windows;
using System.Windows.Controls;

namespace CefSharp.Wpf
{
    /// <summary>
    /// 浏览器控件: 只记下要打开的地址, 不加载, 所以不会有加载完成或标题变化
    /// </summary>
    public class ChromiumWebBrowser : Control
    {
        public static readonly DependencyProperty TitleProperty =
            DependencyProperty.Register(nameof(Title), typeof(string), typeof(ChromiumWebBrowser), new PropertyMetadata(null, (d, e) => ((ChromiumWebBrowser)d).TitleChanged?.Invoke(d, e)));

        public string Address { get; private set; }

        public string Title
        {
            get => (string)this.GetValue(TitleProperty);
            set => this.SetValue(TitleProperty, value);
        }

        public event EventHandler<FrameLoadEndEventArgs> FrameLoadEnd;

        public event DependencyPropertyChangedEventHandler TitleChanged;

        public void Load(string url)
        {
            this.Address = url;
        }

        public void LoadHtml(string html)
        {
            this.Address = "data:text/html," + html;
        }
    }
}
