/*
 * One shared settings object; the settings window edits it in place and readers see the changes at
 * once.
 */
namespace Jalsavan.Sdk.DiyArbitrage
{
    /// <summary>
    /// 自定义套利设置 (本次运行内)
    /// </summary>
    public class DiyArbitrageSettingManager
    {
        public static DiyArbitrageSettingManager Instance { get; } = new DiyArbitrageSettingManager();

        public DiyArbitrageSettingConfig SettingConfig { get; } = new DiyArbitrageSettingConfig();
    }
}
