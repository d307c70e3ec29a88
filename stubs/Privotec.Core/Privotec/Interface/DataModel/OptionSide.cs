// Stand-in for the maker's framework: only the members the program calls.

namespace Privotec.Interface.DataModel
{
    /// <summary>
    /// 期权方向: 看涨或看跌; 文本是期权代码中的方向字母(C 或 P)
    /// </summary>
    public sealed class OptionSide
    {
        public static readonly OptionSide Call = new OptionSide("C");

        public static readonly OptionSide Put = new OptionSide("P");

        private readonly string _letter;

        private OptionSide(string letter)
        {
            _letter = letter;
        }

        public override string ToString() => _letter;
    }
}
