// Stand-in for the maker's framework: only the members the program calls.
using System;
using System.ComponentModel;
using System.Reflection;

namespace Privotec.Util
{
    public static class EnumExtension
    {
        /// <summary>枚举值的 Description 特性文字; 没有时为名称</summary>
        public static string GetDescription(this Enum value)
        {
            var field = value.GetType().GetField(value.ToString());
            var attribute = field?.GetCustomAttribute<DescriptionAttribute>();
            return attribute?.Description ?? value.ToString();
        }
    }
}
