// Stand-in for the CefSharp browser (the package is not served): no engine, shows nothing, loads nothing.
namespace CefSharp
{
    public interface IBrowser
    {
        IFrame MainFrame { get; }
    }
}
