// Stand-in for the maker's framework: telemetry, which records nothing here.
using System;
using Privotec.Cbas;

namespace Privotec.Sdk
{
    /// <summary>埋点上报; 这里不上报, 只把每次上报交给 Sent 的订阅者 (没有则丢弃)</summary>
    public static class CbasControl
    {
        /// <summary>一次上报: 行为号, 页面 (当前页时为 null), 参数</summary>
        public static event Action<uint, string, string[]> Sent;

        public static void SendActionAnywhere(int actionId, string pageName, CbasKeyInput keyInput, CbasMouseInput mouseInput, CbasBurying burying = CbasBurying.Default, object data = null, params string[] param)
        {
            Sent?.Invoke((uint)actionId, pageName, param ?? new string[0]);
        }

        /// <summary>在当前页面上的行为</summary>
        public static void SendActionInPage(uint actionId, CbasKeyInput keyInput, CbasMouseInput mouseInput, params string[] param)
        {
            Sent?.Invoke(actionId, null, param ?? new string[0]);
        }

        /// <summary>在当前页面上的一次曝光 (窗口, 板块等)</summary>
        public static void SendActionInPage(uint actionId, CbasBurying burying, params string[] param)
        {
            Sent?.Invoke(actionId, null, param ?? new string[0]);
        }
    }
}
