// Stand-in for the maker's framework: only the members the program calls.
using System.Text.Json;
using System.Text.Json.Nodes;

namespace Privotec.Util
{
    /// <summary>
    /// JSON 帮助方法(System.Text.Json)
    /// </summary>
    public static class JsonHelper
    {
        /// <summary>
        /// 解析为 JSON 对象; 不是对象或格式错误时返回 null
        /// </summary>
        public static JsonObject GetJObjectByString(string json)
        {
            if (string.IsNullOrWhiteSpace(json)) return null;
            try
            {
                return JsonNode.Parse(json) as JsonObject;
            }
            catch (JsonException)
            {
                return null;
            }
        }

        public static string SerializeObjectByModel(object model)
        {
            return JsonParser.Instanse.Serialize(model);
        }

        public static T DeserializeObjectByString<T>(string json)
        {
            return JsonParser.Instanse.DeserializeToStr<T>(json);
        }
    }
}
