// Stand-in for the maker's framework: only the members the program calls.

namespace Privotec.Core
{
    /// <summary>
    /// 证券: 市场加代码; 市场和代码都相同即同一证券
    /// </summary>
    public class Security
    {
        public static readonly Security BadSecurity = new Security(Market.BadMarket, new Code(string.Empty));

        public Security(Market market, Code code)
        {
            Market = market ?? Market.BadMarket;
            Code = code ?? new Code(string.Empty);
        }

        public Security(string market, string code) : this(Market.Parse(market), new Code(code))
        {
        }

        public Market Market { get; }

        public Code Code { get; }

        public bool IsBad => Market.IsBad || string.IsNullOrEmpty(Code.ToString());

        public bool IsOtcFund() => Market.IsOtcFund();

        public static bool IsNullOrBad(Security security) => security is null || security.IsBad;

        public static bool IsGood(Security security) => !IsNullOrBad(security);

        public override bool Equals(object obj) => obj is Security s && s.Market.Equals(Market) && s.Code.Equals(Code);

        public override int GetHashCode() => Market.GetHashCode() * 31 + Code.GetHashCode();

        public static bool operator ==(Security lhs, Security rhs) => ReferenceEquals(lhs, rhs) || (lhs is not null && lhs.Equals(rhs));

        public static bool operator !=(Security lhs, Security rhs) => !(lhs == rhs);

        public override string ToString() => $"{Market}:{Code}";

        /// <summary>解析 ToString 的格式 "市场:代码"; 格式不对时为 BadSecurity</summary>
        public static Security FromString(string text)
        {
            if (string.IsNullOrEmpty(text)) return BadSecurity;
            int i = text.IndexOf(':');
            if (i <= 0 || i == text.Length - 1) return BadSecurity;
            return new Security(text.Substring(0, i).Trim(), text.Substring(i + 1).Trim());
        }
    }
}
