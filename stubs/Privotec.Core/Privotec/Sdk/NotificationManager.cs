// Stand-in for the maker's framework: only the members the program calls.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Privotec.Sdk
{
    /// <summary>
    /// 消息中心: 收到的消息按分类存放; 来消息与界面开关变化经两个静态委托传递
    /// </summary>
    public class NotificationManager
    {
        public static EventHandler<NotifyIncomeArgs> NotifyIncomeFirst;

        public static EventHandler<NotifyUiArgs> NotifyUI;

        private static NotificationManager _current;

        public static NotificationManager Current => _current ??= new NotificationManager();

        private NotificationManager()
        {
            NotifyIncomeFirst += this.OnNotifyIncome;
        }

        /// <summary>
        /// 各分类的消息
        /// </summary>
        public List<NotifyGroupData> ListDataList { get; } = new List<NotifyGroupData>();

        private void OnNotifyIncome(object sender, NotifyIncomeArgs e)
        {
            if (e?.data == null)
            {
                return;
            }
            var group = this.ListDataList.FirstOrDefault(g => g.GroupType == e.data.GropuType);
            if (group == null)
            {
                group = new NotifyGroupData { GroupType = e.data.GropuType };
                this.ListDataList.Add(group);
            }
            group.DataList.Add(e.data);
        }

        /// <summary>
        /// 消息时间: 毫秒或秒时间戳 (本地时间), 或可解析的时间文字; 都不是则为最小时间
        /// </summary>
        public static DateTime TimeSpanToDateTime(string time)
        {
            if (long.TryParse(time, out long stamp))
            {
                return Privotec.Util.converter.to_datetime(stamp);
            }
            return DateTime.TryParse(time, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime parsed) ? parsed : DateTime.MinValue;
        }
    }
}
