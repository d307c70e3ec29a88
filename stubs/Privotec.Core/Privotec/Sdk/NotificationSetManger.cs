// Stand-in for the maker's framework: only the members the program calls.
using System.Collections.Generic;

namespace Privotec.Sdk
{
    /// <summary>
    /// 各分类的消息开关 (如 "Subscrip" 订阅, "popuWindow" 弹窗); 未设过的开关为开
    /// </summary>
    public class NotificationSetManger
    {
        public static NotificationSetManger Current { get; } = new NotificationSetManger();

        private readonly Dictionary<(int, string), bool> _values = new Dictionary<(int, string), bool>();

        public bool GetValue(int type, string key)
        {
            return !this._values.TryGetValue((type, key), out bool value) || value;
        }

        public void SetValue(int type, string key, bool value)
        {
            this._values[(type, key)] = value;
        }
    }
}
