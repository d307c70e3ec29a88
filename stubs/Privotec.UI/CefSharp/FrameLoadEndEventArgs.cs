// Stand-in for the CefSharp browser (the package is not served): no engine, shows nothing, loads nothing.
using System;

namespace CefSharp
{
    public class FrameLoadEndEventArgs : EventArgs
    {
        public FrameLoadEndEventArgs(IBrowser browser, IFrame frame, int httpStatusCode)
        {
            this.Browser = browser;
            this.Frame = frame;
            this.HttpStatusCode = httpStatusCode;
        }

        public IBrowser Browser { get; }

        public IFrame Frame { get; }

        public int HttpStatusCode { get; }
    }
}
