// Stand-in for the maker's framework: only the members the program calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using PeanutButter.INI;
using Privotec.Util;

namespace Privotec.Core.Protocols
{
    /// <summary>
    /// 框架的通用帮助方法
    /// </summary>
    public static class PrivotecHelper
    {
        /// <summary>
        /// GBK 编码(需要程序启动时注册 CodePagesEncodingProvider)
        /// </summary>
        public static Encoding GbkEncoding => Encoding.GetEncoding(936);

        /// <summary>
        /// 把 UTC 秒数换成时区时间: timeZone 是与 UTC 的差(秒, 东八区为 -28800), 夏令时再加一小时
        /// </summary>
        public static DateTime ToDateTime(long utcSeconds, int timeZone, bool isDayLight)
        {
            var time = DateTime.UnixEpoch.AddSeconds(utcSeconds - timeZone);
            return isDayLight ? time.AddHours(1) : time;
        }

        /// <summary>
        /// 读 ini 文件: 节 -> (键 -> 值); 文件不存在时为空. 节和键不区分大小写
        /// </summary>
        public static IniDictionary ParseIniFile(string path, ParseIniFlag flag)
        {
            var result = new IniDictionary();
            if (!File.Exists(path))
            {
                return result;
            }
            var ini = new INIFile(path);
            foreach (var name in ini.Sections)
            {
                var section = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                foreach (var pair in ini[name])
                {
                    section[pair.Key] = pair.Value;
                }
                result[name] = section;
            }
            return result;
        }
    }
}
