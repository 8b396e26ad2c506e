// Replacement for MiniJSON (MiniJSON.Json), handing on to System.Text.Json.
using System.Collections.Generic;
using System.Text.Json;

namespace MiniJSON
{
    public static class Json
    {
        /// <summary>
        /// Objects become Dictionary&lt;string, object&gt;, arrays List&lt;object&gt;, and the rest string,
        /// long (whole numbers), double, bool or null. Null for text that is not JSON.
        /// </summary>
        public static object Deserialize(string json)
        {
            if (json == null)
            {
                return null;
            }
            try
            {
                using (JsonDocument doc = JsonDocument.Parse(json))
                {
                    return Convert(doc.RootElement);
                }
            }
            catch (JsonException)
            {
                return null;
            }
        }

        private static object Convert(JsonElement e)
        {
            switch (e.ValueKind)
            {
                case JsonValueKind.Object:
                    Dictionary<string, object> obj = new Dictionary<string, object>();
                    foreach (JsonProperty p in e.EnumerateObject())
                    {
                        obj[p.Name] = Convert(p.Value);
                    }
                    return obj;
                case JsonValueKind.Array:
                    List<object> list = new List<object>();
                    foreach (JsonElement item in e.EnumerateArray())
                    {
                        list.Add(Convert(item));
                    }
                    return list;
                case JsonValueKind.String:
                    return e.GetString();
                case JsonValueKind.Number:
                    long l;
                    // Numbers with a point or exponent, or too big for a long, give a double here;
                    // MiniJSON picks long wherever there is no '.', so 1e5 gives a long there.
                    return e.TryGetInt64(out l) ? (object)l : e.GetDouble();
                case JsonValueKind.True:
                    return true;
                case JsonValueKind.False:
                    return false;
                default:
                    return null;
            }
        }
    }
}
