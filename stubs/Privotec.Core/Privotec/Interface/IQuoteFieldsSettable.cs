// Stand-in for the maker's framework: only the members the program calls.
using Privotec.Core;
namespace Privotec.Interface
{
    /// <summary>可设置显示字段的组件</summary>
    public interface IQuoteFieldsSettable
    {
        QuoteField[] Fields { get; set; }
    }
}
