// Stand-in for the maker's framework: only the members the program calls.
using System;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Privotec.Util
{
    /// <summary>
    /// JSON 序列化(System.Text.Json): 属性名不区分大小写, 数字可以写成字符串, 公共字段与属性一样读写;
    /// 异常写成它的文本 (类型, 消息, 调用栈), 读回时是带这段文本的异常
    /// </summary>
    public class JsonParser
    {
        public static JsonParser Instanse { get; } = new JsonParser();

        private static readonly JsonSerializerOptions _options = new JsonSerializerOptions
        {
            Converters = { new ExceptionConverter() },
            PropertyNameCaseInsensitive = true,
            IncludeFields = true,
            NumberHandling = JsonNumberHandling.AllowReadingFromString,
            Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping,
        };

        public string Serialize(object value)
        {
            return JsonSerializer.Serialize(value, value?.GetType() ?? typeof(object), _options);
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
                return JsonSerializer.Deserialize<T>(json, _options);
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
                return JsonSerializer.Deserialize<T>(json, _options);
            }
            catch (Exception e) when (e is JsonException || e is NotSupportedException)
            {
                Console.Error.WriteLine("JsonParser.DeserializeToStr<" + typeof(T).Name + ">: " + e.Message);
                return default(T);
            }
        }

        private sealed class ExceptionConverter : JsonConverter<Exception>
        {
            public override Exception Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options) => new Exception(reader.GetString());

            public override void Write(Utf8JsonWriter writer, Exception value, JsonSerializerOptions options) => writer.WriteStringValue(value.ToString());
        }
    }
}
