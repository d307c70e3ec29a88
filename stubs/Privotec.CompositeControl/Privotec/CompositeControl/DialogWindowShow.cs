// Stand-in for the maker's framework: only the members the program calls.
using System.Windows;
using Privotec.UI.StandardWindows;

namespace Privotec.CompositeControl
{
    /// <summary>
    /// 常用对话窗的显示入口; 模态时返回按下的按钮
    /// </summary>
    public static class DialogWindowShow
    {
        public static StandardDialogResult Show(string contentText, string title = "提示", string leftButtonText = "确定", string rightButtonText = "取消", Window owner = null, FrameworkElement relativeElement = null, bool isModal = true, bool hasNoTip = false)
        {
            var vm = new DialogWindowViewModel { Title = title, ContentText = contentText, LeftButtonText = leftButtonText, RightButtonText = rightButtonText, HasNoTip = hasNoTip };
            return Show(vm, owner, relativeElement, isModal);
        }

        public static StandardDialogResult Show(DialogWindowViewModel viewModel, Window owner, FrameworkElement relativeElement, bool isModal = true)
        {
            var window = new DialogWindow(DialogWindowType.OnlyTextContent, viewModel);
            return ShowWindow(window, owner, relativeElement, isModal);
        }

        /// <summary>
        /// 带"不再提示"选框的对话窗
        /// </summary>
        public static StandardDialogResult NoTipShow(string contentText, out bool noTip, string title = "提示", string leftButtonText = "确定", string rightButtonText = "取消", Window owner = null, FrameworkElement relativeElement = null, bool isModal = true)
        {
            var vm = new DialogWindowViewModel { Title = title, ContentText = contentText, LeftButtonText = leftButtonText, RightButtonText = rightButtonText, HasNoTip = true };
            var window = new DialogWindow(DialogWindowType.OnlyTextContent, vm);
            var result = ShowWindow(window, owner, relativeElement, isModal);
            noTip = window.IsNoTipChecked;
            return result;
        }

        /// <summary>
        /// 只有左按钮的对话窗
        /// </summary>
        public static StandardDialogResult OnlyLeftButtonShow(string contentText, Window owner = null, FrameworkElement relativeElement = null, string title = "提示", string leftButtonText = "确定")
        {
            var vm = new DialogWindowViewModel { Title = title, ContentText = contentText, LeftButtonText = leftButtonText, RightButtonText = null };
            return Show(vm, owner, relativeElement);
        }

        private static StandardDialogResult ShowWindow(DialogWindow window, Window owner, FrameworkElement relativeElement, bool isModal)
        {
            owner ??= relativeElement == null ? Application.Current?.MainWindow : Window.GetWindow(relativeElement);
            if (owner != null && owner.IsVisible)
            {
                window.Owner = owner;
            }
            if (!isModal)
            {
                window.Show();
                return StandardDialogResult.None;
            }
            return window.ShowDialog();
        }
    }
}
