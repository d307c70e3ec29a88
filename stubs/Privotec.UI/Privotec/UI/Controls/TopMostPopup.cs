// Stand-in for the maker's framework: only the members the program calls.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;

namespace Privotec.UI.Controls
{
    /// <summary>
    /// 提示气泡: 内容外套一层按画刷键着色的边框
    /// </summary>
    public class TopMostPopup : Popup
    {
        public TopMostPopup(UIElement content, Color arrowColor, string backgroundKey, string borderBrushKey, bool staysOpen)
        {
            var border = new Border { Child = content, BorderThickness = new Thickness(1), Padding = new Thickness(8, 4, 8, 4), CornerRadius = new CornerRadius(2) };
            border.SetResourceReference(Border.BackgroundProperty, backgroundKey);
            border.SetResourceReference(Border.BorderBrushProperty, borderBrushKey);
            this.Child = border;
            this.StaysOpen = staysOpen;
            this.AllowsTransparency = true;
        }

        /// <summary>是否置于所有窗口之上</summary>
        public bool Topmost { get; set; }

        /// <summary>弹出时是否激活</summary>
        public bool IsActiovePop { get; set; }
    }
}
