// Stand-in for the maker's framework: only the members the program calls.
using System.Windows.Input;

namespace Privotec.UI.Controls
{
    /// <summary>响应程序快捷键的窗口</summary>
    public class HotKeyWindow : PrivotecWindow
    {
        public static event KeyEventHandler PrivotecWindowPreviewKeyDownEvent;

        public static event KeyEventHandler PrivotecWindowKeyDownEvent;

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            PrivotecWindowPreviewKeyDownEvent?.Invoke(this, e);
            if (!e.Handled)
            {
                base.OnPreviewKeyDown(e);
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            PrivotecWindowKeyDownEvent?.Invoke(this, e);
            if (!e.Handled)
            {
                base.OnKeyDown(e);
            }
        }
    }
}
