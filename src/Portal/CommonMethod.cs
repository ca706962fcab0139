/*
 * Static helpers for form input: parse text as an int or a DateTime, giving back the caller's
 * default when parsing fails, and turn a null string into an empty one.
 */
using System;

/// <summary>
/// 公共方法
/// </summary>
public static class CommonMethod
{
    /// <summary>
    /// 转换为整数，失败时返回默认值
    /// </summary>
    public static int ConvertToInt(string value, int defaultValue)
    {
        int result;
        // For example "12a", "" or null all fail to parse, so ConvertToInt gives back
        // defaultValue.
        return int.TryParse(value, out result) ? result : defaultValue;
    }

    /// <summary>
    /// 转换为时间，失败时返回默认值
    /// </summary>
    public static DateTime ConvertToDateTime(string value, DateTime defaultValue)
    {
        DateTime result;
        return DateTime.TryParse(value, out result) ? result : defaultValue;
    }

    /// <summary>
    /// 空字符串代替 null
    /// </summary>
    public static string GetFinalString(string value)
    {
        return value ?? string.Empty;
    }
}
