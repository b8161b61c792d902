/*
 * Turns each GameManager year into one random item. Rain goes straight to the PlayerManager's
 * count, and any other item joins a first-in, first-out list that SelectHex draws from through
 * TakeItem. After every deal or draw, ShowDeck fires two static events with the count and the
 * front item, which is null when the list is empty.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Deals one item a year; trees wait in order for the player, rain becomes a cloud at once.
/// </summary>
public class ItemDeck : MonoBehaviour
{
    public static UnityEvent<int> AddedItemEvent;
    public static UnityEvent<Item> NextItemEvent;

    [SerializeField] private Item[] items;
    [SerializeField] private PlayerManager playerManager;
    private List<Item> deck = new List<Item>();

    public void Awake()
    {
        AddedItemEvent = new UnityEvent<int>();
        NextItemEvent = new UnityEvent<Item>();
    }

    public void Start()
    {
        GameManager.ChangeYearEvent.AddListener(DealItem);
    }

    public void DealItem(int year)
    {
        Item item = items[Random.Range(0, items.Length)];
        if (item.itemType == ItemType.rain)
        {
            playerManager.AddRain();
        }
        else
        {
            deck.Add(item);
        }
        ShowDeck();
    }

    public Item TakeItem()
    {
        // An empty list gives null, and SelectHex then plants nothing.
        if (deck.Count == 0)
            return null;
        Item item = deck[0];
        deck.RemoveAt(0);
        ShowDeck();
        return item;
    }

    private void ShowDeck()
    {
        AddedItemEvent.Invoke(deck.Count);
        NextItemEvent.Invoke(deck.Count > 0 ? deck[0] : null);
    }
}
