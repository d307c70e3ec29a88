// Stand-in for the maker's framework: only the members the program calls.
namespace Privotec.Util.Logs
{
    public class LoggerModel
    {
        public string LogFilePath { get; set; }

        public bool Enable { get; set; }
    }
}
