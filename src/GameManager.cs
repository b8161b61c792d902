using System.Linq;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Runs the years: each year the burning trees become city and the city takes one more hex, until
/// the city's or nature's share of the map reaches its mark.
/// </summary>
public class GameManager : MonoBehaviour
{
    public static UnityEvent GameWinEvent;
    public static UnityEvent GameLoseEvent;
    public static UnityEvent<float, float> ChangePorcetangeEvent;
    public static UnityEvent<int> ChangeYearEvent;

    [SerializeField] private float yearSeconds = 10;
    [SerializeField] private float natureWinShare = 0.5f;
    [SerializeField] private float cityWinShare = 0.5f;
    private Hex[] hexes;
    private float timer;
    private int year;

    public void Awake()
    {
        GameWinEvent = new UnityEvent();
        GameLoseEvent = new UnityEvent();
        ChangePorcetangeEvent = new UnityEvent<float, float>();
        ChangeYearEvent = new UnityEvent<int>();
    }

    public void Start()
    {
        hexes = FindObjectsOfType<Hex>();
    }

    public void Update()
    {
        // Scaled time, so no year passes while time is frozen.
        timer += Time.deltaTime;
        if (timer < yearSeconds)
            return;
        timer -= yearSeconds;
        year++;
        foreach (Hex hex in hexes.Where(h => h.type == HexType.burn))
        {
            hex.type = HexType.city;
        }
        // A tree taken by the city burns first, so rain can still save it this year.
        Hex[] free = hexes.Where(h => h.type != HexType.city).ToArray();
        if (free.Length > 0)
        {
            Hex taken = free[Random.Range(0, free.Length)];
            taken.type = taken.type == HexType.tree ? HexType.burn : HexType.city;
        }
        ChangeYearEvent.Invoke(year);
        float treeShare = hexes.Count(h => h.type == HexType.tree) / (float)hexes.Length;
        float cityShare = hexes.Count(h => h.type == HexType.city) / (float)hexes.Length;
        ChangePorcetangeEvent.Invoke(treeShare, cityShare);
        if (cityShare >= cityWinShare)
        {
            GameLoseEvent.Invoke();
        }
        else if (treeShare >= natureWinShare)
        {
            GameWinEvent.Invoke();
        }
    }
}
