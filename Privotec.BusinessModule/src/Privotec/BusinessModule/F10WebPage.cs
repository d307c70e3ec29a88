/*
 * Loads the fundamentals web page for the current security into an embedded browser that is
 * created on first use, and adds helpers that build blurred overlay wrappers. Setting the
 * security, the control becoming visible, or a theme change all lead to SetCefWinformUrl. That
 * method creates the browser if needed, builds an address for the market and navigates to it.
 * While the control is hidden, navigation waits until it becomes visible. After each frame
 * finishes loading, a script hides the page's search element. The two blur helpers use the same
 * background brush, magnification and radius.
 */
using CefSharp;
using Privotec.Core;
using Privotec.Interface;
using Privotec.Sdk;
using Privotec.Sdk.WebIntegration;
using Privotec.UI;
using Privotec.UI.Controls;
using Privotec.Util;
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using Jalsavan.Sdk;

namespace Privotec.BusinessModule
{
    public class F10WebPage : UserControl, ISecuritySettable, IGroupable, INewThemeColorChangedInterface, IDisposable
    {
        /// <summary>
        /// Write-only way to navigate to any address; it builds a browser on first use with the
        /// base address as its starting Url.
        /// </summary>
        public string NavigateUrl
        {
            set
            {
                if (_cefWinform == null)
                {
                    _cefWinform = new CefWPFBrowser(DispatchType.Important)
                    {
                        Background = Theme.Brushes[BrushKeys.Gray1],
                        Url = url
                    };
                    boder.Child = _cefWinform;
                    _cefWinform.CefWebBrowser.FrameLoadEnd += WebBrowser_FrameLoadEnd;
                }
                _cefWinform.nagevite(value);
            }
        }
        /// <summary>
        /// Script run after each frame load: it hides every element whose class attribute is
        /// exactly "search fr".
        /// </summary>
        const string WEB_HIDE_F10CONTROL = "var aEle=document.getElementsByTagName('*');var result=[];for(var i=0;i<aEle.length;i++){if(aEle[i].className==\"search fr\"){　aEle[i].style=\"display:none;\"}}";
        public Security security
        {
            get => _security;
            set
            {
                if (_security != value)
                {
                    _security = value;
                    // While hidden, only the field changes; F10WebPage_IsVisibleChanged navigates
                    // once the control is shown, so hidden pages make no requests.
                    if (IsVisible)
                        SetCefWinformUrl();
                }
            }
        }
        public WidgetGroup CastGroup { get; set; }
        Border boder = new Border();
        public F10WebPage()
        {
            // The border is the fixed content; the browser is put inside it later by
            // SetCefWinformUrl or NavigateUrl.
            IsVisibleChanged += F10WebPage_IsVisibleChanged;
            Content = boder;
        }

        private string url = $"http://f10.stockdata.example/";
        private CefWPFBrowser _cefWinform = null;

