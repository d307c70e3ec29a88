namespace Product.IntelligenceTrade
{
    /// <summary>
    /// 程序启动参数: account= / password= / skin=
    /// </summary>
    public class StartupInfo
    {
        public string Account { get; set; }

        public string Password { get; set; }

        public string Skin { get; set; }
    }
}
