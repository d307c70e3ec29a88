// Stand-in for the maker's framework: only the members the program calls.
namespace Privotec.UI.StandardWindows
{
    public enum MessageTipWindowType
    {
        Default,
        NoActionButton,
        OnlyHeader,
        HeaderWithLink,
        InforPushWithLink,
        InforPushWithBtn,
        PromptShort,
    }
}
