// Stand-in for the maker's framework: only the members the program calls.
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace Privotec.UI.Controls
{
    /// <summary>
    /// 程序的弹出层: 按键交给全局处理
    /// </summary>
    public class PrivotecPopUp : Popup
    {
        public static event KeyEventHandler PrivotecPopUpPreviewKeyDownEvent;

        public static event KeyEventHandler PrivotecPopUpKeyDownEvent;

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            PrivotecPopUpPreviewKeyDownEvent?.Invoke(this, e);
            if (!e.Handled)
            {
                base.OnPreviewKeyDown(e);
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            PrivotecPopUpKeyDownEvent?.Invoke(this, e);
            if (!e.Handled)
            {
                base.OnKeyDown(e);
            }
        }
    }
}
