/*
 * Static entry point shared across the SDK. It exposes the data center, caches per-market daily
 * info fetched as INI text, holds login details and flags, and builds paths for user config,
 * workspace services and history files. History file names come from a CRC-16 of the program
 * directory, so each install location gets its own file under %appdata%\HeUsr. The self-stock and
 * block-stock services are set once and then kept.
 */
using Privotec.Core;
using Privotec.Core.DataModel;
using Privotec.Core.Protocols;
using Privotec.Util;
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;

namespace Jalsavan.Sdk
{
    /// <summary>
    /// NewProtocol类
    /// 为sdk通信提供服务器地址
    /// </summary>
    public static class NewProtocol
    {
        /// <summary>
        /// 是否为调试模式
        /// </summary>
        public static bool IsDebugMode { get; } = false;

        public static DataCenter DataCenter { get; } = DataCenter.Current;

        /// <summary>
        /// 市场信息
        /// </summary>
        static ConcurrentDictionary<Market, MarketDailyInfo> MarketDailyInfos { get; } = new ConcurrentDictionary<Market, MarketDailyInfo>();

        /// <summary>
        /// 用户操作记录
        /// </summary>
        public static UserRecordHistory UserRecordHistory { get; } = new UserRecordHistory();

        /// <summary>
        /// 获取指定市场的市场每日数据内容信息
        /// </summary>
        /// <param name="market">指定市场</param>
        /// <returns>存储在ini文件中的MarketDailyInfo的数据内容</returns>
        public static async Task<MarketDailyInfo> QueryMarketDailyInfo(Market market)
        {
            //由于港股与香港期权 这两个是个1:n的关系，所以需要查一下对应港股市场
            var parent_market = market.ParentMarket;
            // Lookups use the parent market, so all child markets of one parent share a single
            // cache entry.
            if (MarketDailyInfos.TryGetValue(parent_market, out MarketDailyInfo data))
            {
                return data;
            }

            // On a cache miss, the INI file for the parent market is requested with the argument
            // 0.
            var rsp_v2 = await DataCenter.RequestMarketIniFileV2(parent_market, 0);

            var reply_string = rsp_v2.AsString();

            var new_market_daily_info = MarketDailyInfo.LoadFromIniString(reply_string);

            // Only a non-empty reply that parses is cached. Otherwise the result, which may be
            // null, is returned uncached, and the next call asks again.
            if (!string.IsNullOrEmpty(reply_string) && new_market_daily_info != null)
            {
                MarketDailyInfos[parent_market] = new_market_daily_info;
            }

            return new_market_daily_info;
        }

        /// <summary>
        /// 用户名，发送证券代码之类的
        /// </summary>
        public static string UserName { get; set; }

        /// <summary>
        /// 交易密码，发送证券代码之类的
        /// </summary>
        public static string Password { get; set; }

        /// <summary>
        /// 当前登录令牌
        /// </summary>
        public static Privotec.Core.Auth.V1.AuthTokenV1 CurrentToken { get; set; }

        /// <summary>
        /// 是否是内网登录, 20210103需求 内网登录不支持期货保证金划转
        /// </summary>
        public static bool IsInternalLan { get; set; } = false;

        /// <summary>
        /// 是否使用本地的block -20210813
        /// </summary>
        public static bool IsUseLocalBlockTree { get; set; } = false;

        /// <summary>
        /// 获取CRC16特征码文件名
        /// 部分文件旧的标志符是用uri生成的，后来没法支持路径了，就新加了 _FNew 这种标志符，根据isNewMd5Path切换成新的逻辑
        /// </summary>
        /// <param name="data">字符串内容</param>
        /// <param name="isNewMd5Path"></param>
        /// <returns>CRC16特征码文件名</returns>
        public static string GetCrcString(string data, bool isNewMd5Path = false)
        {
            // Hashes the GB2312 bytes of the text, so the name is four hex digits plus .dat, or
            // plus _FNew.dat when isNewMd5Path is set.
            return isNewMd5Path ? get_CRC16_C(Encoding.GetEncoding("GB2312").GetBytes(data)) + "_FNew.dat" : get_CRC16_C(Encoding.GetEncoding("GB2312").GetBytes(data)) + ".dat";
        }

