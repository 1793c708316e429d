// Replacement of the MiniJSON utility the game calls (MiniJSON.Serialize / MiniJSON.Deserialize).
// It hands the work on to System.Text.Json and gives back the plain shapes the callers read:
// objects as Dictionary<string, object>, arrays as List<object>, strings, bools, null, and numbers as
// int (long when too large for an int) or float, so that the callers' `(int)data["code"]` and
// `(float)list[i]` unbox them. Text that is not JSON gives null (ItemsService: "数据解析失败").
using System.Collections.Generic;
using System.Text.Json;

public static class MiniJSON
{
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
                return ToObject(doc.RootElement);
            }
        }
        catch (JsonException)
        {
            return null;
        }
    }

    public static string Serialize(object obj)
    {
        return JsonSerializer.Serialize(obj);
    }

    static object ToObject(JsonElement e)
    {
        switch (e.ValueKind)
        {
            case JsonValueKind.Object:
                var dict = new Dictionary<string, object>();
                foreach (JsonProperty p in e.EnumerateObject())
                {
                    dict[p.Name] = ToObject(p.Value);
                }
                return dict;
            case JsonValueKind.Array:
                var list = new List<object>();
                foreach (JsonElement item in e.EnumerateArray())
                {
                    list.Add(ToObject(item));
                }
                return list;
            case JsonValueKind.String:
                return e.GetString();
            case JsonValueKind.Number:
                int i;
                long l;
                if (e.TryGetInt32(out i)) return i;
                if (e.TryGetInt64(out l)) return l;
                return e.GetSingle();
            case JsonValueKind.True:
                return true;
            case JsonValueKind.False:
                return false;
            default:
                return null;
        }
    }
}
