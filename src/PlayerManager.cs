/*
 * Counts rain clouds and announces each new total through the static Addrain event.
 */
using UnityEngine;
using UnityEngine.Events;

public class PlayerManager : MonoBehaviour
{
    public int rainCount;
    public static UnityEvent<int> Addrain;

    public void Awake()
    {
        Addrain = new UnityEvent<int>();
    }

    public void AddRain()
    {
        rainCount++;
        Addrain.Invoke(rainCount);
    }
}
