// Stand-in for the maker's framework: only the members the program calls.
using System;

namespace Privotec.CompositeControl
{
    /// <summary>容器里移除了一个组件</summary>
    public class WidgetRemovedEventArgs : EventArgs
    {
        public WidgetRemovedEventArgs(object removedWidget)
        {
            RemovedWidget = removedWidget;
        }

        public object RemovedWidget { get; }
    }
}