        /// <summary>
        /// 获取crc16的值
        /// </summary>
        /// <param name="data">数据</param>
        /// <returns>crc16的值</returns>
        public static string get_CRC16_C(byte[] data)
        {
            // Bitwise CRC-16 with the 16-bit register split into index as the high byte and
            // confirm_val as the low byte, both starting at 0xFF. poly_val_h and constval are the
            // high and low bytes of 0xA001.
            byte index, confirm_val, constval = 1, poly_val_h = 0xA0;
            byte[] char_array = data;
            confirm_val = 0xFF;
            index = 0xFF;
            foreach (byte EachChar in char_array)
            {
                confirm_val ^= EachChar;
                // For each bit, the whole register shifts right one place, carrying the high
                // byte's low bit into the low byte's top bit. It is then XORed with 0xA001 if the
                // bit shifted out was 1.
                for (int i = 0; i <= 7; i++)
                {
                    byte test_flag_1 = index;
                    byte test_flag_2 = confirm_val;
                    index >>= 1;
                    confirm_val >>= 1;
                    if ((test_flag_1 & 1) == 1)
                    {
                        confirm_val |= 128;
                    }
                    if ((test_flag_2 & 1) == 1)
                    {
                        index ^= poly_val_h;
                        confirm_val ^= constval;
                    }
                }
            }
            // The low byte comes first. Empty input leaves both bytes at 0xFF and yields FFFF.
            byte[] _b = new byte[2]
            {
                confirm_val,
                index
            };

            return byteToHexStr(_b, 2);
        }

        /// <summary>
        /// Formats the first size bytes as uppercase hex pairs, so {0x0A, 0xFF} gives 0AFF. Null
        /// gives an empty string, and a size larger than the array throws IndexOutOfRangeException.
        /// </summary>
        public static string byteToHexStr(byte[] bytes, int size)
        {
            string returnStr = "";

            if (bytes != null)
            {
                for (int i = 0; i < size; i++)
                {
                    returnStr += bytes[i].ToString("X2"); //X2大写 x2小写
                }
            }
            return returnStr;
        }

        /// <summary>
        /// Static initializers run from top to bottom, so paths built from UserConfigFilePath or
        /// AppdataPath must stay below them. Both base folders come from the entry assembly's
        /// directory.
        /// </summary>
        public static string UserConfigFilePath { get; } = Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly()!.Location), "users", "config");

        public static string NetWorkSettingFilePath { get; } = Path.Combine(UserConfigFilePath, "Network.xml");

        public static string ThemeConfigFilePath { get; } = Path.Combine(UserConfigFilePath, "theme_config.xaml");

        public static string RemoteServicesFilePath { get; } = Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly()!.Location), "workspace", "Services.xml");

        // 用户历史记文件本地存储地址
        public static string AppdataPath { get; } = Path.Combine(Environment.ExpandEnvironmentVariables("%appdata%"), "HeUsr");

        // 用户历史记录文件存储地址，文件名由程序路径生成
        public static string UserHistoryPath { get; } = Path.Combine(AppdataPath, GetCrcString(Path.GetDirectoryName(Assembly.GetEntryAssembly()!.Location), false));

        // 用户历史记录新文件存储地址，文件名由程序路径生成
        public static string UserHistoryMD5Path { get; } = Path.Combine(AppdataPath, GetCrcString(Path.GetDirectoryName(Assembly.GetEntryAssembly()!.Location), true));

        //自选股
        private static ISelfStockFun _selfstock;

        /// <summary>
        /// Set once: the first non-null assignment sticks and later assignments are ignored.
        /// Assigning null while the field is still empty leaves it open for a later value.
        /// </summary>
        public static ISelfStockFun SelfStock
        {
            get => _selfstock;
            set
            {
                if (_selfstock == null)
                {
                    _selfstock = value;
                }
            }
        }

        //板块
        private static IBlockStockFun _blockstock;

        /// <summary>
        /// Follows the same set-once rule as SelfStock.
        /// </summary>
        public static IBlockStockFun BlockStock
        {
            get => _blockstock;
            set
            {
                if (_blockstock == null)
                {
                    _blockstock = value;
                }
            }
        }

        /// <summary>
        /// 文件云存储
        /// </summary>
        public static FileCloudStorage FileCloud => FileCloudStorage.GetInstance();
    }
}
