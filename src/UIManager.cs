/*
 * Keeps the gameplay HUD in step with game state by subscribing in Start to static events from the
 * deck, game manager, hex selection, pause menu and player manager. Each handler writes its values
 * into texts, sliders or canvases; nothing is polled per frame.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class UIManager : MonoBehaviour
{
    [SerializeField] private Text nextItemText;
    [SerializeField] private Text itemsLeftText;
    [SerializeField] private Slider citySlider;
    [SerializeField] private Slider natureSlider;
    [SerializeField] private Text yearText;
    [SerializeField] private Text cloudCountText;

    [SerializeField] private Image rainImage;
    [SerializeField] private GameObject pauseCanvas;
    [SerializeField] private GameObject gameplayCanvas;
    [SerializeField] private GameObject ganasteCanvas;
    [SerializeField] private GameObject perdisteCanvas;

    [SerializeField] private PlayerManager playerManager;
    public void Start()
    {
        ItemDeck.AddedItemEvent.AddListener(AddedItem);
        ItemDeck.NextItemEvent.AddListener(NextItem);
        GameManager.ChangePorcetangeEvent.AddListener(ChangeSliders);
        GameManager.ChangeYearEvent.AddListener(ChangeYear);
        SelectHex.rainEvent.AddListener(Rain);
        // PauseMenu creates these events in Awake, so they already exist by this Start.
        PauseMenu.PauseGameEvent.AddListener(PauseGame);
        PauseMenu.UnPauseGameEvent.AddListener(UnPauseGame);
        GameManager.GameWinEvent.AddListener(GameWin);
        GameManager.GameLoseEvent.AddListener(GameLose);
        PlayerManager.Addrain.AddListener(AddRain);
    }

    public void NextItem(Item item)
    {
        // A null item is shown as Empty.
        if (item != null)
            nextItemText.text = "Next tree: " + item.itemName;
        else
        {
            nextItemText.text = "Next tree: Empty";
        }
    }

    public void AddedItem(int left)
    {
        itemsLeftText.text = "Trees left: " + left;
    }

    public void ChangeSliders(float porcentageTree, float porcentageCity)
    {
        natureSlider.value = porcentageTree;
        citySlider.value = porcentageCity;
    }

    public void ChangeYear(int year)
    {
        // year is an offset added to a fixed base year, so an offset of 3 shows three years past
        // the base.
        yearText.text = "Year: " + (2022 + year);

    }
    public void AddRain(int count) {
        cloudCountText.text = count.ToString();
    }
    public void Rain(Hex hex)
    {
        // Only playerManager.rainCount is shown; the hex argument is not read.
        cloudCountText.text = playerManager.rainCount.ToString();
    }

    public void GameLose(){
        // Time scale 0 freezes time-based updates behind the result canvas; MenuButton's ExitMenu
        // sets it back to 1.
        Time.timeScale=0;
        perdisteCanvas.SetActive(true);
    }

    public void GameWin(){
        Time.timeScale=0;
        ganasteCanvas.SetActive(true);
    }

    public void PauseGame()
    {
        // Called through PauseMenu's events, so these canvas swaps follow every pause toggle;
        // MenuButton's ContinueGame makes the same swap directly.
        gameplayCanvas.gameObject.SetActive(false);
        pauseCanvas.gameObject.SetActive(true);
    }

    public void UnPauseGame()
    {
        gameplayCanvas.gameObject.SetActive(true);
        pauseCanvas.gameObject.SetActive(false);
    }
}
