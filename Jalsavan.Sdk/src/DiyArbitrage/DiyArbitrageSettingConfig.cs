namespace Jalsavan.Sdk.DiyArbitrage
{
    /// <summary>
    /// 自定义套利的下单设置
    /// </summary>
    public class DiyArbitrageSettingConfig
    {
        /// <summary>
        /// 最多追单次数
        /// </summary>
        public int MaxFollowCount { get; set; } = 10;

        /// <summary>
        /// 追单跳数
        /// </summary>
        public int FollowTickAmount { get; set; } = 1;
    }
}
