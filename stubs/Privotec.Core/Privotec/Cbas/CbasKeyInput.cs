// Stand-in for the maker's framework: telemetry, which records nothing here.
namespace Privotec.Cbas
{
    /// <summary>埋点: 按下的修饰键</summary>
    public class CbasKeyInput
    {
        public static CbasKeyInput NoneKey => new CbasKeyInput();

        public bool Ctrl_press { get; set; }

        public bool Shift_press { get; set; }

        public bool Alt_press { get; set; }
    }
}
