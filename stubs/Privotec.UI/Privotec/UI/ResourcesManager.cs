// Stand-in for the maker's framework: only the members the program calls.
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Markup;
using Privotec.Util;

namespace Privotec.UI
{
    /// <summary>
    /// 主题资源: config/Simple.xaml 是一个 ResourceDictionary, 其中每个以主题名为键的 ResourceDictionary 是一套配色
    /// </summary>
    public class ResourcesManager
    {
        public static ResourcesManager Current { get; } = new ResourcesManager();

        public string SimpleXamlPath => Path.Combine(ApplicationHelper.BaseDirectory, "config", "Simple.xaml");

        public List<ThemeColorScheme> ColorSchemes { get; } = new List<ThemeColorScheme>();

        public string ThemeName { get; private set; } = "";

        public void Init()
        {
            ColorSchemes.Clear();
            if (!File.Exists(SimpleXamlPath))
            {
                return;
            }
            using (var stream = File.OpenRead(SimpleXamlPath))
            {
                var dictionary = (ResourceDictionary)XamlReader.Load(stream);
                foreach (var key in dictionary.Keys)
                {
                    if (dictionary[key] is ResourceDictionary scheme)
                    {
                        ColorSchemes.Add(new ThemeColorScheme(key.ToString(), scheme));
                    }
                }
            }
        }

        public void Apply(ResourceDictionary resources, string themeId, string lang, string baseFontSize, string fontWeight)
        {
            var scheme = ColorSchemes.Find(s => s.UniqueName.Zh_Cn == themeId);
            if (scheme != null)
            {
                ApplyColorScheme(resources, scheme);
            }
        }

        public void ApplyColorScheme(ResourceDictionary resources, ThemeColorScheme scheme)
        {
            foreach (var key in scheme.ResourceDictionary.Keys)
            {
                resources[key] = scheme.ResourceDictionary[key];
            }
            ThemeName = scheme.UniqueName.Zh_Cn;
        }
    }
}
