// Stand-in for the maker's framework: the market.ini download, whose server is not reachable here.
using System.Threading.Tasks;

namespace Privotec.Sdk.XmlManager
{
    public static class MarketIniManager
    {
        public static Task<bool> StartInitMarketIni(bool force)
        {
            return Task.FromResult(false);
        }
    }
}
