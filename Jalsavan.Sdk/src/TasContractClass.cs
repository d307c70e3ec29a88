/*
 * Caches the TAS security list, requested from the data center as a sorted collection when
 * GetCacheTasContractSecutiry finds the cache empty. IsTasContract checks membership in that cache
 * and returns false until it has loaded.
 */
namespace Jalsavan.Sdk;

using System;
using System.Collections.Generic;
using Privotec.Core;
using Privotec.Core.Protocols;
using Privotec.Util;
using System.Linq;
using System.Threading.Tasks;

public class TasContractClass
{
    private static TasContractClass _instance;

    public static TasContractClass Getinstance()
    {
        if (_instance == null)
        {
            _instance = new TasContractClass();
        }

        return _instance;
    }

    private List<Security> _mainContractSecurities = new List<Security>();

    private TasContractClass()
    {
    }

    public async Task<List<Security>> GetCacheTasContractSecutiry()
    {
        if (_mainContractSecurities.Count == 0)
            await GetTasContract();

        return _mainContractSecurities;
    }

    private async Task GetTasContract()
    {
        try
        {
            SortArgs args = new SortArgs(0, 0, SortOrder.Descending, QuoteFields.full_code);
            var rsp_v2 =
                await Privotec.Core.DataCenterExtension.RequestSortedCollectionV2(NewProtocol.DataCenter, Blocks.TasSecurities.id, args);
            SortedCollectionReplyData reply =
                new SortedCollectionReplyData(rsp_v2, args);
            // Replaced only on success; after a failure the old list stays, and if it is empty the
            // next cache call requests again.
            _mainContractSecurities = reply.securities;
            LogHelper.Quote.LogInfo("加载TAS合约");
        }
        catch (Exception ex)
        {
            LogHelper.Quote.LogInfo("TAS合约加载失败：" + ex.Message);
        }
    }

    public bool IsTasContract(Security security)
    {
        return _mainContractSecurities.Contains(security);
    }
}
