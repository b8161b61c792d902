/*
 * Kinds of content a map hex can hold, such as city, tree or water.
 */
using UnityEngine;

public enum HexType
{
    city,
    machine,
    tree,
    water,
    burn,
    dirt,
    ice
}
