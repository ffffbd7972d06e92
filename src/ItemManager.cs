/*
 * Loads item definitions from the ItemInfoList JSON resource on Awake and indexes them by ID for
 * GetItem lookups.
 */
using System.Collections.Generic;
using UnityEngine;

public class JsonObjectItemInfoList
{
    public Item[] ItemInfoList;
}

public class ItemManager : MonoBehaviour
{
    public static ItemManager _instance;
    Dictionary<int, Item> itemDictionary=new Dictionary<int, Item>();

    private void Awake()
    {
        _instance = this;
        Init();
    }


    void Init()
    {
        TextAsset textAsset = Resources.Load<TextAsset>("ItemInfoList");
        JsonObjectItemInfoList js = JsonUtility.FromJson<JsonObjectItemInfoList>(textAsset.text);
        foreach (var item in js.ItemInfoList)
        {
            // Dictionary.Add throws on a repeated key, so every ID in the JSON must be unique.
            itemDictionary.Add(item.ID, item);
        }
    }

    public Item GetItem(int id)
    {
        return itemDictionary.GetValue(id);
    }
}
