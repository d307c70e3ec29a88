// Stand-in for the maker's framework: only the members the program calls.

namespace Privotec.Core
{
    /// <summary>
    /// 证券代码
    /// </summary>
    public class Code
    {
        private readonly string _code;

        public Code(string code)
        {
            _code = code ?? string.Empty;
        }

        public static implicit operator Code(string code) => new Code(code);

        public override string ToString() => _code;

        public override bool Equals(object obj) => obj is Code c && c._code == _code;

        public override int GetHashCode() => _code.GetHashCode();
    }
}
