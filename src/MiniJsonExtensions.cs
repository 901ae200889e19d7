using System.Collections;
using System.Collections.Generic;

/// <summary>
/// A class filled with useful extension methods that make our JSON code more natural.
/// </summary>
public static class MiniJsonExtensions
{
    public static string toJson(this Hashtable obj)
    {
        return MiniJSON.jsonEncode(obj);
    }

    public static string toJson(this Dictionary<string, string> obj)
    {
        return MiniJSON.jsonEncode(obj);
    }

    /// <summary>
    /// This returns null when the decoded JSON is not an array, such as an object or invalid input.
    /// </summary>
    public static ArrayList arrayListFromJson(this string json)
    {
        return MiniJSON.jsonDecode(json) as ArrayList;
    }

    /// <summary>
    /// This returns null when the decoded JSON is not an object.
    /// </summary>
    public static Hashtable hashtableFromJson(this string json)
    {
        return MiniJSON.jsonDecode(json) as Hashtable;
    }
}
