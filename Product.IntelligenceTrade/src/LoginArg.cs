namespace Product.IntelligenceTrade
{
    /// <summary>
    /// loginaccount 请求参数
    /// </summary>
    public class LoginArg
    {
        public string Id { get; set; }

        public string CompanyId { get; set; }

        public int CounterId { get; set; }

        public string AccountId { get; set; }

        public string Password { get; set; }

        public string Pin { get; set; }
    }
}
