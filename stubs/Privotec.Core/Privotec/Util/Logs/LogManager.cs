// Stand-in for the maker's framework: only the members the program calls.
namespace Privotec.Util.Logs
{
    public static class LogManager
    {
        public static LoggerModel CurrentLoggerModel { get; } = new LoggerModel();
    }
}
