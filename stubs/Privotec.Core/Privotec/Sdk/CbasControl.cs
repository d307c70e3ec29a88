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
    }
}
