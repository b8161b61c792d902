/*
 * Kinds of item the player can receive: two tile kinds and rain.
 */
using UnityEngine;

public enum ItemType
{
    treeTile,
    arboladaTile,
    rain
}
