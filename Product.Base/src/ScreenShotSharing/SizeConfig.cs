namespace Product.Base.ScreenShotSharing
{
    /// <summary>
    /// 分享图顶部信息区的字号和各行位置, 以及水印大小; 截图窄于 800 时按比例缩小(最小 0.6 倍)
    /// </summary>
    public class SizeConfig
    {
        public SizeConfig(double captureWidth)
        {
            double scale = captureWidth >= 800 ? 1 : System.Math.Max(0.6, captureWidth / 800);
            NameFontSize = 18 * scale;
            TimeFontSize = 12 * scale;
            PriceFontSize = 28 * scale;
            RiseFallFontSize = 16 * scale;
            TimePointY = 16 + 28 * scale;
            PricePointY = TimePointY + 22 * scale;
            RiseFallPointY = PricePointY + 10 * scale;
            QRCodePointY = 26;
            InfoAreaHeight = System.Math.Max(QRCodePointY + 72, PricePointY + 44 * scale);
            WaterMarkWidth = 240 * scale;
            WaterMarkHeight = 60 * scale;
        }

        public double InfoAreaHeight { get; }

        public double NameFontSize { get; }

        public double TimeFontSize { get; }

        public double TimePointY { get; }

        public double PriceFontSize { get; }

        public double PricePointY { get; }

        public double RiseFallFontSize { get; }

        public double RiseFallPointY { get; }

        public double QRCodePointY { get; }

        public double WaterMarkWidth { get; }

        public double WaterMarkHeight { get; }
    }
}
