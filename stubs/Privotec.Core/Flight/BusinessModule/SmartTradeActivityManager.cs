// Stand-in for the maker's framework: only the members the program calls.
namespace Flight.BusinessModule
{
    /// <summary>上报智能交易活动进度; 这里不上报</summary>
    public static class SmartTradeActivityManager
    {
        public static void UploadActivitiesProgress(bool isExit)
        {
        }
    }
}
