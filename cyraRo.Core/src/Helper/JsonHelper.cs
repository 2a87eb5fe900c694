using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace cyraRo.Helper
{
    /// <summary>
    /// JSON conversions shared by every part, usable as extension methods.
    /// </summary>
    public static class JsonHelper
    {
        public static string SerializeObject(this object obj)
        {
            return JsonConvert.SerializeObject(obj);
        }

        public static T DeserializeJsonToObject<T>(this string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }

        public static List<T> DeserializeJsonToList<T>(string json)
        {
            return JsonConvert.DeserializeObject<List<T>>(json);
        }

        /// <summary>
        /// The value of a top-level item: text as it is, objects and arrays as JSON. A missing
        /// item, or text that is not a JSON object, gives an empty string.
        /// </summary>
        public static string GetJsonItemValue(this string json, string itemName)
        {
            JToken token;
            try
            {
                token = JObject.Parse(json)[itemName];
            }
            catch (JsonException)
            {
                return string.Empty;
            }
            if (token == null || token.Type == JTokenType.Null)
                return string.Empty;
            if (token.Type == JTokenType.Object || token.Type == JTokenType.Array)
                return token.ToString(Formatting.None);
            return token.ToString();
        }

        /// <summary>
        /// Removes the named top-level properties from a JSON object.
        /// </summary>
        public static string RemoveProps(string json, string[] props)
        {
            JObject obj = JObject.Parse(json);
            foreach (string prop in props.Where(p => obj[p] != null))
                obj.Remove(prop);
            return obj.ToString(Formatting.None);
        }
    }
}
