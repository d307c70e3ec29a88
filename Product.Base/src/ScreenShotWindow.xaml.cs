/*
 * Turns a captured chart into a shareable picture and sends it out. SetScreentShotInfoAsync fills
 * the bound quote text, the brush and the arrow flags for one security. SetScreenShot then renders
 * a Grid to a bitmap, and SetScreenShotImage draws that bitmap onto a larger canvas together with
 * those values, keeping the result in _bitmapSource. The copy, download and share handlers all
 * encode that one stored bitmap, so the info call has to finish before SetScreenShot: the canvas
 * reads SecurityCode, Price, PriceBrush and the arrow flags only at the moment it is drawn. Guests
 * who press share get a login prompt instead.
 */
using Privotec.Api.Quotes;
using Privotec.Cbas;
using Privotec.CompositeControl;
using Privotec.Core;
using Privotec.Core.Extension;
using Privotec.Core.Protocols;
using Privotec.Interface;
using Privotec.Sdk;
using Privotec.Sdk.Community;
using Privotec.Sdk.ModuleModel;
using Privotec.UI;
using Privotec.UI.Controls;
using Privotec.UI.HotKeys;
using Privotec.UI.StandardWindows;
using Privotec.Util;
using Jalsavan.Sdk;
using Jalsavan.Sdk.DiyArbitrage;
using Jalsavan.Sdk.StockNameQuery;
using Product.Base.ScreenShotSharing;

using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;

namespace Product.Base;

/// <summary>
/// ScreenShotWindow.xaml 的交互逻辑
/// </summary>
public partial class ScreenShotWindow : PrivotecWindow, INotifyPropertyChanged
{
    /// <summary>
    /// Raised by the string property setters; the constructor sets the DataContext to this window,
    /// so bindings in the window follow these names.
    /// </summary>
    public event PropertyChangedEventHandler PropertyChanged;

    #region 成员
    /// <summary>
    /// Both watermarks are loaded once in the constructor from the two paths below.
    /// SetScreenShotImage draws the white one under the light theme and the black one otherwise.
    /// </summary>
    private BitmapImage _blackWaterMark;
    private BitmapImage _whiteWaterMark;
    /// <summary>
    /// Set by GetLatestContent from comparing the latest price with the previous value, and read by
    /// SetScreenShotImage. When both flags are false, no arrow is drawn.
    /// </summary>
    private bool _riseArrowVisible = false;
    private bool _fallArrowVisible = false;
    /// <summary>
    /// The last composed picture at full canvas size. It stays null until SetScreenShotImage runs,
    /// and every copy, save and upload encodes it.
    /// </summary>
    private BitmapSource _bitmapSource;
    private string _tipInfo;
    private string _securityCode;
    private string _securityName;
    private string _marketOpenCloseStatus;
    private string _currentTime;
    private string _price;
    private string _riseFallValue;
    private string _riseFallPercent;

    /// <summary>
    /// Fields requested from the realtime service; the same list is passed to RealtimeReplyData so
    /// the reply is read against it. The futures_, the _byOpen and the plain rise fields are asked
    /// for because UpdateInfo picks one set by market and mode.
    /// </summary>
    private List<QuoteField> StaticListFields = new List<QuoteField>() {
             QuoteFields.security_name,
            QuoteFields.full_code,
            QuoteFields.latest,
            QuoteFields.prev_close,
            QuoteFields.sign,
             QuoteFields.futures_rise_amount,
             QuoteFields.futures_rise_percentage,
             QuoteFields.rise_amount,
             QuoteFields.rise_percentage,
             QuoteFields.rise_amount_byOpen,
             QuoteFields.rise_percentage_byOpen,
    };

