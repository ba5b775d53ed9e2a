using System.Collections;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

/// <summary>
/// JSON on Hashtable (objects) and ArrayList (arrays), parsed and written by Newtonsoft.Json. Decoded
/// values are Hashtable, ArrayList, string, bool or null. Numbers decode as their text (a string),
/// because every caller reads codes as strings (table["errcode"] as string, ToString()): a numeric
/// "errcode":1 must not read as null and then parse as success. jsonDecode returns null for text
/// that is not valid JSON.
/// </summary>
public class MyJson
{
    public static object jsonDecode(string json)
    {
        if (json == null)
        {
            return null;
        }
        try
        {
            return ToValue(JToken.Parse(json));
        }
        catch (JsonReaderException)
        {
            return null;
        }
    }

    /// <summary>Writes IDictionary as an object, IList as an array, strings, numbers, bool and null.</summary>
    public static string jsonEncode(object json)
    {
        return JsonConvert.SerializeObject(json);
    }

    private static object ToValue(JToken token)
    {
        switch (token.Type)
        {
            case JTokenType.Object:
                Hashtable table = new Hashtable();
                foreach (JProperty p in ((JObject)token).Properties())
                {
                    table[p.Name] = ToValue(p.Value);
                }
                return table;
            case JTokenType.Array:
                ArrayList list = new ArrayList();
                foreach (JToken item in (JArray)token)
                {
                    list.Add(ToValue(item));
                }
                return list;
            case JTokenType.Null:
                return null;
            case JTokenType.Boolean:
                return (bool)token;
            case JTokenType.String:
                return (string)token;
            default:
                return token.ToString(Formatting.None);
        }
    }
}
