/*
 * JSON shape of the futures conditional-order channel configuration. It holds a success code and
 * message and a list of items, each giving company, QS and wt_id values, integer flags for stop
 * and conditional orders, the conditional-order type and a gateway address.
 */
using System.Collections.Generic;

namespace Jalsavan.Sdk
{
    /// <summary>
    /// 期货条件单通道配置Json解析类
    /// </summary>
    public class FuturesCondition
    {
        public List<ConditionItem> listitem { get; set; } // 条件单列表项

        public string successmsg { get; set; } // 成功消息

        public string successcode { get; set; } // 成功代码
    }

    public class ConditionItem
    {
        public string company_id { get; set; } // 公司ID

        public string qs_id { get; set; } // QS ID

        public string wt_id { get; set; }

        public int can_stop { get; set; } // 是否可以设置止盈止损

        public int can_condition { get; set; } // 是否可以设置条件单

        public string condition_type { get; set; } // 条件单类型

        public string gateway_address { get; set; } // 网关地址
    }
}