    string _imgBlackPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"res\WaterMark\ScreenShotWaterMark_Black.png");
    string _imgWhitePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"res\WaterMark\ScreenShotWaterMark_White.png");
    /// <summary>
    /// True while no share is running. ShareImageBtn_Click clears it before its first await and
    /// sets it back on success or on an exception, so clicks made during an upload are ignored.
    /// </summary>
    private bool _shareCompleted = true;
    #endregion

    #region 属性

    /// <summary>
    /// Rebuilt on every read from the current account and today's date; the field only keeps the
    /// last value. It is drawn in the box at the bottom right of the capture.
    /// </summary>
    public string TipInfo
    {
        get { return _tipInfo = "@" + NewProtocol.CurrentToken.Info.Account + "  截取于" + DateTime.Now.Date.ToShortDateString(); }
    }

    /// <summary>
    /// Set by SetScreentShotInfoAsync. The share handler and SetScreenShotImage read it, the latter
    /// to swap in the DIY arbitrage name.
    /// </summary>
    public Privotec.Core.Security CurSecurity { get; set; }

    /// <summary>
    /// Starts as the raw security code; for DL, SH and ZZ options it is replaced by the option
    /// trade code when that code is not empty.
    /// </summary>
    public string SecurityCode
    {
        get { return _securityCode; }
        set { _securityCode = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("SecurityCode")); }
    }

    public string SecurityName
    {
        get { return _securityName; }
        set { _securityName = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("SecurityName")); }
    }

    public string MarketOpenCloseStatus
    {
        get { return _marketOpenCloseStatus; }
        set { _marketOpenCloseStatus = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("MarketOpenCloseStatus")); }
    }

    public string CurrentTime
    {
        get { return _currentTime; }
        set { _currentTime = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("CurrentTime")); }
    }

    public string Price
    {
        get { return _price; }
        set { _price = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Price")); }
    }

    public string RiseFallValue
    {
        get { return _riseFallValue; }
        set { _riseFallValue = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("RiseFallValue")); }
    }

    public string RiseFallPercent
    {
        get { return _riseFallPercent; }
        set { _riseFallPercent = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("RiseFallPercent")); }
    }

    public Brush PriceBrush
    {
        get { return (Brush)GetValue(PriceBrushProperty); }
        set { SetValue(PriceBrushProperty, value); }
    }

    /// <summary>
    /// Defaults to the rise brush. GetLatestContent sets it from the price comparison, then
    /// UpdateInfo sets it again from the chosen rise field's colour key. UpdateInfo always runs
    /// after it and always takes a branch, so its brush is the one that remains.
    /// </summary>
    public static readonly DependencyProperty PriceBrushProperty =
        DependencyProperty.Register(nameof(PriceBrush), typeof(Brush), typeof(ScreenShotWindow), new PropertyMetadata((Brush)Theme.Brushes[BrushKeys.DataRise]));

    /// <summary>
    /// Path of the QR picture file, loaded each time SetScreenShotImage draws.
    /// </summary>
    public string ImageUrl { get; set; }
    #endregion

    public ScreenShotWindow() : base(false, false)
    {
        InitializeComponent();
        this.HideMaxAndMinBtn();
        // Pointing the DataContext at the window itself lets the XAML bind straight to the
        // properties above.
        this.DataContext = this;
        SetTitleContent("截图分享");
        ImageUrl = AppDomain.CurrentDomain.BaseDirectory + "res/ProductRes/AppDownLoadQRSmall.png";
        _blackWaterMark = new BitmapImage(new Uri(_imgBlackPath));
        _whiteWaterMark = new BitmapImage(new Uri(_imgWhitePath));
    }

    #region 下载图片事件
    private void DownloadImageBtn_Click(object sender, RoutedEventArgs e)
    {
        try
        {
            // Configure save file dialog box
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = "图片(*.png)|*.png|图片(*.BMP)|*.bmp|图片(*.JPG)|*.jpg";
            // The default name is the prefix plus a 14-digit local timestamp; the dialog's chosen
            // filter supplies the extension.
            dlg.FileName = "期货通截图_" + DateTime.Now.ToString("yyyyMMddHHmmss");

            // Show save file dialog box
            bool? result = dlg.ShowDialog();

            // Process save file dialog box results
            if (result == true)
            {
                // The action is reported and the window closed only when the user confirms.
                // Cancelling leaves the window open.
                SaveSharedImageToFile(dlg.FileName);
                CbasControl.SendActionInPage((uint)HotKeyCmd.FuturesCloseScreenShotWindow, CbasKeyInput.NoneKey, CbasMouseInput.LeftButtonDown, new string[] { "截图", "下载" });
                Close();
            }
        }
        catch (Exception ex)
        {
            // On failure the error is logged and the window stays open.
            LogHelper.Quote.LogError("下载截图出错，错误：" + ex.ToString());
        }
    }
    #endregion

    #region 分享截图事件
    private async void ShareImageBtn_Click(object sender, RoutedEventArgs e)
    {
        #region 游客分享
        // Guests cannot share. The window closes first, and then the prompt runs synchronously on
        // the dispatcher at Send priority; pressing OK starts an account change.
        if (NewProtocol.CurrentToken.IsGuest)
        {
            this.Close();
            Application.Current.Dispatcher.Invoke(DispatcherPriority.Send, new Action(() =>
            {
                try
                {
                    var msgratio = DialogWindowShow.Show("游客账户不支持分享，请先登录账户。", "登录账户", "登录", "取消", null);
                    if (msgratio == StandardDialogResult.OK)
                    {
                        ConsoleEvents.InvokeChangeAccout();
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.Quote.LogError("截图分享登录，错误：" + ex.ToString());
                }
            }));
            return;
        }
        #endregion

        #region 社区分享
        // The flag makes a second click do nothing while a share is still awaiting the upload or
        // the URL build.
        if (_shareCompleted)
        {
            _shareCompleted = false;

            Cursor = Cursors.Wait;
            // The community tab is opened before the upload starts.
            ConsoleEvents.InvokeOpenCommunityTabEvent(false, CurSecurity);
            try
            {
                // One fixed file in the application directory; each share overwrites it before
                // uploading.
                string filePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "screenshot.png");
                SaveSharedImageToFile(filePath);
                // Any exception from the upload or the URL build lands in the catch below. That
                // catch restores the cursor and the flag and leaves this window open.
                string imgUrl = await GetImgUrlAsync(filePath);
                LogHelper.Quote.LogInfo("图片上传地址 = " + imgUrl);

                string title = "发表帖子";
                string communityUrl = HttpManager.GetReplaceUrl(UrlType.FuturesShareToCommunity);
                string url = await GetPostUrlAsync(CurSecurity, communityUrl, imgUrl);
                LogHelper.Quote.LogInfo("社区地址 = " + url);
                _shareCompleted = true;

                Cursor = Cursors.Arrow;
                // This window closes first, and then the community window opens on the built post
                // URL.
                Close();
                CommunityManager.CommunityInstance.ShowCommunityWindow(title, url, ComunityWindowType.Futures.GetDescription());
                CbasControl.SendActionInPage((uint)HotKeyCmd.FuturesShareScreenShot, CbasKeyInput.NoneKey, CbasMouseInput.LeftButtonDown, new string[] { "截图", "分享" });
            }
            catch (Exception ex)
            {
                Cursor = Cursors.Arrow;
                _shareCompleted = true;
                LogHelper.Quote.LogError("ShowCommunityWindow Error,Msg=" + ex.ToString());
            }

        }
        #endregion

    }
    #endregion

    #region 复制截图事件
    private void CopyImageBtn_Click(object sender, RoutedEventArgs e)
    {
        try
        {
            System.Drawing.Image shareImage = GetShareImage();
            System.Windows.Forms.Clipboard.SetImage(shareImage);
            CbasControl.SendActionInPage((uint)HotKeyCmd.FuturesCloseScreenShotWindow, CbasKeyInput.NoneKey, CbasMouseInput.LeftButtonDown, new string[] { "截图", "复制" });
            Close();
            LayoutWindow layoutWindow = LayoutWindowManager.GetWindowWithInCursor();
            TippBox.Show("", "截图已复制至粘贴板", layoutWindow,PlacementMode.Center, layoutWindow.ActualHeight / 8, 0,2);
        }
        catch (Exception ex)
        {
            LogHelper.Quote.LogError("复制截图出错，错误：" + ex.ToString());
        }
    }

    #endregion

    #region 获取图片URL
    /// <summary>
    /// Uploads the saved PNG as multipart form data and returns the url field of the parsed reply.
    /// The handler turns off cookie handling, so the cookie from CookieManager is sent by hand as a
    /// header on the content. The boundary is built from the current tick count in hex, and
    /// requests time out after 4000 ms.
    /// </summary>
    private async Task<string> GetImgUrlAsync(string filePath)
    {
        try
        {
            var cookie = await CookieManager.ForceGetCookie();

            string requestUrl = HttpManager.GetReplaceUrl(UrlType.FuturesShareImage);
            string boundary = "---Boundary" + DateTime.Now.Ticks.ToString("x");

            HttpClientHandler httpHandler = new HttpClientHandler
            {
                UseCookies = false,
            };
            using (var client = new HttpClient(httpHandler))
            {
                using (var content = new MultipartFormDataContent(boundary))
                {
                    client.Timeout = TimeSpan.FromMilliseconds(4000);
                    // MultipartFormDataContent sets its own Content-Type with the boundary in
                    // quotes; here that header is swapped for one with the boundary written out
                    // without quotes.
                    content.Headers.Remove("Content-Type");
                    content.Headers.TryAddWithoutValidation("Content-Type", "multipart/form-data;boundary=" + boundary);
                    content.Headers.TryAddWithoutValidation("Cookie", cookie);
                    var fStream = File.Open(filePath, FileMode.Open, FileAccess.Read);
                    // The file goes in a form part named "upload" with the file name screen.png.
                    // The file's length is given as the buffer size of the stream content.
                    content.Add(new StreamContent(fStream, (int)fStream.Length), "\"upload\"", "screen.png");

                    var result = await client.PostAsync(requestUrl, content);
                    var responsedata = await result.Content.ReadAsStringAsync();
                    fStream.Close();

                    if (responsedata != null)
                    {
                        string strReply = responsedata;
                        // The reply text is read as UploadImgResponseModel, and its data.url
                        // becomes the image address used in the post URL.
                        var imgResponse = JsonParser.Instanse.DeserializeToStr<UploadImgResponseModel>(strReply);
                        return imgResponse.data.url;
                    }
                    else
                    {
                        return null;
                    }
                }
            }
        }
        catch
        {
            // Rethrows so that ShareImageBtn_Click's catch restores its state.
            throw;
        }
    }
    #endregion

    #region 保存图片到本地 

    /// <summary>
    /// Encodes _bitmapSource as BMP or JPEG for those extensions, otherwise as PNG. FileMode.Create
    /// replaces any file already at the path.
    /// </summary>
    private void SaveSharedImageToFile(string filePath)
    {
        var bitmapSource = _bitmapSource;
        using (FileStream stream = new FileStream(filePath, FileMode.Create))
        {
            string ext = Path.GetExtension(filePath).ToLowerInvariant();
            ImageFormat format = ext == ".bmp" ? ImageFormat.BMP : (ext == ".jpg" ? ImageFormat.JPG : ImageFormat.PNG);
            CreateImage(bitmapSource, format, stream);
        }
    }
    #endregion

    #region 截图方法实现
    /// <summary>
    /// Encodes _bitmapSource to PNG in memory and decodes it as a System.Drawing.Image, the type
    /// the Windows Forms clipboard call takes.
    /// </summary>
    private System.Drawing.Image GetShareImage()
    {
        var bitmapSource = _bitmapSource;
        using (MemoryStream stream = new MemoryStream())
        {
            CreateImage(bitmapSource, ImageFormat.PNG, stream);
            stream.Position = 0;
            using (System.Drawing.Image decoded = System.Drawing.Image.FromStream(stream))
            {
                System.Drawing.Image shareImage = new System.Drawing.Bitmap(decoded);
                return shareImage;
            }
        }
    }

    private enum ImageFormat
    {
        JPG, BMP, PNG
    }

    /// <summary>
    /// Writes one frame of the bitmap with the encoder for the chosen format. Values outside the
    /// enum fall back to JPEG.
    /// </summary>
    private void CreateImage(BitmapSource bitmapSource, ImageFormat imageFormat, Stream strem)
    {
        BitmapEncoder encoder;
        switch (imageFormat)
        {
            case ImageFormat.JPG:
                encoder = new JpegBitmapEncoder();
                break;
            case ImageFormat.BMP:
                encoder = new BmpBitmapEncoder();
                break;
            case ImageFormat.PNG:
                encoder = new PngBitmapEncoder();
                break;
            default:
                {
                    encoder = new JpegBitmapEncoder();
                    break;
                }
        }

        encoder.Frames.Add(BitmapFrame.Create(bitmapSource));
        encoder.Save(strem);
    }
    #endregion

    #region 截图分享信息赋值
    /// <summary>
    /// A null dictionary returns at once and leaves earlier values in place. Otherwise it formats
    /// the price first, then picks the rise fields. Non-home futures, and home futures or options
    /// in by-previous-close mode, use the futures_ fields with RisePercent2. Home futures or
    /// options in by-open-price mode use the _byOpen fields. Everything else uses the plain rise
    /// fields with QuoteRate. The chosen branch also sets PriceBrush from that field's colour key.
    /// </summary>
    private void UpdateInfo(Dictionary<Privotec.Core.Field, object> dic, Privotec.Core.Security security)
    {

        // These stay "--" only if no branch replaces them; every branch does replace them.
        var quoteRiseStr = "--";
        var quoteRisePerStr = "--";
        if (dic == null)
            return;

        GetLatestContent(QuoteFields.latest, dic, security);

        if (MarketTypeExtension.IsNotHomeFutures(security.Market) ||
            ((MarketTypeExtension.IsHomeFutures(security.Market) || MarketTypeExtension.IsOption(security.Market)) && RiseType.ShowRiseType == RiseType.RiseFallModeType.ByPreClose))
        {
            quoteRiseStr = FieldTextConverter.Convert(security, QuoteFields.futures_rise_amount, dic, FieldValueFormat.QuoteRise);
            quoteRisePerStr = FieldTextConverter.Convert(security, QuoteFields.futures_rise_percentage, dic, FieldValueFormat.RisePercent2);
            PriceBrush = (Brush)Theme.Brushes[FieldColorKeyCoverter.Convert(security, QuoteFields.futures_rise_amount, dic)];
        }


        else if (MarketTypeExtension.IsNotHomeFutures(security.Market) ||
           ((MarketTypeExtension.IsHomeFutures(security.Market) || MarketTypeExtension.IsOption(security.Market)) && RiseType.ShowRiseType == RiseType.RiseFallModeType.ByOpenPrice))
        {
            quoteRiseStr = FieldTextConverter.Convert(security, QuoteFields.rise_amount_byOpen, dic, FieldValueFormat.QuoteRise);
            quoteRisePerStr = FieldTextConverter.Convert(security, QuoteFields.rise_percentage_byOpen, dic, FieldValueFormat.RisePercent2);
            PriceBrush = (Brush)Theme.Brushes[FieldColorKeyCoverter.Convert(security, QuoteFields.rise_amount_byOpen, dic)];
        }

        else
        {
            quoteRiseStr = FieldTextConverter.Convert(security, QuoteFields.rise_amount, dic, FieldValueFormat.QuoteRise);
            quoteRisePerStr = FieldTextConverter.Convert(security, QuoteFields.rise_percentage, dic, FieldValueFormat.QuoteRate);
            PriceBrush = (Brush)Theme.Brushes[FieldColorKeyCoverter.Convert(security, QuoteFields.rise_amount, dic)];
        }


        RiseFallValue = quoteRiseStr;
        RiseFallPercent = quoteRisePerStr;
    }

    /// <summary>
    /// If the field is missing, Price becomes "--" and the brush and arrows keep their earlier
    /// state. If the value is bad, "--" or empty, the converter's QuoteValueCustom text is used and
    /// the method returns early. Otherwise the double is formatted to the security's decimal count,
    /// falling back to 2 when the security is null or bad. For example, 3520.5 becomes "3520.50"
    /// with 2 decimals.
    /// </summary>
    private void GetLatestContent(Privotec.Core.Field id, Dictionary<Privotec.Core.Field, object> FieldData, Privotec.Core.Security security)
    {
        object result;
        string latest = "--";
        if (FieldData.TryGetValue(id, out result))
        {
            // check fields available
            if (result.IsBad() || result.ValueAsString() == "--" || result.ToString() == "")
            {
                Price = FieldTextConverter.Convert(security, QuoteFields.latest, FieldData, FieldValueFormat.QuoteValueCustom);
                return;
            }
            var tempResult = result.ValueAsDouble();
            var decimals = Privotec.Core.Security.IsNullOrBad(security) ? 2 : CodeDecimalHelper.GetCodeDecimal(security);
            latest = tempResult.ToString("F" + decimals);
            // Below the previous value shows a fall brush and a down arrow, above it shows a rise
            // arrow, and an equal value shows the neutral C5 brush with no arrow.
            var prePrice = RiseFallModeHelper.GetPreviousValue(security, FieldData);
            if (tempResult < prePrice)
            {
                PriceBrush = Theme.Brushes[BrushKeys.DataFall];
                _riseArrowVisible = false;
                _fallArrowVisible = true;
            }
            else if (tempResult > prePrice)
            {
                PriceBrush = Theme.Brushes[BrushKeys.DataRise];
                _riseArrowVisible = true;
                _fallArrowVisible = false;
            }
            else
            {
                PriceBrush = Theme.Brushes[BrushKeys.C5];
                _riseArrowVisible = false;
                _fallArrowVisible = false;
            }
        }
        Price = latest;
    }

    /// <summary>
    /// Composes the share picture. The canvas is the capture plus 12 px on each side and an info
    /// header on top with a 12 px bottom margin. For example, an 800×500 capture gives a canvas 824
    /// wide and 512 plus InfoAreaHeight tall. Drawing order sets the layering: background, header
    /// text, arrows, QR, capture, then watermark and tip over the capture, and finally its border.
    /// </summary>
    private void SetScreenShotImage(BitmapImage bitmapImage)
    {
        SizeConfig sizeConfig = new SizeConfig(bitmapImage.Width);
        double width = bitmapImage.Width + 24;
        double height = bitmapImage.Height + sizeConfig.InfoAreaHeight + 12;

        RenderTargetBitmap rtb = new RenderTargetBitmap((int)width, (int)height, 96d, 96d, PixelFormats.Default);
        DrawingVisual drawingVisual = new DrawingVisual();

        using (DrawingContext ctx = drawingVisual.RenderOpen())
        {
            ctx.DrawRectangle(Theme.Brushes[BrushKeys.F1], null, new System.Windows.Rect(0, 0, width, height));
            string nameText = SecurityCode + " " + SecurityName;
            // For DIY arbitrage markets, the contract name replaces the code and name text.
            if (MarketTypeExtension.IsDiyArbitrageMarket(CurSecurity.Market))
            {
                nameText = DiyArbitrageContractManager.TryGetDiyArbitrageInfo(CurSecurity).Name;
            }

            FormattedText nameFormattedText = ChartHelpers.GetFormattedText(nameText, Theme.Brushes[BrushKeys.C1], sizeConfig.NameFontSize);
            nameFormattedText.SetFontWeight(FontWeights.Bold);
            Point nameLocation = new Point(12, 16);
            ctx.DrawText(nameFormattedText, nameLocation);

            FormattedText timeFormattedText = ChartHelpers.GetFormattedText(MarketOpenCloseStatus + "  " + CurrentTime, Theme.Brushes[BrushKeys.Gray7], sizeConfig.TimeFontSize);
            Point timeLocation = new Point(12, sizeConfig.TimePointY);
            ctx.DrawText(timeFormattedText, timeLocation);

            FormattedText priceFormattedText = ChartHelpers.GetFormattedText(Price ?? "", PriceBrush, sizeConfig.PriceFontSize);
            priceFormattedText.SetFontWeight(FontWeights.Bold);
            Point priceLocation = new Point(12, sizeConfig.PricePointY);
            ctx.DrawText(priceFormattedText, priceLocation);

            FormattedText riseFallFormattedText = ChartHelpers.GetFormattedText(RiseFallValue + " " + RiseFallPercent, PriceBrush, sizeConfig.RiseFallFontSize);
            // The rise text starts 36 px past the measured width of the price text. The arrow
            // drawn at +22 sits in the gap between them.
            Point riseFallLocation = new Point(priceFormattedText.Width + 36, sizeConfig.RiseFallPointY);
            ctx.DrawText(riseFallFormattedText, riseFallLocation);

            if (_riseArrowVisible)
            {
                // The up arrow's tip sits 7 px above the vertical centre of the rise text and the
                // arrow extends 13 px down, so it spans from centre −7 to centre +6.
                riseFallLocation = new Point(priceFormattedText.Width + 22, sizeConfig.RiseFallPointY + riseFallFormattedText.Height / 2 - 7);
                PathGeometry pathGeometry = GetRisePathGeometry(riseFallLocation, 1d);
                ctx.DrawGeometry(Theme.Brushes[BrushKeys.DataRise], Theme.Pens.MakePen(BrushKeys.DataRise), pathGeometry);
            }

            if (_fallArrowVisible)
            {
                // The down arrow's tip sits 7 px below the centre and the arrow extends 13 px up,
                // so it spans from centre −6 to centre +7.
                riseFallLocation = new Point(priceFormattedText.Width + 22, sizeConfig.RiseFallPointY + riseFallFormattedText.Height / 2 + 7);
                PathGeometry pathGeometry = GetDownPathGeometry(riseFallLocation, 1d);
                ctx.DrawGeometry(Theme.Brushes[BrushKeys.DataFall], Theme.Pens.MakePen(BrushKeys.DataFall), pathGeometry);
            }

            // The 72×72 QR picture spans from capture width −210 to −138. The tips at −130
            // therefore start 8 px to its right.
            ctx.DrawImage(new BitmapImage(new Uri(this.ImageUrl)), new Rect(bitmapImage.Width - 210, sizeConfig.QRCodePointY - 10, 72, 72));

            FormattedText qrCodeTip1FormattedText = ChartHelpers.GetFormattedText("期货通APP扫码下载", Theme.Brushes[BrushKeys.Gray7], 12);
            Point qrCodeTip1Location = new Point(bitmapImage.Width - 130, sizeConfig.QRCodePointY);
            ctx.DrawText(qrCodeTip1FormattedText, qrCodeTip1Location);

            FormattedText qrCodeTip2FormattedText = ChartHelpers.GetFormattedText("期货通PC下载\r\nm.quoteapp.example/_pcdl", Theme.Brushes[BrushKeys.Gray7], 12);
            // The second tip has two lines and starts 19 px below the first.
            Point qrCodeTip2Location = new Point(bitmapImage.Width - 130, sizeConfig.QRCodePointY + 19);
            ctx.DrawText(qrCodeTip2FormattedText, qrCodeTip2Location);

            // The capture sits 12 px from the left, directly under the header.
            ctx.DrawImage(bitmapImage, new Rect(12, sizeConfig.InfoAreaHeight, bitmapImage.Width, bitmapImage.Height));
            if (ResourcesManager.Current.ThemeName.Equals("ThemeLight"))
            {
                // The watermark is centred on the whole canvas, not just the capture, and drawn
                // over the chart.
                ctx.DrawImage(_whiteWaterMark, new Rect(width / 2 - sizeConfig.WaterMarkWidth / 2, height / 2 - sizeConfig.WaterMarkHeight / 2, sizeConfig.WaterMarkWidth, sizeConfig.WaterMarkHeight));
            }
            else
            {
                ctx.DrawImage(_blackWaterMark, new Rect(width / 2 - sizeConfig.WaterMarkWidth / 2, height / 2 - sizeConfig.WaterMarkHeight / 2, sizeConfig.WaterMarkWidth, sizeConfig.WaterMarkHeight));
            }

            FormattedText tipFormattedText = ChartHelpers.GetFormattedText(TipInfo, Theme.Brushes[BrushKeys.Gray9], 12);
            // The tip box adds 5 px padding on each side of the text over a 35% opaque background,
            // and its right edge ends 5 px left of capture width. The text starts at 30 px above
            // the capture's bottom edge, inside the box.
            ctx.DrawRoundedRectangle(Theme.SolidColorBrushes.MakeOpacityBrush(BrushKeys.F1, 0.35), null, new Rect(bitmapImage.Width - tipFormattedText.Width - 15, sizeConfig.InfoAreaHeight + bitmapImage.Height - 35, tipFormattedText.Width + 10, tipFormattedText.Height + 10), 5, 5);
            Point tipLocation = new Point(bitmapImage.Width - tipFormattedText.Width - 10, sizeConfig.InfoAreaHeight + bitmapImage.Height - 30);
            ctx.DrawText(tipFormattedText, tipLocation);

            // The border is drawn last so nothing covers it.
            ctx.DrawRectangle(null, Theme.Pens.MakePen(BrushKeys.L2), new Rect(12, sizeConfig.InfoAreaHeight, bitmapImage.Width, bitmapImage.Height));
        }

        // Rendering at 96 dpi maps one device-independent unit to one pixel, so the canvas keeps
        // the sizes computed above.
        rtb.Render(drawingVisual);

        var pt = ScreenHelper.GetDpiAdaptiveMousePoint();
        var rt = ScreenHelper.GetDpiAdaptiveWorkingAreaFromPoint(pt);
        // Only the on-screen Image is shrunk. If the height plus 30 exceeds 70% of the working
        // area under the mouse, the height becomes 0.7×area−30 and the width scales by the same
        // ratio. For example, with an area 1000 high and an 824×800 canvas, the Image is shown
        // 690.1×670. _bitmapSource keeps its full size.
        if (rt.Height * 0.7 < height + 30)
        {
            height = rt.Height * 0.7 - 30;
            width = width * (rt.Height * 0.7 - 30) / (bitmapImage.Height + sizeConfig.InfoAreaHeight + 12);
        }

        ScreenShotImg.Width = width;
        ScreenShotImg.Height = height;
        ScreenShotImg.Source = rtb;
        _bitmapSource = rtb;
    }

    /// <summary>
    /// Builds a closed up arrow with its tip at pt. The head is 12 wide and 6 tall, and the stem is
    /// 5 wide down to 13 below pt; every offset is multiplied by scale.
    /// </summary>
    private PathGeometry GetRisePathGeometry(Point pt, double scale)
    {
        // Create subpath 1.
        PathFigure pathFigure = new PathFigure();
        pathFigure.StartPoint = pt;
        pathFigure.Segments.Add(new LineSegment(new Point(pt.X + 6 * scale, pt.Y + 6 * scale), true));
        pathFigure.Segments.Add(new LineSegment(new Point(pt.X + 2.5 * scale, pt.Y + 6 * scale), true));
        pathFigure.Segments.Add(new LineSegment(new Point(pt.X + 2.5 * scale, pt.Y + 13 * scale), true));
        pathFigure.Segments.Add(new LineSegment(new Point(pt.X - 2.5 * scale, pt.Y + 13 * scale), true));
        pathFigure.Segments.Add(new LineSegment(new Point(pt.X - 2.5 * scale, pt.Y + 6 * scale), true));
        pathFigure.Segments.Add(new LineSegment(new Point(pt.X - 6 * scale, pt.Y + 6 * scale), true));
        pathFigure.Segments.Add(new LineSegment(pt, true));


        // Create a PathGeometry to contain the figure.
        PathGeometry pathGeometry = new PathGeometry();
        pathGeometry.Figures.Add(pathFigure);
        return pathGeometry;
    }

    /// <summary>
    /// Builds the mirror shape of the rise arrow: tip at pt, head and stem reaching upward.
    /// </summary>
    private PathGeometry GetDownPathGeometry(Point pt, double scale)
    {
        // Create subpath 1.
        PathFigure pathFigure = new PathFigure();
        pathFigure.StartPoint = pt;
        pathFigure.Segments.Add(new LineSegment(new Point(pt.X - 6 * scale, pt.Y - 6 * scale), true));
        pathFigure.Segments.Add(new LineSegment(new Point(pt.X - 2.5 * scale, pt.Y - 6 * scale), true));
        pathFigure.Segments.Add(new LineSegment(new Point(pt.X - 2.5 * scale, pt.Y - 13 * scale), true));
        pathFigure.Segments.Add(new LineSegment(new Point(pt.X + 2.5 * scale, pt.Y - 13 * scale), true));
        pathFigure.Segments.Add(new LineSegment(new Point(pt.X + 2.5 * scale, pt.Y - 6 * scale), true));
        pathFigure.Segments.Add(new LineSegment(new Point(pt.X + 6 * scale, pt.Y - 6 * scale), true));
        pathFigure.Segments.Add(new LineSegment(pt, true));


        // Create a PathGeometry to contain the figure.
        PathGeometry pathGeometry = new PathGeometry();
        pathGeometry.Figures.Add(pathFigure);
        return pathGeometry;
    }
    #endregion


    #region Community

    /// <summary>
    /// Builds the community post URL from a code and a display name. Home futures, except the
    /// commodity index, use the first run of letters in the code, so "XY123" gives "XY". The
    /// Chinese variety name is read after the variety data is initialised. Option markets use the
    /// trade-code prefix. All other markets get "all" with an empty name.
    /// </summary>
    private async Task<string> GetPostUrlAsync(Privotec.Core.Security security, string communityUrl, string imgUrl)
    {
        string code;
        string codeName;

        //商品期货
        if (MarketTypeExtension.IsHomeFutures(security.Market) && !security.Market.Equals(Markets.CommodityIndex))
        {
            code = security.Code.ToString();
            Code_F futureCode = new Code_F(code);
            var results = System.Text.RegularExpressions.Regex.Matches(code, "[a-zA-Z]+");//找出字母组成的字符串
            if (results.Count > 0)
            {
                code = results[0].Value;
            }
            else
            {
                code = System.Text.RegularExpressions.Regex.Replace(code, @"[0-9]", "", RegexOptions.IgnoreCase);
            }
            await VarietyManager.InitVariety(false);
            codeName = futureCode.GetVarietyChineseName();

            // Codes containing one of these LX forms are cut down to their base letters, so "ICLX"
            // becomes "IC".
            if (code.Contains("ICLX"))
            {
                code = "IC";
            }
            else if (code.Contains("IFLX"))
            {
                code = "IF";
            }
            else if (code.Contains("IHLX"))
            {
                code = "IH";
            }
            else if (code.Contains("TLX"))
            {
                code = "T";
            }
            else if (code.Contains("TFLX"))
            {
                code = "TF";
            }
            else if (code.Contains("TSLX"))
            {
                code = "TS";
            }
        }
        else if (security.Market.IsOneOf(Markets.DLOption, Markets.SHOption, Markets.ZZOption))
        {
            //期权
            var tradeCode = await StockNameCache.Instance.AsyncGetOptionCodeByKey(security);
            var tagName = StockNameCache.Instance.GetSecurityName(security.Code.ToString());
            Regex regex = new Regex(@"\d");
            // A string with no digit gives Index 0 from the failed match. That fails the index > 0
            // test below, so the code falls back to "all" with an empty name.
            int index = regex.Match(tradeCode).Index;
            int indexTag = regex.Match(tagName).Index;

            string futureCode = string.Empty;
            string realTagName = string.Empty;
            if (index > 0 && indexTag >= 0 && tradeCode != security.Code.ToString())
            {
                // The prefix before the first digit is kept from both strings, so a trade code
                // "ab123" yields "ab". This applies only when the trade code differs from the raw
                // code.
                futureCode = new string(tradeCode.Take(index).ToArray());
                realTagName = new string(tagName.Take(indexTag).ToArray());
            }
            else
            {
                futureCode = "all";
            }

            code = futureCode;
            codeName = realTagName;

        }
        else
        {
            code = "all";
            codeName = "";
        }

        string url;
        // Without an image address only the code and name are passed into the template. Otherwise
        // the address is passed as the third argument.
        if (String.IsNullOrEmpty(imgUrl))
        {
            url = string.Format(communityUrl, code, codeName);
        }
        else
        {
            url = string.Format(communityUrl, code, codeName, imgUrl);
        }

        return url;
    }

    /// <summary>
    /// Fills the header values for one security. It sets the code, swapping in the option trade
    /// code when present, requests realtime fields, then sets the name, price and rise values.
    /// After that it sets the share button's visibility, server time and market status.
    /// </summary>
    public async Task SetScreentShotInfoAsync(Privotec.Core.Security security)
    {
        CurSecurity = security;
        SecurityCode = security.Code.ToString();
        if (security.Market.IsOneOf(Markets.DLOption, Markets.SHOption, Markets.ZZOption))
        {
            var tradeCode = await StockNameCache.Instance.AsyncGetOptionCodeByKey(security);
            if (!String.IsNullOrEmpty(tradeCode))
            {
                SecurityCode = tradeCode;
            }
        }

        var rsp_v2 = await NewProtocol.DataCenter.RequestRealtimeV2(security, StaticListFields);
        RealtimeReplyData reply = new RealtimeReplyData(rsp_v2, StaticListFields);
        // Reset runs only after RealtimeReplyData has read the response.
        rsp_v2.Reset();
        // When the reply has nothing for this security, the method returns before setting the
        // name, price, share button, time or market status.
        if (reply.data.Count == 0 || !reply.data.ContainsKey(security))
        {
            LogHelper.Quote.LogDebug("截图 DoRequest reply.data.Count == 0" + security.Code);
            return;
        }

        var dic = reply.data[security];
        SecurityName = FieldTextConverter.Convert(security, QuoteFields.security_name, dic, FieldValueFormat.Default);
        UpdateInfo(dic, security);

        // Sharing is offered for home futures, options, foreign exchange and the commodity index,
        // but not for futures DIY indexes.
        if ((MarketTypeExtension.IsHomeFutures(security.Market) || MarketTypeExtension.IsOption(security.Market) || MarketTypeExtension.IsForeignExchange(security.Market) || security.Market.IsOneOf(Markets.CommodityIndex)) && !SecurityHelper.IsFuturesDIYIndex(security))
        {
            ShareImageBtn.Visibility = Visibility.Visible;
        }
        else
        {
            ShareImageBtn.Visibility = Visibility.Collapsed;
        }

        CurrentTime = DateTimeService.ServerTime.ToString("yyyy/MM/dd HH:mm:ss") + " 北京时间";

        var tradeTimeType = await TradeTimeServer.IsTradeTime(security, DateTimeService.ServerTime);
        // Only Open, Close and Stop are mapped. Any other status leaves the previous text, which
        // starts as null.
        if (tradeTimeType == TradeTimeServer.MarketStatus.Open)
            MarketOpenCloseStatus = "开市";
        else if (tradeTimeType == TradeTimeServer.MarketStatus.Closed)
            MarketOpenCloseStatus = "闭市";
        else if (tradeTimeType == TradeTimeServer.MarketStatus.NoTrading)
            MarketOpenCloseStatus = "休市";
    }

    /// <summary>
    /// Captures the Grid into a frozen BitmapImage and hands it to SetScreenShotImage. The bitmap
    /// is sized by the Grid's ActualWidth and ActualHeight. The VisualBrush fills a rectangle
    /// placed at the descendant bounds' offset, so content beyond the actual size is cut off.
    /// </summary>
    public void SetScreenShot(Grid controlGrid)
    {
        System.Windows.Rect bounds = VisualTreeHelper.GetDescendantBounds(controlGrid);
        double width = bounds.Width + bounds.X;
        double height = bounds.Height + bounds.Y;

        RenderTargetBitmap rtb = new RenderTargetBitmap((int)controlGrid.ActualWidth, (int)controlGrid.ActualHeight, 96d, 96d, PixelFormats.Default);
        DrawingVisual drawingVisual = new DrawingVisual();
        using (DrawingContext ctx = drawingVisual.RenderOpen())
        {
            VisualBrush visualBrush = new VisualBrush(controlGrid);
            ctx.DrawRectangle(visualBrush, null, new System.Windows.Rect(new System.Windows.Point(bounds.X, bounds.Y), new System.Windows.Size(width, height)));
        }

        rtb.Render(drawingVisual);

        var bitmapImage = new BitmapImage();
        using (MemoryStream stream = new MemoryStream())
        {
            // The PNG round trip turns the RenderTargetBitmap into a BitmapImage. With OnLoad
            // caching it is decoded before the stream is disposed, and Freeze makes it read-only.
            CreateImage(rtb, ImageFormat.PNG, stream);
            bitmapImage.BeginInit();
            bitmapImage.StreamSource = stream;
            bitmapImage.CacheOption = BitmapCacheOption.OnLoad;
            bitmapImage.EndInit();
            bitmapImage.Freeze();
        }

        SetScreenShotImage(bitmapImage);
    }
    #endregion
}
