/*
 * Maps a contract code to a Security in market UUAM and checks two feature switches, one by a flag
 * file and one by operation config.
 */
using Privotec.Core;
using Privotec.Util;
using System;
using System.IO;
using System.Threading.Tasks;

namespace Jalsavan.Sdk.DiyArbitrage
{
    public class DiyArbitrageHelper
    {
        public static Security GetSecurity(string codeStr)
        {
            return new Security(Markets.UUAM, codeStr);
        }

        public static bool IsArbitrageTradeEnable()
        {
            string flag = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "users", "ArbitrageTradeEnable.txt");
            if (File.Exists(flag))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// With no config returned, quotes count as enabled.
        /// </summary>
        public static async Task<bool> IsArbitrageQuoteEnable()
        {
            var config = await OperationManager.Getinstance().GetOperationConfig(FutureOperationType.DiyArbitrageQuote);
            if (config != null)
            {
                return config.IsAvailable == 1;
            }
            return true;
        }
    }
}
