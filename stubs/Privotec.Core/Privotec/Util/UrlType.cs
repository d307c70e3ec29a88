// Stand-in for the maker's framework: only the members the program calls.

namespace Privotec.Util
{
    /// <summary>
    /// 程序请求的网络接口
    /// </summary>
    public enum UrlType
    {
        DownloadFile,
        GetFileInfo,
        FUTVARIETYLISTV2,
        FuturesMainContract,
        FuturesMainContractKind,
        FuturesVersion,
        GetCompanyInfo,
        GetFutureContractExpirationDate,
        GetInactiveContractInfo,
        GetServerCompany,
        Http_LevelDelayedList,
        KSP_ARBITRAGE_VARIETY,
        OPTIONVARIETY,
        OperationConfigUrl,
        OptionKindDictionaryUrl,
        SecurityCheckAccess,
        F10FUTURE,
        F10GLOBALFUTURE,
        F10OPTION,
        FuturesShareImage,
        FuturesShareToCommunity,
        GetPaiySuccess,
        Level2IndexAuth,
        Level2ShopPayment,
        PtUserInfoGetuserinfobycookie,
        VipGetVipList,
        Vip_CMERealtime,
        Vip_CMERealtimeActiveRecord,
    }
}
