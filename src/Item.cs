using UnityEngine;

/// <summary>
/// Asset for what the deck deals.
/// </summary>
public class Item : ScriptableObject
{
    public string itemName;
    public ItemType itemType;
}
