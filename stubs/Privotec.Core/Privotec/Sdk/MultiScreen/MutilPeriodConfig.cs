// Stand-in for the maker's framework: only the members the program calls.
namespace Privotec.Sdk.MultiScreen
{
    /// <summary>一个布局窗口的多周期图配置: 配置所在的子目录名</summary>
    public class MutilPeriodConfig
    {
        public MutilPeriodConfig(string configDirectoryName)
        {
            ConfigDirectoryName = configDirectoryName;
        }

        public string ConfigDirectoryName { get; }
    }
}
