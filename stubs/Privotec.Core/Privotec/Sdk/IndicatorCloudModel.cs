// Stand-in for the maker's framework: only the members the program calls.
using System.Collections.Generic;

namespace Privotec.Sdk
{
    /// <summary>
    /// 指标参数的云端(UGC)模型
    /// </summary>
    public static class IndicatorCloudModel
    {
        /// <summary>
        /// 云端保存的一个参数: 名字和值
        /// </summary>
        public class UGCIndicatorParamModel
        {
            public string ParamName { get; set; }
            public double Default { get; set; }
        }

        /// <summary>
        /// 一个周期的参数和线样式
        /// </summary>
        public class UGCIndicatorPeriodModel
        {
            public List<UGCIndicatorParamModel> ParamsList { get; set; }
            public List<IndicatorLineInfoModel> LineStyleList { get; set; }
        }

        /// <summary>
        /// 一个指标在各周期的参数和线样式
        /// </summary>
        public class UGCIndicatorExtrasModel
        {
            public Dictionary<string, UGCIndicatorPeriodModel> IndicatorPeriodDic { get; set; }
        }

        /// <summary>
        /// 云端条目的元数据: 条目标识和业务键(指标标识)
        /// </summary>
        public class UGCMetaModel
        {
            public string MetaId { get; set; }
            public string BizKey { get; set; }
        }

        /// <summary>
        /// 批量查询的一条结果: 元数据和内容(UGCIndicatorExtrasModel 的 JSON)
        /// </summary>
        public class UGCBatchFindReturnModel
        {
            public UGCMetaModel MetaModel { get; set; }
            public string Data { get; set; }
        }

        /// <summary>
        /// 推送: 某客户端改了(或删了)某条目
        /// </summary>
        public class GMSIndicatorPushModel
        {
            public string ClientId { get; set; }
            public string MetaId { get; set; }
            public string Version { get; set; }
        }
    }
}
