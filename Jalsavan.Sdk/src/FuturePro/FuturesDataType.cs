namespace Jalsavan.Sdk.FuturePro
{ 
    /// <summary>
    /// 期货数据类型
    /// </summary>
    public enum FuturesDataType
    {
        /// <summary>
        /// 全量期货公司柜台地址
        /// </summary>
        [System.ComponentModel.Description("全量期货公司柜台地址")]
        COMPANIESDETAIL =  0,

        /// <summary>
        /// 品种信息
        /// </summary>
        [System.ComponentModel.Description("品种信息")]
        SECURITYINFO = 1,

        /// <summary>
        /// 主力合约
        /// </summary>
        [System.ComponentModel.Description("主力合约")]
        MAINCONTRACT = 2,

        /// <summary>
        /// sdk条件单
        /// </summary>
        [System.ComponentModel.Description("SDK条件单")]
        CONDITION = 3,

        /// <summary>
        /// 期权
        /// </summary>
        [System.ComponentModel.Description("期权")]
        OPTION = 4,

        /// <summary>
        /// 期权品种
        /// </summary>
        [System.ComponentModel.Description("期权品种")]
        OPTIONVARIETY = 5,

        /// <summary>
        /// 期商版本号
        /// </summary>
        [System.ComponentModel.Description("期商版本号")]
        COMPANYVERSION = 6,

        /// <summary>
        /// 行情端合约列表
        /// </summary>
        [System.ComponentModel.Description("行情端合约列表")]
        CONTRACTINFOS = 7,

        /// <summary>
        /// 套利品种
        /// </summary>
        [System.ComponentModel.Description("套利品种")]
        ARBITRAGEVARIETY = 8,

        /// <summary>
        /// 标准套利合约列表
        /// </summary>
        [System.ComponentModel.Description("标准套利合约列表")]
        ARBITRAGECONTRACTINFOS = 9,

        /// <summary>
        /// 标准套利行情代码字典
        /// </summary>
        [System.ComponentModel.Description("标准套利行情代码字典")]
        ARBITRAGEQUOTECODEDIC = 10,

        /// <summary>
        /// 行业分类
        /// </summary>
        [System.ComponentModel.Description("行业分类")]
        INDUSTRY = 11
    }
}
