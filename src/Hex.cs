/*
 * Holds a tile's type, which GameManager and SelectHex read and change.
 */
using UnityEngine;

public class Hex : MonoBehaviour
{
    public HexType type;
}
