/*
 * Drives one menu entry, which highlights itself when the shared MenuButtonController index equals
 * its own and runs its configured action when Submit is released after being held. Hovering writes
 * this entry's index into the controller, so mouse and keyboard share one selection.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class MenuButton : MonoBehaviour, IPointerEnterHandler
{
    [SerializeField] private MenuButtonController menuButtonController;
    [SerializeField] private Animator animator;
    [SerializeField] private AnimatorFunctions animatorFunctions;
    /// <summary>
    /// Position of this entry in the controller's index range; buttons sharing a value would
    /// highlight and fire together.
    /// </summary>
    [SerializeField] private int thisIndex;
    private enum Direction
    {
        NewGame,
        Credits,
        ExitGame,
        Continue,
        ExitMenu,
        Back,
        HowTo
    }
    /// <summary>
    /// Picks which action the switch in Update runs; the enum names actions, not directions.
    /// </summary>
    [SerializeField] private Direction typeButton;
    [SerializeField] GameObject pauseCanvas;
    [SerializeField] GameObject gameplayCanvas;
    [SerializeField] GameObject howToCanvas;
    [SerializeField] GameObject creditsCanvas;
    [SerializeField] GameObject principalCanvas;

    // Update is called once per frame
    void Update()
    {
        if (menuButtonController.index == thisIndex)
        {
            animator.SetBool("selected", true);
            // GetAxis returns exactly 1 only at full press, so the action waits until the axis
            // drops below 1 with the pressed flag still set, firing once on release.
            if (Input.GetAxis("Submit") == 1)
            {
                animator.SetBool("pressed", true);
            }
            else if (animator.GetBool("pressed"))
            {
                animator.SetBool("pressed", false);
                animatorFunctions.disableOnce = true;
                switch (typeButton)
                {
                    case Direction.NewGame:
                        StartGame();
                        break;
                    case Direction.Credits:
                        ShowCredits();
                        break;
                    case Direction.ExitGame:
                        ExitGame();
                        break;
                    case Direction.Continue:
                        ContinueGame();
                        break;
                    case Direction.ExitMenu:
                        ExitMenu();
                        break;
                    case Direction.Back:
                        BackMenu();
                        break;
                    case Direction.HowTo:
                        HowToMenu();
                        break;
                    default:
                        Debug.Log("Default");
                        break;
                }
            }
        }
        else
        {
            animator.SetBool("selected", false);
        }
        // A Back button returns to the main canvas on any left click, whether or not it is
        // selected.
        if (typeButton == Direction.Back && Input.GetKeyDown(KeyCode.Mouse0))
        {
            BackMenu();
        }
    }

    public void StartGame()
    {
        SceneManager.LoadScene("World_Map");
    }

    public void ShowCredits()
    {
        principalCanvas.gameObject.SetActive(false);
        creditsCanvas.gameObject.SetActive(true);
    }

    public void ExitGame()
    {
        Application.Quit();
    }

    public void ContinueGame()
    {
        gameplayCanvas.gameObject.SetActive(true);
        pauseCanvas.gameObject.SetActive(false);
        Time.timeScale = 1;
        // Clearing the shared flag keeps PauseMenu in step, so the next Escape pauses instead of
        // unpausing.
        PauseMenu.gameIsPaused = false;
        Debug.Log("Continue");
    }

    public void ExitMenu()
    {
        // Time scale is global and outlasts scene loads, so a paused game would otherwise open the
        // menu frozen.
        Time.timeScale = 1;
        SceneManager.LoadScene("Menu");
    }

    public void BackMenu()
    {
        principalCanvas.gameObject.SetActive(true);
        creditsCanvas.gameObject.SetActive(false);
        howToCanvas.gameObject.SetActive(false);
    }

    public void HowToMenu()
    {
        principalCanvas.gameObject.SetActive(false);
        howToCanvas.gameObject.SetActive(true);
    }

    public void OnPointerEnter(PointerEventData pointerEventData)
    {
        menuButtonController.index = thisIndex;
    }
}
