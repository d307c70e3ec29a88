// Stand-in for the maker's framework: only the members the program calls.
using System.Windows.Controls;

namespace Privotec.Core.ExtensionMethods
{
    public static class TextBlockExtension
    {
        /// <summary>文字取自界面文字资源键; 键为空时清空</summary>
        public static void SetUIText(this TextBlock textBlock, string key)
        {
            if (string.IsNullOrEmpty(key))
            {
                textBlock.ClearValue(TextBlock.TextProperty);
                return;
            }
            textBlock.SetResourceReference(TextBlock.TextProperty, key);
        }
    }
}
