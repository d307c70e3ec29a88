/*
 * Packs a DateTime's minute, hour, day, month and year into bit fields of a long, and unpacks them
 * either to a DateTime or to a decimal number. It also builds ConvertTimeArg values from zones and
 * daylight flags read from TimeZoneMarketInfoService. The pack and unpack methods must keep the
 * same bit layout.
 */
using Privotec.Core;

namespace Jalsavan.Sdk;

/// <summary>
/// Jalsavan.Sdk功能类
/// </summary>
public static class JalsavanSdkHelper
{
    /// <summary>
    /// 将datetime的值转换为long，便于在datetime在序列化和反序列化中丢失精度的问题
    /// 转换规则完全参考tcordllcSerialize，转换后的long完全和tcordllcSerialize的结果保持一致
    /// </summary>
    /// <param name="date_time"></param>
    /// <returns></returns>
    public static long to_garvitia_time(DateTime date_time)
    {
        // From the low bit: minute in 6 bits, hour in 5 (shift 6), day in 5 (shift 11), month in 4
        // (shift 16) and Year−1900 in 8 (shift 20), so seconds are dropped and only years
        // 1900–2155 round-trip. Minute 30, hour 9, day 15, month 3, year 2000 give 30 + 576 +
        // 30720 + 196608 + 104857600 = 105085534.
        long lTime = date_time.Minute & 0x3F;
        lTime += (date_time.Hour & 0x1F) << 6;
        lTime += (date_time.Day & 0x1F) << 11;
        lTime += (date_time.Month & 0xF) << 16;
        lTime += ((date_time.Year - 1900) & 0xFF) << 20;
        return lTime;
    }

    public static DateTime from_garvitia_time(long lTime)
    {
        // The low six bits, named iSec, hold the minute and the next five, named iMin, hold the
        // hour; they go to DateTime as minute and hour, and seconds come back as 0.
        long iSec = (lTime & 0x3f);
        long iMin = ((lTime >> 6) & 0x1f);
        long iDay = ((lTime >> 11) & 0x1f);
        long iMonth = ((lTime >> 16) & 0x0f);
        long iYear = ((lTime >> 20) & 0xff) + (long)1900;

        return new DateTime((int)iYear, (int)iMonth, (int)iDay, (int)iMin, (int)iSec, 0);
    }


    /// <summary>
    /// 将datetime的值转换为long，便于在datetime在序列化和反序列化中丢失精度的问题
    /// 转换规则完全参考tcordllcSerialize，转换后的long完全和tcordllcSerialize的结果保持一致
    /// </summary>
    /// <param name="lTime"></param>
    /// <returns></returns>
    public static long from_garvitia_time_with_long(long lTime)
    {
        long iSec = (lTime & 0x3f);
        long iMin = ((lTime >> 6) & 0x1f);
        long iDay = ((lTime >> 11) & 0x1f);
        long iMonth = ((lTime >> 16) & 0x0f);
        long iYear = ((lTime >> 20) & 0xff) + (long)1900;

        // Same fields as a yyyyMMddHHmm-shaped number: 105085534 becomes 2000·10^8 + 3·10^6 +
        // 15·10^4 + 9·100 + 30 = 200003150930.
        return iYear * 100000000L + iMonth * 1000000L + iDay * 10000L + iMin * 100L + iSec;
    }

    /// <summary>
    /// 不换算到交易所时间 (按本地时间显示) 的时间参数
    /// </summary>
    public static ConvertTimeArg GetTimeConvertArg(Security sourceSecurity) => GetTimeConvertArg(sourceSecurity, false, sourceSecurity);

    /// <summary>
    /// The source zone always comes from sourceSecurity. The target is targetSecurity's zone only
    /// when showExchangeTime is true, otherwise the fixed -28800 without daylight; the one-argument
    /// overload passes false.
    /// </summary>
    public static ConvertTimeArg GetTimeConvertArg(Security sourceSecurity, bool showExchangeTime, Security targetSecurity)
    {
        var arg = new ConvertTimeArg();
        arg.TimeZone = TimeZoneMarketInfoService.instance.GetTimeZone(sourceSecurity);
        arg.IsDayLight = TimeZoneMarketInfoService.instance.GetTimeDayLights(sourceSecurity);
        if (showExchangeTime)
        {
            arg.TimeZoneConvert = TimeZoneMarketInfoService.instance.GetTimeZone(targetSecurity);
            arg.IsDayLightConvert = TimeZoneMarketInfoService.instance.GetTimeDayLights(targetSecurity);
        }
        else
        {
            arg.TimeZoneConvert = -28800;
            arg.IsDayLightConvert = false;
        }
        return arg;
    }

    public static ConvertTimeArg GetTimeConvertArg(int sourceTimeZone, bool IsDayLight, bool showExchangeTime, Security targetSecurity)
    {
        var arg = new ConvertTimeArg();
        arg.TimeZone = sourceTimeZone;
        arg.IsDayLight = IsDayLight;
        if (showExchangeTime)
        {
            arg.TimeZoneConvert = TimeZoneMarketInfoService.instance.GetTimeZone(targetSecurity);
            arg.IsDayLightConvert = TimeZoneMarketInfoService.instance.GetTimeDayLights(targetSecurity);
        }
        else
        {
            arg.TimeZoneConvert = -28800;
            arg.IsDayLightConvert = false;
        }
        return arg;
    }
}
