namespace Product.IntelligenceTrade
{
    public static class IntelliTradeHelper
    {
        /// <summary>
        /// 智能交易的皮肤名转成主题名: white 为浅色主题, 其它为深色主题
        /// </summary>
        public static string GetThemeId(string skin)
        {
            return skin == "white" ? "ThemeLight" : "ThemeDark";
        }
    }
}
