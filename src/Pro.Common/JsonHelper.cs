/*
 * Wraps System.Text.Json with one shared options object whose encoder allows every Unicode range.
 * Chinese and other non-ASCII letters are therefore written as-is rather than as escapes. MyJson
 * inherits the static methods unchanged.
 */
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Unicode;

namespace Pro.Common
{
    /// <summary>
    /// JSON 序列化；MyJson 是同一个帮助类的另一个名字
    /// </summary>
    public class JsonHelper
    {
        private static readonly JsonSerializerOptions mOptions = new JsonSerializerOptions { Encoder = JavaScriptEncoder.Create(UnicodeRanges.All) };

        /// <summary>
        /// 空文本得到默认值（如 null）
        /// </summary>
        public static T Deserialize<T>(string aJson)
        {
            // Blank text returns default(T) without reaching the serializer, which would throw on
            // it.
            return string.IsNullOrWhiteSpace(aJson) ? default(T) : JsonSerializer.Deserialize<T>(aJson, mOptions);
        }

        public static string Serialize(object aValue)
        {
            return JsonSerializer.Serialize(aValue, mOptions);
        }
    }

    /// <summary>
    /// JSON 序列化（同 JsonHelper）
    /// </summary>
    public class MyJson : JsonHelper
    {
    }
}
