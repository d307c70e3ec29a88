// Stand-in for the maker's framework: telemetry, which records nothing here.
using Privotec.Cbas;

namespace Privotec.Sdk
{
    /// <summary>埋点上报; 这里不上报</summary>
    public static class CbasControl
    {
        public static void SendActionAnywhere(int actionId, string pageName, CbasKeyInput keyInput, CbasMouseInput mouseInput, CbasBurying burying = CbasBurying.Default, object data = null, params string[] param)
        {
        }

        /// <summary>在当前页面上的行为</summary>
        public static void SendActionInPage(uint actionId, CbasKeyInput keyInput, CbasMouseInput mouseInput, params string[] param)
        {
        }

        /// <summary>在当前页面上的一次曝光 (窗口, 板块等)</summary>
        public static void SendActionInPage(uint actionId, CbasBurying burying, params string[] param)
        {
        }
    }
}
