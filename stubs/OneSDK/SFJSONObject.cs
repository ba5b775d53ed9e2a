// Stand-in for the YiJie OneSDK plugin's SFJSONObject: a JSON object read from the SDK's callback
// strings, parsed with System.Text.Json.
using System.Collections.Generic;
using System.Text.Json;

public class SFJSONObject
{
    readonly Dictionary<string, object> mValues = new Dictionary<string, object>();

    public SFJSONObject() { }

    /// <summary>Parses JSON, which must be an object (null or blank gives an empty one);
    /// malformed text throws JsonException.</summary>
    public SFJSONObject(string json)
    {
        if (string.IsNullOrWhiteSpace(json)) return;
        using (JsonDocument doc = JsonDocument.Parse(json))
            Fill(doc.RootElement);
    }

    SFJSONObject(JsonElement obj) { Fill(obj); }

    void Fill(JsonElement obj)
    {
        if (obj.ValueKind != JsonValueKind.Object) throw new JsonException("not a JSON object");
        foreach (JsonProperty p in obj.EnumerateObject())
        {
            switch (p.Value.ValueKind)
            {
                case JsonValueKind.Object: mValues[p.Name] = new SFJSONObject(p.Value); break;
                case JsonValueKind.String: mValues[p.Name] = p.Value.GetString(); break;
                case JsonValueKind.Null: mValues[p.Name] = null; break;
                default: mValues[p.Name] = p.Value.GetRawText(); break;   // number, bool, array: their text
            }
        }
    }

    /// <summary>The value at KEY: a string (numbers, booleans and arrays as their JSON text), a nested
    /// SFJSONObject, or null when absent.</summary>
    public object get(string key)
    {
        object v;
        return key != null && mValues.TryGetValue(key, out v) ? v : null;
    }
}
