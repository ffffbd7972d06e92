/*
 * Holds the items the player has, fetched from ItemManager by ID, in the order they were added.
 * UseItem marks a held item as current. DestroyCurItem removes it, so it belongs after a UseItem
 * that returned true. UseAndDestroy does both in one call.
 */
using System.Collections.Generic;
using UnityEngine;

public class Knapsack : MonoBehaviour
{
    public static Knapsack Instance;
    private List<Item> itemList = new List<Item>();
    private Item curItem;

    private void Awake()
    {
        Instance = this;
    }

    public void AddItemById(int id)
    {
        // The same ID added twice is held twice. Find and Remove each take the first match, so
        // using it once leaves one copy.
        itemList.Add(ItemManager._instance.GetItem(id));
    }

    public bool FindItemById(int id)
    {
        return itemList.Exists(item => item.ID == id);
    }

    /// <summary>
    /// True when the item is held; it then becomes the current item.
    /// </summary>
    public bool UseItem(int id)
    {
        Item item = itemList.Find(i => i.ID == id);
        if (item == null)
        {
            return false;
        }
        curItem = item;
        return true;
    }

    public void DestroyCurItem()
    {
        itemList.Remove(curItem);
        curItem = null;
    }

    public bool UseAndDestroy(int id)
    {
        if (UseItem(id))
        {
            DestroyCurItem();
            return true;
        }
        return false;
    }
}
