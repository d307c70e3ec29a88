// Stand-in for the maker's framework: only the members the program calls.
namespace Privotec.Core
{
    /// <summary>
    /// 行情字段
    /// </summary>
    public class QuoteField : Field
    {
        public QuoteField(string name) : base(name)
        {
        }
    }
}
