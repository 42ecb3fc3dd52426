// Stand-in for the LitJSON library (LitJson.JsonMapper.ToObject, LitJson.JsonData), handing on to System.Text.Json.
using System;
using System.Collections.Generic;
using System.Text.Json;

namespace LitJson
{
    public static class JsonMapper
    {
        public static JsonData ToObject(string json)
        {
            // Malformed text throws System.Text.Json's JsonException, not LitJson.JsonException,
            // so a catch written for the LitJSON type does not catch it here.
            using (JsonDocument doc = JsonDocument.Parse(json))
                return new JsonData(doc.RootElement.Clone());
        }
    }

    public class JsonData
    {
        readonly JsonElement e;

        internal JsonData(JsonElement element)
        {
            e = element;
        }

        // An array's element, or an object's i-th member value (in document order).
        public JsonData this[int index]
        {
            get
            {
                if (e.ValueKind == JsonValueKind.Array)
                {
                    if (index < 0 || index >= e.GetArrayLength()) throw new ArgumentOutOfRangeException(nameof(index));
                    return new JsonData(e[index]);
                }
                if (e.ValueKind == JsonValueKind.Object)
                {
                    int i = 0;
                    foreach (JsonProperty p in e.EnumerateObject()) if (i++ == index) return new JsonData(p.Value);
                    throw new ArgumentOutOfRangeException(nameof(index));
                }
                throw new InvalidOperationException("JSON " + e.ValueKind + " is not an array or object");
            }
        }

        public JsonData this[string key]
        {
            get
            {
                if (e.ValueKind != JsonValueKind.Object) throw new InvalidOperationException("JSON " + e.ValueKind + " is not an object");
                JsonElement v;
                if (!e.TryGetProperty(key, out v)) throw new KeyNotFoundException("JSON object has no member \"" + key + "\"");
                return new JsonData(v);
            }
        }

        public int Count
        {
            get
            {
                if (e.ValueKind == JsonValueKind.Array) return e.GetArrayLength();
                if (e.ValueKind == JsonValueKind.Object) { int n = 0; foreach (JsonProperty p in e.EnumerateObject()) n++; return n; }
                throw new InvalidOperationException("JSON " + e.ValueKind + " is not an array or object");
            }
        }

        // A string gives its text, a number its digits as written, true/false/null their JSON word, arrays and objects their JSON.
        public override string ToString()
        {
            // LitJSON itself prints arrays and objects as "JsonData array" and "JsonData object",
            // and booleans as True or False.
            return e.ValueKind == JsonValueKind.String ? e.GetString() : e.GetRawText();
        }
    }
}
