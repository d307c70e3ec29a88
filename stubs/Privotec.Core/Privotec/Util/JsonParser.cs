// Stand-in for the maker's framework: only the members the program calls.
using System;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Privotec.Util
{
    /// <summary>
    /// JSON 序列化(System.Text.Json): 属性名不区分大小写, 数字可以写成字符串, 公共字段与属性一样读写
    /// </summary>
    public class JsonParser
    {
        public static JsonParser Instanse { get; } = new JsonParser();

        private static readonly JsonSerializerOptions s_options = new JsonSerializerOptions
        {
            PropertyNameCaseInsensitive = true,
            IncludeFields = true,
            NumberHandling = JsonNumberHandling.AllowReadingFromString,
            Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping,
        };

        public string Serialize(object value)
        {
            return JsonSerializer.Serialize(value, value?.GetType() ?? typeof(object), s_options);
        }

        /// <summary>
        /// 反序列化; 文本为空或格式不符时返回默认值, 不记日志
        /// </summary>
        public T DeserializeToObjectWithNoLog<T>(string json)
        {
            if (string.IsNullOrWhiteSpace(json))
            {
                return default(T);
            }
            try
            {
                return JsonSerializer.Deserialize<T>(json, s_options);
            }
            catch (JsonException)
            {
                return default(T);
            }
            catch (NotSupportedException)
            {
                return default(T);
            }
        }

        /// <summary>
        /// 反序列化; 文本为空或格式不符时返回默认值并记日志
        /// </summary>
        public T DeserializeToStr<T>(string json)
        {
            if (string.IsNullOrWhiteSpace(json))
            {
                return default(T);
            }
            try
            {
                return JsonSerializer.Deserialize<T>(json, s_options);
            }
            catch (Exception e) when (e is JsonException || e is NotSupportedException)
            {
                Console.Error.WriteLine("JsonParser.DeserializeToStr<" + typeof(T).Name + ">: " + e.Message);
                return default(T);
            }
        }
    }
}
