// Stand-in for the CefSharp browser (the package is not served): no engine, shows nothing, loads nothing.
using System;

namespace CefSharp
{
    public class FrameLoadEndEventArgs : EventArgs
    {
        public IBrowser Browser { get; }
    }
}
