// Stand-in for the maker's framework: only the members the program calls.
using System.Windows;

namespace Privotec.CompositeControl
{
    /// <summary>容器被拖动改变大小</summary>
    public class ThumbResizeRoutedEventArgs : RoutedEventArgs
    {
        public ThumbResizeRoutedEventArgs(DiyWidgetContainer container, DragDirection direction)
        {
            ResizeContainer = container;
            DragDirection = direction;
        }

        public DiyWidgetContainer ResizeContainer { get; }

        public DragDirection DragDirection { get; }
    }
}
