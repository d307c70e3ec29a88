/*
 * Maps a security's market to a benchmark index for comparison. get_releated_security returns the
 * index security, and get_releated_security_name returns its display name. Both walk the same
 * branches in the same order, so the name and the security agree.
 */
using System;

namespace Privotec.BusinessModule
{
    using Privotec.Core;

    public class releted_security_manager
    {
        public static Security get_releated_security(Security src)
        {
            // Shenzhen markets are split by code: a code whose text starts with "300", such as
            // 300123, picks sz_cyb_market, while 000001 picks sz_index.
            if (src.Market.IsOneOf(Markets.ShenzhenStockA, Markets.ShenzhenStockB, Markets.ShenzhenBond, Markets.ShenzhenFund, Markets.ShenzhenIndex))
            {
                if (src.Code.ToString().IndexOf("300") == 0)
                {  
                    return releated_securites.sz_cyb_market;
                }
                else
                {
                    return releated_securites.sz_index;
                }
            }
            else if (src.Market.IsOneOf(Markets.UsaAmes, Markets.UsaIndex,Markets.UsaNasdaqQ,Markets.UsaNasdaqS,Markets.UsaNyse))
            {
                // All five listed US markets share a single index.
                return releated_securites.usa_index;
            }
            else if (src.Market.IsOneOfHongkong())
            {
                return releated_securites.hongkong_index;
            }
            else if (src.Market.IsOneOf(Markets.NewThreeBoardA, Markets.NewThreeBoardB, Markets.NewThreeBoardT))
            {
                return releated_securites.three_board_make_market_index;
            }
            else if (src.Market.IsOneOf(Markets.UKQBYG))
            {
                return releated_securites.uk_market_index;
            }
            else
            {
                // Any market not matched by an earlier branch falls back to sh_index.
                return releated_securites.sh_index;
            }
        }

        /// <summary>
        /// Must mirror get_releated_security branch for branch; changing one without the other
        /// makes the returned name disagree with the returned security.
        /// </summary>
        public static string get_releated_security_name(Security src)
        {
            if (src.Market.IsOneOf(Markets.ShenzhenStockA, Markets.ShenzhenStockB, Markets.ShenzhenBond, Markets.ShenzhenFund, Markets.ShenzhenIndex))
            {
                if (src.Code.ToString().IndexOf("300") == 0)
                {
                    return "创业板指";
                }
                else
                {
                    return "深证成指";
                }
            }
            else if (src.Market.IsOneOf(Markets.UsaAmes, Markets.UsaIndex, Markets.UsaNasdaqQ, Markets.UsaNasdaqS, Markets.UsaNyse))
            {
                return "道琼斯指数";
            }
            else if (src.Market.IsOneOfHongkong())
            {
                return "恒生指数";
            }
            else if (src.Market.IsOneOf(Markets.NewThreeBoardA, Markets.NewThreeBoardB, Markets.NewThreeBoardT))
            {
                return "三板做市";
            }
            else if (src.Market.IsOneOf(Markets.UKQBYG))
            {
                return "伦敦金融时报100指数";
            }
            else
            {
                return "上证指数";
            }
        }
    }
}
