// Stand-in for the maker's framework: only the members the program calls.
using Privotec.Sdk.ConsoleModule;

namespace Privotec.Sdk
{
    public static class ConsoleCommands
    {
        public static ConsoleCommand keyboard_elf_result_cast { get; } = new ConsoleCommand(nameof(keyboard_elf_result_cast));

        public static ConsoleCommand MSSaveInSingleWindow { get; } = new ConsoleCommand(nameof(MSSaveInSingleWindow));

        /// <summary>激活行情页的子页(参数 sub_page_path_args)</summary>
        public static ConsoleCommand quotation_active_sub_page_tabitem { get; } = new ConsoleCommand(nameof(quotation_active_sub_page_tabitem));
    }
}
