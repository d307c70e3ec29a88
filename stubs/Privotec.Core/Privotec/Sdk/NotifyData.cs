// Stand-in for the maker's framework: only the members the program calls.

namespace Privotec.Sdk
{
    /// <summary>
    /// 一条消息
    /// </summary>
    public class NotifyData
    {
        public NotifyData(int type, string title, string message, string url, string buildTime = "", string pushId = "none", string validTime = "", string funcation = "", string expand1 = "", string expand2 = "")
        {
            this.Type = type;
            this.Title = title;
            this.Message = message;
            this.Url = url;
            this.BuildTime = buildTime;
            this.PushId = pushId;
            this.Funcation = funcation;
            this.Expand1 = expand1;
        }

        public NotifyData(NotifyData other)
            : this(other.Type, other.Title, other.Message, other.Url, other.BuildTime, other.PushId, funcation: other.Funcation, expand1: other.Expand1)
        {
            this.ImgUrl = other.ImgUrl;
        }

        /// <summary>
        /// 分类 (NotificationTypes)
        /// </summary>
        public int Type { get; set; }

        /// <summary>
        /// 所属分组, 即分类
        /// </summary>
        public int GropuType => this.Type;

        public string Title { get; set; }

        public string Message { get; set; }

        public string Url { get; set; }

        public string ImgUrl { get; set; }

        public string BuildTime { get; set; }

        /// <summary>
        /// 推送号; 回执后置为 "none"
        /// </summary>
        public string PushId { get; set; }

        /// <summary>
        /// 点击时调用的本地功能, 形如 "名字" 或 "名字:参数"
        /// </summary>
        public string Funcation { get; set; }

        public string Expand1 { get; set; }

        /// <summary>
        /// 拆开功能串: 名字与参数
        /// </summary>
        public static (string fun_name, string fun_args) GetFunction(string funcation)
        {
            if (string.IsNullOrEmpty(funcation))
            {
                return (string.Empty, string.Empty);
            }
            int index = funcation.IndexOf(':');
            return index < 0 ? (funcation.Trim(), string.Empty) : (funcation.Substring(0, index).Trim(), funcation.Substring(index + 1).Trim());
        }
    }
}
