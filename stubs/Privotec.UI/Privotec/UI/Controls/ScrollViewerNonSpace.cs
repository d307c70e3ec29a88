// Stand-in for the maker's framework: only the members the program calls.
using System.Windows.Controls;
using System.Windows.Input;

namespace Privotec.UI.Controls
{
    /// <summary>
    /// 不响应空格键翻页的滚动容器
    /// </summary>
    public class ScrollViewerNonSpace : ScrollViewer
    {
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.Key == Key.Space)
            {
                return;
            }
            base.OnKeyDown(e);
        }
    }
}
