/*
 * Static predicates that classify a Security by its market and by code patterns, for order,
 * replace and index checks. The patterns are the substrings 7777, 8888 and 9999 and the suffixes
 * LX0 to LX3, combined with market tests from the core library. The out overload of
 * IsForbidFutOrder resolves a 9999 code through MainContractClass.GetMainSecurity, so its result
 * depends on the cached main-contract list.
 */
namespace Jalsavan.Sdk;

using System;
using Privotec.Core;
using Privotec.Util;

public static class SecurityHelper
{
    public static bool IsNeedFilterSecurity(Security security)
    {
        // Because && binds tighter than ||, the final term is "neither a pro-order future nor a
        // pro-order option market", and any code-pattern match returns true whatever the market.
        return security.Code.ToString().Contains("7777") || security.Code.ToString().Contains("8888") ||
               security.Code.ToString().Contains("9999") ||
               security.Code.ToString().EndsWith("LX0") || security.Code.ToString().EndsWith("LX1") ||
               security.Code.ToString().EndsWith("LX2") || security.Code.ToString().EndsWith("LX3") ||
               !security.Market.IsProOrderFuture() &&
               !security.Market.IsProOrderOption();
    }

    /// <summary>
    /// 禁止期货下单标准产品
    /// IsForbidFutOrder
    /// </summary>
    /// <param name="security">证券</param>
    /// <param name="convertSecurity">标准化的证券（LX/7777/8888）</param>
    /// <returns></returns>
    public static bool IsForbidFutOrder(Security security, out Security convertSecurity)
    {
        // Set before any check, so callers always receive a value, and the input itself when no
        // conversion happens.
        convertSecurity = security;
        var result = IsForbidFutOrder(security);
        //此处做一下兼容,就是如果是9999的产品转成主力的合约再判断；
        if (!result && security.Code.ToString().Contains("9999"))
        {
            // The single-argument check does not look for 9999, so such a code can pass it and is
            // then converted. If no main contract is found, the code is treated as forbidden.
            convertSecurity = MainContractClass.Getinstance().GetMainSecurity(security);
            if (Security.IsNullOrBad(convertSecurity))
            {
                return true;
            }
        }

        return result;
    }

    /// <summary>
    /// 禁止期货下单标准产品
    /// IsForbidFutOrder
    /// </summary>
    /// <param name="security"></param>
    /// <param name="allowOption">true为允许期权，false为不单独放开期权</param>
    /// <param name="allowArbitrage">true为允许套利合约，false为不单独放开套利合约</param>
    /// <returns></returns>
    public static bool IsForbidFutOrder(Security security, bool allowOption = true, bool allowArbitrage = true)
    {
        // Forbidden when the market is not a pro-order future, or when the code contains 7777 or
        // 8888, or ends with LX0 to LX3.
        var result =
            !security.Market.IsProOrderFuture() ||
            (security.Code.ToString().Contains("7777") || security.Code.ToString().Contains("8888") ||
             security.Code.ToString().EndsWith("LX0") || security.Code.ToString().EndsWith("LX1") ||
             security.Code.ToString().EndsWith("LX2")) ||
            security.Code.ToString().EndsWith("LX3");

        // Example: an option market that is not a pro-order future starts as true; with
        // allowOption true it becomes false, and with false it stays forbidden.
        result = allowOption ? result && !security.Market.IsProOrderOption() : result;
        result = allowArbitrage ? result && !security.Market.IsArbitrageMarket() : result;
        return result;
    }

    public static bool IsForbidFutReplace(Security security)
    {
        // Forbidden when the market is not a replace-futures market, or when it is an index-future
        // market and the code ends with LX0 to LX3.
        return !security.Market.IsReplaceFutures() ||
               (security.Market.IsIndexFuture() && (security.Code.ToString().EndsWith("LX0") ||
                                                    security.Code.ToString().EndsWith("LX1") ||
                                                    security.Code.ToString().EndsWith("LX2") ||
                                                    security.Code.ToString().EndsWith("LX3")));
    }

    public static bool IsHomeFuturesWithoutIndex(Security security)
    {
        return security.Market.IsHomeFutures() && !security.Code.ToString().Contains("8888") &&
               !security.Market.Equals(Markets.CommodityIndex);
    }

    public static bool IsTreasuryFuture(Security security)
    {
        if (Security.IsNullOrBad(security)) return false;
        return security.Market == Markets.IndexFuture && security.Code.ToString().Substring(0, 1) == "T";
    }

    public static bool IsStockIndexFuture(Security security)
    {
        if (Security.IsNullOrBad(security)) return false;
        return security.Market == Markets.IndexFuture && security.Code.ToString().Substring(0, 1) == "I";
    }

    public static bool IsFuturesDIYIndex(Security security)
    {
        // True only for these four exchanges and a code ending with 8888; all other markets return
        // false.
        if (security.Market.IsOneOf(Markets.ZhengZhouFutures, Markets.GuangZhouFutures, Markets.ShangHaiFutures,
                Markets.DaLianFutures))
        {
            if (security.Code.ToString().EndsWith("8888"))
            {
                return true;
            }
        }

        return false;
    }
}
