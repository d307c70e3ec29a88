// Stand-in for the maker's framework: only the members the program calls.
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using Privotec.Sdk;

namespace Privotec.UI
{
    /// <summary>
    /// 当前主题的画刷和画笔, 按画刷键取用; 没有的键取到 null
    /// </summary>
    public static class Theme
    {
        private static readonly Dictionary<string, SolidColorBrush> _brushes = new Dictionary<string, SolidColorBrush>();

        /// <summary>_brushes 里的配色画刷所属的配色名</summary>
        private static string _schemeName;

        private static readonly string[] _palette =
        {
            "#FFFFFFFF", "#FFFFD400", "#FFFF00FF", "#FF00FF00", "#FF3FA9F5", "#FFFF7F27", "#FFB97A57", "#FF7F7FFF",
            "#FFFF5050", "#FF00C0C0", "#FFC0C0C0", "#FF8080FF", "#FFFFA0A0", "#FFA0FFA0", "#FFFFFF80", "#FF8B8BFF",
        };

        /// <summary>
        /// 按当前配色 (ResourcesManager 从 config/Simple.xaml 载入并应用的; 没应用时为深色) 填配色画刷; 配色没变时不动. 调用者持有 _brushes 的锁
        /// </summary>
        private static void LoadSchemeBrushes()
        {
            var name = ResourcesManager.Current.ThemeName == "ThemeLight" ? "ThemeLight" : "ThemeDark";
            if (name == _schemeName) return;
            var scheme = ResourcesManager.Current.ColorSchemes.Find(s => s.UniqueName.Zh_Cn == name);
            if (scheme == null) return;
            _schemeName = name;
            foreach (var key in scheme.ResourceDictionary.Keys)
            {
                if (scheme.ResourceDictionary[key] is SolidColorBrush brush)
                {
                    _brushes[key.ToString()] = MakeBrush(brush.Color);
                }
            }
        }

        static Theme()
        {
            for (int i = 0; i < _palette.Length; i++)
            {
                _brushes[IndexedPalette.IndexToBrushKey(i)] = MakeBrush((Color)ColorConverter.ConvertFromString(_palette[i]));
            }
        }

        private static SolidColorBrush MakeBrush(Color color)
        {
            var brush = new SolidColorBrush(color);
            brush.Freeze();
            return brush;
        }

        public static BrushSet Brushes { get; } = new BrushSet();

        public static SolidColorBrushSet SolidColorBrushes { get; } = new SolidColorBrushSet();

        public static PenSet Pens { get; } = new PenSet();

        public static FontSet Fonts { get; } = new FontSet();

        /// <summary>
        /// 字号
        /// </summary>
        public class FontSet
        {
            public double Small => 12;

            public double FontSize28 => 28;

            /// <summary>
            /// 用默认字体生成一段可绘制的文字
            /// </summary>
            public FormattedText MakeFormattedText(string text, Brush foreground, double fontSize) => Privotec.Sdk.Helpers.MakeFormattedText(text, foreground, fontSize);
        }

        public class BrushSet
        {
            public Brush this[string key] => SolidColorBrushes[key];
        }

        public class SolidColorBrushSet
        {
            /// <summary>键对应画刷的半透明版本; 没有这个画刷时为 null</summary>
            public Brush MakeOpacityBrush(string key, double opacity)
            {
                var brush = this[key];
                if (brush == null) return null;
                var result = new SolidColorBrush(brush.Color) { Opacity = opacity };
                result.Freeze();
                return result;
            }

            public const string TempBrushKeyPrefix = "TempBrushKey.";

        /// <summary>
        /// 主题里有的画刷键
        /// </summary>
        public ICollection<string> BrushesResources
        {
            get
            {
                lock (_brushes)
                {
                    LoadSchemeBrushes();
                    return new List<string>(_brushes.Keys);
                }
            }
        }

            public SolidColorBrush this[string key]
            {
                get
                {
                    if (key == null) return null;
                    lock (_brushes)
                    {
                        LoadSchemeBrushes();
                        return _brushes.TryGetValue(key, out var brush) ? brush : null;
                    }
                }
            }

            /// <summary>
            /// 登记画刷 brushKey 按透明度档位 (OpacityN 为 N/10) 的画刷, 返回其键; 没有这个画刷时返回原键
            /// </summary>
            public string MakeOpacityBrushKey(string brushKey, string opacityKey)
            {
                var key = brushKey + "." + opacityKey;
                var brush = this[brushKey];
                if (brush == null || opacityKey == null || !opacityKey.StartsWith("Opacity") || !int.TryParse(opacityKey.Substring("Opacity".Length), out int level))
                {
                    return brushKey;
                }
                lock (_brushes)
                {
                    if (!_brushes.ContainsKey(key))
                    {
                        var opacityBrush = new SolidColorBrush(brush.Color) { Opacity = level / 10.0 };
                        opacityBrush.Freeze();
                        _brushes[key] = opacityBrush;
                        if (Application.Current != null) Application.Current.Resources[key] = opacityBrush;
                    }
                }
                return key;
            }

            /// <summary>
            /// 为颜色字符串(如 #FF0000)登记一个临时画刷键; 不是颜色的字符串不登记
            /// </summary>
            public string GetTempBrushKeyFromColorStr(string colorStr)
            {
                var key = TempBrushKeyPrefix + colorStr;
                try
                {
                    var color = (Color)ColorConverter.ConvertFromString(colorStr);
                    lock (_brushes)
                    {
                        if (!_brushes.ContainsKey(key))
                        {
                            _brushes[key] = MakeBrush(color);
                        }
                    }
                }
                catch (Exception e) when (e is FormatException || e is NotSupportedException)
                {
                }
                return key;
            }
        }

        public class PenSet
        {
            /// <summary>
            /// 用键对应的画刷做画笔; 没有这个画刷时返回 null
            /// </summary>
            public Pen MakePen(string key, double thickness = 1, DashStyle dashstyle = null)
            {
                var brush = SolidColorBrushes[key];
                if (brush == null) return null;
                var pen = new Pen(brush, thickness);
                if (dashstyle != null) pen.DashStyle = dashstyle;
                pen.Freeze();
                return pen;
            }
        }

        /// <summary>主题配色改变</summary>
        public static event Action ThemeColorChanged;

        public static void RaiseThemeColorChanged()
        {
            ThemeColorChanged?.Invoke();
        }

        /// <summary>
        /// 复制一套配色 (ResourcesManager 载入的); 没有这个名字时为 null
        /// </summary>
        public static ThemeColorScheme CloneColorScheme(string themeName)
        {
            return ResourcesManager.Current.ColorSchemes.Find(s => s.UniqueName.Zh_Cn == themeName)?.Clone();
        }
    }
}
