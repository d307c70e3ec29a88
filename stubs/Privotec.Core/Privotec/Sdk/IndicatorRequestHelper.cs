// Stand-in for the maker's framework: only the members the program calls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Privotec.Sdk
{
    /// <summary>
    /// 指标参数云端(UGC)接口的替身: 只答得出本次运行保存过的参数, 其余如同云端没有数据
    /// </summary>
    public static class IndicatorRequestHelper
    {
        private static readonly object _lock = new object();
        private static readonly Dictionary<string, IndicatorCloudModel.UGCBatchFindReturnModel> _store = new Dictionary<string, IndicatorCloudModel.UGCBatchFindReturnModel>();

        /// <summary>
        /// 已取到的云端参数
        /// </summary>
        public static List<IndicatorCloudModel.UGCBatchFindReturnModel> UgcIndicatorMetaModelList { get; set; } = new List<IndicatorCloudModel.UGCBatchFindReturnModel>();

        public static Task<List<IndicatorCloudModel.UGCMetaModel>> RequestIndicatorParameterMetaListAsync()
        {
            lock (_lock)
            {
                return Task.FromResult(_store.Values.Select(v => new IndicatorCloudModel.UGCMetaModel { MetaId = v.MetaModel.MetaId, BizKey = v.MetaModel.BizKey }).ToList());
            }
        }

        public static Task<List<IndicatorCloudModel.UGCBatchFindReturnModel>> RequestIndicatorParameterDetailAsync(List<IndicatorCloudModel.UGCMetaModel> metaModels)
        {
            var result = new List<IndicatorCloudModel.UGCBatchFindReturnModel>();
            if (metaModels == null) return Task.FromResult(result);
            lock (_lock)
            {
                foreach (var meta in metaModels)
                {
                    var found = _store.Values.FirstOrDefault(v => v.MetaModel.MetaId == meta?.MetaId);
                    if (found != null)
                    {
                        result.Add(new IndicatorCloudModel.UGCBatchFindReturnModel
                        {
                            MetaModel = new IndicatorCloudModel.UGCMetaModel { MetaId = found.MetaModel.MetaId, BizKey = found.MetaModel.BizKey },
                            Data = found.Data,
                        });
                    }
                }
            }
            return Task.FromResult(result);
        }

        public static Task SaveIndicatorCloudParameterAsync(string indicatorId, string extrasJson)
        {
            if (string.IsNullOrEmpty(indicatorId)) return Task.CompletedTask;
            lock (_lock)
            {
                var metaId = _store.TryGetValue(indicatorId, out var old) ? old.MetaModel.MetaId : Guid.NewGuid().ToString("N");
                _store[indicatorId] = new IndicatorCloudModel.UGCBatchFindReturnModel
                {
                    MetaModel = new IndicatorCloudModel.UGCMetaModel { MetaId = metaId, BizKey = indicatorId },
                    Data = extrasJson,
                };
            }
            return Task.CompletedTask;
        }

        public static Task DeleteIndicatorUGCParameterAsync(string indicatorId)
        {
            if (string.IsNullOrEmpty(indicatorId)) return Task.CompletedTask;
            lock (_lock)
            {
                _store.Remove(indicatorId);
            }
            return Task.CompletedTask;
        }
    }
}
