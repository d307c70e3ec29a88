// Stand-in for the maker's framework: only the members the program calls.
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace Privotec.UI.Controls
{
    public static class VisualTreeExtension
    {
        /// <summary>
        /// 可视树里全部 T 类型的后代 (深度优先)
        /// </summary>
        public static IEnumerable<T> FindVisualChildren<T>(this DependencyObject parent) where T : DependencyObject
        {
            if (parent == null)
            {
                yield break;
            }
            int count = VisualTreeHelper.GetChildrenCount(parent);
            for (int i = 0; i < count; i++)
            {
                var child = VisualTreeHelper.GetChild(parent, i);
                if (child is T found)
                {
                    yield return found;
                }
                foreach (var deeper in FindVisualChildren<T>(child))
                {
                    yield return deeper;
                }
            }
        }
    }
}
