// Stand-in for the maker's framework: only the members the program calls.
namespace Privotec.Api.Quotes
{
    /// <summary>行情值显示格式</summary>
    public enum FieldValueFormat
    {
        Default,
        QuoteValueCustom,
        QuoteRise,
        QuoteRate,
        RisePercent2,
    }
}
