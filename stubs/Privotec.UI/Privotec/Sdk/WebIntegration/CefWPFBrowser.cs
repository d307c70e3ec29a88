// Stand-in for the maker's framework: only the members the program calls.
using System.Windows.Controls;
using CefSharp.Wpf;

namespace Privotec.Sdk.WebIntegration
{
    /// <summary>
    /// 内嵌网页: 包着浏览器控件
    /// </summary>
    public class CefWPFBrowser : Border
    {
        public CefWPFBrowser(params DispatchType[] dispatchTypes)
        {
            this.CefWebBrowser = new ChromiumWebBrowser();
            this.Child = this.CefWebBrowser;
        }

        public ChromiumWebBrowser CefWebBrowser { get; private set; }

        /// <summary>
        /// 起始地址: 设置时打开
        /// </summary>
        public string Url
        {
            get => this.CefWebBrowser?.Address;
            set => this.nagevite(value);
        }

        public void nagevite(string url)
        {
            this.CefWebBrowser?.Load(url);
        }

        public void loadHtml(string html)
        {
            this.CefWebBrowser?.LoadHtml(html);
        }

        public void CefDisposed()
        {
            this.Child = null;
            this.CefWebBrowser = null;
        }
    }
}
