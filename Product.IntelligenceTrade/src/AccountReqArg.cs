namespace Product.IntelligenceTrade
{
    /// <summary>
    /// notifyaccount / deleteaccount 请求参数
    /// </summary>
    public class AccountReqArg
    {
        public string Id { get; set; }

        public string CompanyId { get; set; }

        public int CounterId { get; set; }

        public string AccountId { get; set; }
    }
}
