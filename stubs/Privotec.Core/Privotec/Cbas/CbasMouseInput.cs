// Stand-in for the maker's framework: telemetry, which records nothing here.
namespace Privotec.Cbas
{
    /// <summary>埋点: 鼠标输入</summary>
    public class CbasMouseInput
    {
        public static CbasMouseInput NoneMouse => new CbasMouseInput();

        public static CbasMouseInput LeftButtonDown => new CbasMouseInput { Left_value = CbasUserInput.left_click };

        public CbasUserInput Left_value { get; set; }
    }
}
