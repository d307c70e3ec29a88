// Stand-in for the maker's framework: only the members the program calls.
namespace Privotec.Sdk
{
    /// <summary>自定义页发给功能的事件</summary>
    public enum DiyEventType
    {
        OnApplyTemplate,
        TabItemPreviewMouseLeftButtonDown,
        TabItemMouseMove,
        TabItemPreviewMouseLeftButtonUp,
    }
}
