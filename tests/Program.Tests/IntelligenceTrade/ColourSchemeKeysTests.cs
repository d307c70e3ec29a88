using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Privotec.UI;
using Product.IntelligenceTrade;
using Xunit;

namespace Program.Tests.IntelligenceTrade
{
    /// <summary>
    /// The skin the host names (start argument or setskin) picks a colour scheme of the shipped config/Simple.xaml;
    /// each scheme carries every brush and font-size key the screens bind to and the text box style the
    /// custom-spread editor reads, so no binding of either skin stays blank.
    /// </summary>
    public class ColourSchemeKeysTests
    {
        [Fact]
        public void EachSkinsSchemeCarriesEveryKeyTheScreensRead()
        {
            XNamespace x = "http://schemas.microsoft.com/winfx/2006/xaml";
            var root = XDocument.Load(Path.Combine(AppContext.BaseDirectory, "config", "Simple.xaml")).Root;
            var named = typeof(BrushKeys).GetFields().Concat(typeof(FontKeys).GetFields())
                .Select(f => (string)f.GetRawConstantValue()).Append("PaddingSetableTextBox").ToList();
            foreach (var skin in new[] { "black", "white" })
            {
                var scheme = root.Elements().Single(e => (string)e.Attribute(x + "Key") == IntelliTradeHelper.GetThemeId(skin));
                var keys = scheme.Elements().Select(e => (string)e.Attribute(x + "Key")).ToHashSet();
                Assert.Empty(named.Where(k => !keys.Contains(k)));
            }
        }
    }
}
