// Stand-in for the Swan.Lite library (not served for net48): Swan.Formatters.Json, of which the project calls
// only Json.Deserialize<T>(string) (with T = Dictionary<string, object>). Backed by Newtonsoft.Json: numbers come
// back as long/double, booleans as bool, strings as string, nested objects/arrays as JToken.
using Newtonsoft.Json;

namespace Swan.Formatters
{
    public static class Json
    {
        /// <summary>Parses JSON text into T; null or blank text gives default(T).</summary>
        public static T Deserialize<T>(string json)
        {
            if (string.IsNullOrWhiteSpace(json)) return default;
            return JsonConvert.DeserializeObject<T>(json);
        }
    }
}
