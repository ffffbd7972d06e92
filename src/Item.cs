/*
 * Serializable data record for an inventory entry: id, icon, name key and display name.
 */
using System;
using UnityEngine;

[Serializable]
public class Item {
    public int ID;
    public string Icon;
    public string nameKey;
    public string itemName;
 
}