        public Security _security = Security.BadSecurity;
        /// <summary>
        /// Builds the page address from the security's market and navigates to it; it is called
        /// again on every visibility, security or theme change.
        /// </summary>
        void SetCefWinformUrl()
        {
            if (_cefWinform == null)
            {
                _cefWinform = new CefWPFBrowser(DispatchType.Important, DispatchType.Cef)
                {
                    Background = Theme.Brushes[BrushKeys.Gray1],
                    Url = url
                };
                // The load-end handler is attached only when the browser is first created,
                // so it is never attached twice.
                boder.Child = _cefWinform;
                _cefWinform.CefWebBrowser.FrameLoadEnd += WebBrowser_FrameLoadEnd;
            }
            // With no valid security, the browser still exists but keeps its current page.
            if (Security.IsNullOrBad(_security))
                return;
            var code = $"{_security.Code}";
            // The base address already ends in a slash, so for code X this gives the base, then X;
            // the fallback branch later adds a trailing slash.
            string urlStr = Path.Combine(url, code);
            string codeName = FuturesKindTypeClass.GetMainContractTypeStr(_security.Code.ToString());

            // A-shares, bonds, B-shares and the UKQBYG market use a path made of the parent
            // market's old id and the code.
            if (_security.Market.IsOneOfShanghaiShenzhenStockA() || _security.Market.IsOneofBonds() || _security.Market.IsOneOfStockB() || _security.Market.IsOneOf(Markets.UKQBYG))
            {
                if (Market.IsNullOrBad(_security.Market))
                {
                    return;
                }

                var id = _security.Market.ParentMarket.Info.OldID;
                urlStr = $"{url}{id}/{_security.Code}/";
            }
            else if (_security.Market.IsHomeFutures())
            {
                // Futures, options and CME pages use configured address templates; the last
                // argument is "white" under ThemeLight and "grey" otherwise.
                urlStr = string.Format(HttpManager.GetReplaceUrl(UrlType.F10FUTURE), _security.Code, ResourcesManager.Current.ThemeName.Equals("ThemeLight") ? "white" : "grey");
            }
            else if (_security.Market.IsOption())
            {
                var code2 = $"{_security.Code}";
                if (_security.Market.Equals(Markets.SHANGFOption) || _security.Market.Equals(Markets.SHENFOption))
                {
                    // For these two option markets, a cached option code replaces the raw code
                    // when the lookup returns a non-empty value.
                    string optionCode = Jalsavan.Sdk.StockNameQuery.StockNameCache.Instance.GetOptionCodeByKey(_security);
                    if (!string.IsNullOrEmpty(optionCode))
                        code2 = optionCode;
                }
                urlStr = string.Format(HttpManager.GetReplaceUrl(UrlType.F10OPTION), code2, ResourcesManager.Current.ThemeName.Equals("ThemeLight") ? "white" : "grey");
            }
            else if (_security.Market.IsCMERealtimeMarket())
            {
                // Newer markets put the market's own string form into the address; older ones use
                // their old numeric id.
                urlStr = string.Format(HttpManager.GetReplaceUrl(UrlType.F10GLOBALFUTURE), _security.Market.IsNewMarket() ? _security.Market + "" : _security.Market.Info.OldID + "", _security.Code, ResourcesManager.Current.ThemeName.Equals("ThemeLight") ? "white" : "grey");
            }
            else
            {
                urlStr += "/";
            }
            _cefWinform.nagevite(urlStr);
        }
        private void F10WebPage_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if ((bool)e.NewValue)
            {
                SetCefWinformUrl();
            }
        }

        private void WebBrowser_FrameLoadEnd(object sender, FrameLoadEndEventArgs e)
        {
            if (_cefWinform == null)
            {
                return;
            }
            // Runs on the main frame every time any frame finishes loading, so the search element
            // stays hidden after reloads.
            e.Browser.MainFrame.ExecuteJavaScriptAsync(WEB_HIDE_F10CONTROL);
        }

        public void HandleThemeColorChanged()
        {
            // Rebuilding the address picks up the new white/grey parameter for template-based
            // pages.
            SetCefWinformUrl();
        }

        public void Dispose() 
        {
            _cefWinform?.CefDisposed();
        }
    }

    public static class BlurryExtension
    {
        /// <summary>
        /// Wraps element in a blur control that blurs groundContainer, which defaults to the main
        /// window.
        /// </summary>
        public static BlurryUserControl MakeBlurry(this UIElement element, UIElement groundContainer = null)
        {
            var blurryWrapper = new BlurryUserControl();
            blurryWrapper.SetBackgroundKey(Theme.SolidColorBrushes.MakeOpacityBrushKey(BrushKeys.F3, OpacityKeys.Opacity7));
            if (groundContainer == null)
            {
                groundContainer = Application.Current.MainWindow;
            }

            blurryWrapper.BlurContainer = groundContainer;
            blurryWrapper.Magnification = 0.25;
            blurryWrapper.BlurRadius = 5;
            blurryWrapper.Content = element;
            return blurryWrapper;
        }

        /// <summary>
        /// Same settings as MakeBlurry but with no content; the default ground is the main window's
        /// content rather than the window itself.
        /// </summary>
        public static BlurryUserControl MakeBlurryLayer(this UIElement groundContainer)
        {
            var blurryWrapper = new BlurryUserControl();
            blurryWrapper.SetBackgroundKey(Theme.SolidColorBrushes.MakeOpacityBrushKey(BrushKeys.F3, OpacityKeys.Opacity7));
            if (groundContainer == null)
            {
                groundContainer = Application.Current.MainWindow.Content as UIElement;
            }

            blurryWrapper.BlurContainer = groundContainer;
            blurryWrapper.Magnification = 0.25;
            blurryWrapper.BlurRadius = 5;
            return blurryWrapper;
        }
    }
}
