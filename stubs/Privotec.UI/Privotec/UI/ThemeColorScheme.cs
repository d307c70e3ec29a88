// Stand-in for the maker's framework: only the members the program calls.
using System.Windows;
using System.Windows.Media;

namespace Privotec.UI
{
    /// <summary>
    /// 一套配色: 名字和它的画刷/颜色资源
    /// </summary>
    public class ThemeColorScheme
    {
        public ThemeColorScheme(string name, ResourceDictionary resourceDictionary)
        {
            UniqueName = new Names { Zh_Cn = name };
            ResourceDictionary = resourceDictionary;
        }

        public Names UniqueName { get; }

        public ResourceDictionary ResourceDictionary { get; }

        public void ModifyColor(string key, Color color)
        {
            ResourceDictionary[key] = color;
        }

        public void ModifyBrush(string key, Brush brush)
        {
            ResourceDictionary[key] = brush;
        }

        public ThemeColorScheme Clone()
        {
            var copy = new ResourceDictionary();
            foreach (var key in ResourceDictionary.Keys)
            {
                copy[key] = ResourceDictionary[key];
            }
            return new ThemeColorScheme(UniqueName.Zh_Cn, copy);
        }

        public class Names
        {
            public string Zh_Cn { get; set; }
        }
    }
}
