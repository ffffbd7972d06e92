using System.Collections.Generic;

public static class DictionaryExtension
{
    /// <summary>
    /// The value of the key, or the default (null for a class) when the key is missing.
    /// </summary>
    public static TValue GetValue<TKey, TValue>(this Dictionary<TKey, TValue> dictionary, TKey key)
    {
        dictionary.TryGetValue(key, out TValue value);
        return value;
    }
}
