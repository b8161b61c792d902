/*
 * Toggles pause on Escape by flipping a static flag, setting time scale to 0 or 1 and raising
 * static events that other objects listen to. It stops handling Escape once a win or loss is
 * reported.
 */
using UnityEngine;
using UnityEngine.Events;

public class PauseMenu : MonoBehaviour
{
    public static bool gameIsPaused = false;
    public static UnityEvent PauseGameEvent;
    public static UnityEvent UnPauseGameEvent;

    /// <summary>
    /// The events are created in Awake so that listeners added in other objects' Start find them
    /// non-null.
    /// </summary>
    public void Awake()
    {
        PauseGameEvent = new UnityEvent();
        UnPauseGameEvent = new UnityEvent();
    }

    public void Start()
    {
        gameIsPaused = false;
        GameManager.GameLoseEvent.AddListener(LoseGame);
        GameManager.GameWinEvent.AddListener(WinGame);
    }

    public void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            PauseGame();
        }
    }

    public void WinGame()
    {
        enabled = false;
    }

    public void LoseGame()
    {
        enabled = false;
    }

    private void PauseGame()
    {
        if (!gameIsPaused)
        {
            gameIsPaused = true;
            PauseGameEvent.Invoke();
            Time.timeScale = 0;
        }
        else { 
            Time.timeScale = 1;
            UnPauseGameEvent.Invoke();
            gameIsPaused = false;
        }
    }
}
