// Stand-in for the maker's framework: only the members the program calls.
namespace Privotec.Core
{
    /// <summary>
    /// 行情字段表
    /// </summary>
    public static class QuoteFields
    {
        public static readonly QuoteField close = new QuoteField("close");
        public static readonly QuoteField prev_close = new QuoteField("prev_close");
        public static readonly QuoteField security_name = new QuoteField("security_name");
        public static readonly QuoteField original_code = new QuoteField("original_code");
        public static readonly QuoteField full_code = new QuoteField("full_code");
        public static readonly QuoteField option_expire_day = new QuoteField("option_expire_day");
        public static readonly QuoteField option_exercise_day = new QuoteField("option_exercise_day");
        public static readonly QuoteField latest = new QuoteField("latest");
        public static readonly QuoteField unusual_type = new QuoteField("unusual_type");
        public static readonly QuoteField rise_percentage = new QuoteField("rise_percentage");
        public static readonly QuoteField transaction_amount = new QuoteField("transaction_amount");
        public static readonly QuoteField ZHANGDIFU_5D = new QuoteField("ZHANGDIFU_5D");
        public static readonly QuoteField sign = new QuoteField("sign");
        public static readonly QuoteField futures_rise_amount = new QuoteField("futures_rise_amount");
        public static readonly QuoteField futures_rise_percentage = new QuoteField("futures_rise_percentage");
        public static readonly QuoteField rise_amount = new QuoteField("rise_amount");
        public static readonly QuoteField rise_amount_byOpen = new QuoteField("rise_amount_byOpen");
        public static readonly QuoteField rise_percentage_byOpen = new QuoteField("rise_percentage_byOpen");
        public static readonly QuoteField position_increase_daily = new QuoteField("position_increase_daily");
    }
}
