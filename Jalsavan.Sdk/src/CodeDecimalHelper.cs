/*
 * Finds how many decimal places a security's prices use. Custom arbitrage markets are passed to
 * DiyArbitrageContractManager. Other securities first try a per-code prefix table for their
 * market, then GetDefaultDecimal, which tries a per-market table, then the market's own
 * DecimalDigits, and returns 2 when market info is absent.
 */
using Privotec.Core;

namespace Jalsavan.Sdk;

public class CodeDecimalHelper
{
    /// <summary>
    /// 获取证券码小数位数
    /// </summary>
    /// <param name="security"></param>
    /// <returns></returns>
    public static uint GetCodeDecimal(Privotec.Core.Security security)
    {
        uint decimalDigits;
        if (security.Market.IsDiyArbitrageMarket())
        {
            decimalDigits = DiyArbitrage.DiyArbitrageContractManager.GetDiyArbitrageCodeDecimal(security);
        }
        else
        {
            var code = security.Code.ToString();
            // Tables are matched by key suffix: a market whose Info.OldID is 12 matches a key
            // ending in "_12"; without Info, or with OldID 0, the market's ToString() is used
            // instead.
            var secMarket = defaults_special_decimal.code_decimal.Keys.FirstOrDefault(p => p.ToString().EndsWith("_" + (security.Market.Info != null && security.Market.Info.OldID != 0 ? security.Market.Info.OldID.ToString() : security.Market.ToString())));
            if (secMarket != null)
            {
                var secPriceDict = defaults_special_decimal.code_decimal[secMarket];
                foreach (var item in secPriceDict)
                {
                    // The first prefix in the table's enumeration order that starts the code wins.
                    if (code.StartsWith(item.Key))
                    {
                        return item.Value;
                    }
                }
            }
            decimalDigits = GetDefaultDecimal(security);
        }
        return decimalDigits;
    }

    public static uint GetDefaultDecimal(Privotec.Core.Security security)
    {
        if (security.Market.Info == null)
        {
            return 2;
        }
        var secPrice = defaults_special_decimal.price_decimal.Keys.FirstOrDefault(p => p.ToString().EndsWith("_" + (security.Market.Info.OldID != 0 ? security.Market.Info.OldID.ToString() : security.Market.ToString())));
        if (secPrice != null)
        {
            return defaults_special_decimal.price_decimal[secPrice];
        }
        return security.Market.Info.DecimalDigits;
    }
}
