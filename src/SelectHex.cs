using UnityEngine;
using UnityEngine.Events;

public class SelectHex : MonoBehaviour
{
    public static UnityEvent<Hex> rainEvent;

    [SerializeField] private ItemDeck itemDeck;
    [SerializeField] private PlayerManager playerManager;
    private Hex hex;

    public void Awake()
    {
        rainEvent = new UnityEvent<Hex>();
        hex = GetComponent<Hex>();
    }

    // Called by the engine when the tile is clicked.
    void OnMouseDown()
    {
        if (PauseMenu.gameIsPaused)
            return;
        // Rain puts out a burning tree; a dirt hex takes the deck's next tree.
        if (hex.type == HexType.burn && playerManager.rainCount > 0)
        {
            playerManager.rainCount--;
            hex.type = HexType.tree;
            rainEvent.Invoke(hex);
        }
        else if (hex.type == HexType.dirt && itemDeck.TakeItem() != null)
        {
            hex.type = HexType.tree;
        }
    }
}
