// Stand-in for the maker's framework: only the members the program calls.
namespace Privotec.Core.Extension
{
    public static class ValueCheckExtension
    {
        /// <summary>行情值无效: null, 非数字的 double, 或空串</summary>
        public static bool IsBad(this object value)
        {
            return value == null || (value is double d && double.IsNaN(d)) || (value is string s && s.Length == 0);
        }
    }
}
