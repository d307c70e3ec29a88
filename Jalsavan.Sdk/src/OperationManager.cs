/*
 * Loads feature-setting records once from a configuration web service and answers lookups by
 * operation type. InitOperationUrl starts the download and parse and keeps the task, so
 * GetOperationConfig can wait on it when called during loading; failures are logged or turned into
 * null.
 */
using Privotec.Core.DataModel;
using Privotec.Interface;
using Privotec.UI.Core;
using Privotec.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Threading.Tasks;

namespace Jalsavan.Sdk
{
    internal class ConfigResponseData
    {
        public string code { get; set; }
        public string msg { get; set; }
        public List<OperationConfig> data { get; set; }
    }

    public class OperationConfig
    {
        public string DisplayName { get; set; }
        public string Type { get; set; }
        public int IsAvailable { get; set; }
        public String Value { get; set; }
    }
    public class OperationManager
    {
        private static OperationManager _instance = null;
        private static readonly object _lock = new object();

        /// <summary>
        /// Double-checked locking: the outer check skips the lock once the instance exists, and the
        /// inner one stops two threads that both saw null from each creating one.
        /// </summary>
        public static OperationManager Getinstance()
        {
            if (_instance == null)
            {
                lock (_lock)
                {
                    if (_instance == null)
                    {
                        _instance = new OperationManager();
                    }
                }
            }
            return _instance;
        }

        List<OperationConfig> configs = new List<OperationConfig>();

        private Task<List<OperationConfig>> _initTask; // 添加任务完成标记
        private OperationManager()
        {
        }

        public async Task InitOperationUrl()
        {
            try
            {

                _initTask = InitConfigsAsync();
                await _initTask;
            }
            catch (Exception ex)
            {
                APMLogger.AddQuoteExceptionAndLocal(ex, "OperationClass.InitOperationUrl", "");
            }
        }

        private async Task<List<OperationConfig>> InitConfigsAsync()
        {
            var task = HttpHelper.HttpGetStringAsync(HttpManager.GetReplaceUrl(UrlType.OperationConfigUrl));
            String jsonStr = await task;
            // A missing or empty reply, or one with a non-zero code, sets configs to null, which
            // later lookups treat as no match.
            configs = ParseOperationUrl(jsonStr);
            return configs;
        }

        private List<OperationConfig>? ParseOperationUrl(string jsonStr)
        {
            if (string.IsNullOrEmpty(jsonStr)) return null;
            ConfigResponseData? responseData = JsonParser.Instanse.DeserializeToStr<ConfigResponseData>(jsonStr);
            // Only code "0" counts as success; anything else yields null rather than throwing.
            if (responseData == null || responseData.code != "0") return null;
            return responseData.data;
        }

        public async Task<OperationConfig?> GetOperationConfig(FutureOperationType type)
        {
            try
            {
                // Awaits a load still in progress; if InitOperationUrl was never called, the
                // lookup runs against the empty initial list and returns null.
                if (_initTask != null && !_initTask.IsCompleted)
                {
                    await _initTask;
                }
                // Compares Type with the enum member's name, case-sensitively; the first match
                // wins.
                return configs?.FirstOrDefault(o => o.Type != null && o.Type.Equals(type.ToString()));
            }
            catch
            {
                return null;
            }
        }
    }
}
