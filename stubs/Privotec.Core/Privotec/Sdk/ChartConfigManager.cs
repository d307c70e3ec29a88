// Stand-in for the maker's framework: only the members the program calls.
using System.IO;
using System.Text.Json;
using Privotec.Util;

namespace Privotec.Sdk
{
    /// <summary>
    /// 图表设置: 保存在程序目录下 users/chart_config.json
    /// </summary>
    public static class ChartConfigManager
    {
        public static string ConfigPath => Path.Combine(ApplicationHelper.BaseDirectory, "users", "chart_config.json");

        public static ChartShowConfig ChartShowConfig { get; set; } = Load();

        private static ChartShowConfig Load()
        {
            if (!File.Exists(ConfigPath))
            {
                return new ChartShowConfig();
            }
            return JsonSerializer.Deserialize<ChartShowConfig>(File.ReadAllText(ConfigPath)) ?? new ChartShowConfig();
        }

        /// <summary>图表设置的某一项变了; 这里没有订阅者</summary>
        public static void ExecuteEvent(ChartConfigEunm type)
        {
        }

        public static void SaveChartConfigFile()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(ConfigPath));
            File.WriteAllText(ConfigPath, JsonSerializer.Serialize(ChartShowConfig));
        }
    }
}
