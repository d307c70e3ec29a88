// Stand-in for the maker's framework: only the members the program calls.
namespace Privotec.Sdk
{
    /// <summary>
    /// 本程序的产品信息
    /// </summary>
    public class ProductInfo
    {
        public static ProductInfo Current { get; } = new ProductInfo();

        /// <summary>
        /// 产品编号
        /// </summary>
        public string ProductId { get; set; }

        /// <summary>
        /// 产品名称(也是主窗口标题)
        /// </summary>
        public string ProductName { get; set; } = string.Empty;
    }
}
