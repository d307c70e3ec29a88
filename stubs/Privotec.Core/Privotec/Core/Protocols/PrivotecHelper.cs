// Stand-in for the maker's framework: only the members the program calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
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
        /// 读 ini 文件: 节 -> (键 -> 值); 文件不存在时为空. 节和键不区分大小写, 以 ; 或 # 开头的行是注释
        /// </summary>
        public static IniDictionary ParseIniFile(string path, ParseIniFlag flag)
        {
            var result = new IniDictionary();
            if (!File.Exists(path))
            {
                return result;
            }
            Dictionary<string, string> section = null;
            foreach (var raw in File.ReadAllLines(path))
            {
                var line = raw.Trim();
                if (line.Length == 0 || line.StartsWith(";") || line.StartsWith("#"))
                {
                    continue;
                }
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    var name = line.Substring(1, line.Length - 2).Trim();
                    if (!result.TryGetValue(name, out section))
                    {
                        section = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                        result[name] = section;
                    }
                    continue;
                }
                int eq = raw.IndexOf('=');
                if (section == null || eq <= 0)
                {
                    continue;
                }
                var key = raw.Substring(0, eq);
                var value = raw.Substring(eq + 1);
                if ((flag & ParseIniFlag.Trim) != 0)
                {
                    key = key.Trim();
                    value = value.Trim();
                }
                else
                {
                    key = key.Trim();
                }
                section[key] = value;
            }
            return result;
        }
    }
}
