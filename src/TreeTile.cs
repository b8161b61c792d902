/*
 * Asset data for a tree item: paired value-and-interval settings for duration, seeding and
 * burning.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "Tree",menuName = "ScriptableObjects/Tree", order = 1)]
public class TreeTile : Item
{
    public int duration;
    public int durationInterval;
    public int seed;
    public int seedInterval;
    public int burn;
    public int burnInterval;
}
