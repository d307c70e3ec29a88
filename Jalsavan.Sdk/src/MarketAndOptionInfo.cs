namespace Jalsavan.Sdk
{
    /// <summary>
    /// 市场变化事件委托
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public delegate void MarketChangedEventHandler(object sender, MarketChangedEventArgs e);

   /// <summary>
   /// 期权方向
   /// </summary>
    public enum OptionSide
    {
        /// <summary>
        /// 看涨
        /// </summary>
        [System.ComponentModel.Description("看涨")]
        C,
        /// <summary>
        /// 看跌
        /// </summary>
        [System.ComponentModel.Description("看跌")]
        P
    }

    /// <summary>
    /// 证券操作位
    /// </summary>
    public enum SecurityCheckAccessEnum
    {
        /// <summary>
        /// 自选板块名称
        /// </summary>
        [System.ComponentModel.Description("自选板块名称")]
        OptionalPlateNameEditing = 349,
        /// <summary>
        /// 指标代码
        /// </summary>
        [System.ComponentModel.Description("指标代码")]
        PointerCodeEditing = 350,
        /// <summary>
        /// 指标名称
        /// </summary>
        [System.ComponentModel.Description("指标名称")]
        PointerNameEditing = 351,
        /// <summary>
        /// 分时便签
        /// </summary>
        [System.ComponentModel.Description("分时便签")]
        TrendNoteEditing = 352,
        /// <summary>
        /// 自定义模板
        /// </summary>
        [System.ComponentModel.Description("自定义模板")]
        DiyTemplateEditing = 353,
        /// <summary>
        /// 多账户备注
        /// </summary>
        [System.ComponentModel.Description("多账户备注")]
        MulitAccountMark = 354,
        /// <summary>
        /// 多账户分组
        /// </summary>
        [System.ComponentModel.Description("多账户分组")]
        MulitAccountGroup = 355,
        /// <summary>
        /// 指标分组
        /// </summary>
        [System.ComponentModel.Description("指标分组")]
        PointerGroupEditing = 356,
        /// <summary>
        /// 画线标注
        /// </summary>
        [System.ComponentModel.Description("画线标注")]
        DrawLineText = 508,
        /// <summary>
        /// 指标参数
        /// </summary>
        [System.ComponentModel.Description("指标参数")]
        PointerParamNameEditing = 549,
        /// <summary>
        /// 指标说明
        /// </summary>
        [System.ComponentModel.Description("指标说明")]
        PointerDescriptionEditing = 548,
        /// <summary>
        /// 指标汇总
        /// </summary>
        [System.ComponentModel.Description("指标汇总")]
        PointerAggregation = 550
    }
}
