// Stand-in for the maker's framework: only the members the program calls.
using System.Windows.Controls;
using System.Windows.Input;
using Privotec.Sdk;
using Privotec.Util;

namespace Privotec.CompositeControl
{
    /// <summary>
    /// 按键预览时报告快捷键的富文本框
    /// </summary>
    public class RichTextBoxHotKeyControl : RichTextBox
    {
        public event HotKeyActionHandler PreviewKeyDownAction;

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            e.RaiseHotKey(this.PreviewKeyDownAction, this);
            if (!e.Handled)
            {
                base.OnPreviewKeyDown(e);
            }
        }
    }
}
