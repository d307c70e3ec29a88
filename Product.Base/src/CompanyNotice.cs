namespace Product.Base
{
    /// <summary>
    /// 交易模块转来的期货公司公告(JSON 列表的一项)
    /// </summary>
    public class CompanyNotice
    {
        public string Id { get; set; }

        public string Title { get; set; }

        public string Content { get; set; }
    }
}
