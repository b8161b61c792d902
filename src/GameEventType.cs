/*
 * Labels that tell game events apart, such as placements, burning and year changes.
 */
using UnityEngine;

public enum GameEventType
{
    putTree,
    putCity,
    newItem,
    putRain,
    burnTree,
    yearChange,
    putDirt,
    buildCity
}
