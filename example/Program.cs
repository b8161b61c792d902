// The start: does the engine's part for the scripts and no more. It builds the two scenes that they
// load, runs one frame a line of standard input and prints what changed after each frame.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Program
{
    public static void Main() => Run(System.Console.In);

    /// <summary>
    /// Run resets quit, time scale and the last frame's keys first, because a test calls it many
    /// times in one process.
    /// </summary>
    public static void Run(TextReader input)
    {
        // Invariant culture makes float.Parse read "0.02", and the state lines print "0.5" with a
        // dot, whatever the machine's locale.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        // A builder runs whenever Engine.Load names it: here, and again when a script's scene load
        // takes effect at the end of a frame.
        Engine.scenes["Menu"] = BuildMenu;
        Engine.scenes["World_Map"] = BuildWorldMap;
        Engine.quit = false;
        Time.timeScale = 1;
        Input.heldLastFrame.Clear();
        // Load builds the menu's objects at once, but none of their Awake or Start methods runs
        // until the first Frame.
        Engine.Load("Menu");
        var printed = new Dictionary<string, string>();
        string line;
        // Stops at the end of input or after the frame in which a script set Engine.quit, so lines
        // after a quit are never read.
        while (!Engine.quit && (line = input.ReadLine()) != null)
        {
            // Keys, axes and scroll last for one line only, while the mouse position carries over
            // until a line sets it again.
            Input.held.Clear();
            Input.axes.Clear();
            Input.mouseScrollDelta = new Vector2(0, 0);
            // Each line is one frame of 0.02 seconds unless it has a wait token; wait=10 makes
            // that one frame ten seconds long.
            float seconds = 0.02f;
            foreach (string token in line.Split(' ', System.StringSplitOptions.RemoveEmptyEntries))
            {
                string[] pair = token.Split('=');
                // A bare token means 1, so "Submit" sets that axis to 1 and "Escape" just holds
                // the key.
                string value = pair.Length > 1 ? pair[1] : "1";
                switch (pair[0])
                {
                    case "mouse":
                        string[] xy = value.Split(',');
                        Input.mousePosition = new Vector3(float.Parse(xy[0]), float.Parse(xy[1]), 0);
                        break;
                    case "scroll":
                        Input.mouseScrollDelta = new Vector2(0, float.Parse(value));
                        break;
                    case "hover":
                        // Only the first component with an enter handler is called, and an unknown
                        // name does nothing.
                        Find(value)?.GetComponent<IPointerEnterHandler>()?.OnPointerEnter(new PointerEventData());
                        break;
                    case "click":
                        // Sends OnMouseDown to every behaviour of the object, paused or not, so
                        // any pause check is the receiver's own.
                        Find(value)?.SendMessage("OnMouseDown");
                        break;
                    case "wait":
                        seconds = float.Parse(value);
                        break;
                    default:
                        // A KeyCode name becomes a held key and anything else is an axis, such as
                        // Vertical=-1; a value that is not a number throws there.
                        if (System.Enum.TryParse(pair[0], out KeyCode key))
                            Input.held.Add(key);
                        else
                            Input.axes[pair[0]] = float.Parse(value);
                        break;
                }
            }
            // Frame may swap in a new scene at its end, so the state read below already belongs to
            // the new scene.
            Engine.Frame(seconds);
            // The key "scene X" is only in printed after X's first frame, so a scene change clears
            // it and the whole new scene prints; after the menu's New game, every World_Map object
            // appears.
            if (!printed.ContainsKey("scene " + Engine.scene))
                printed.Clear();
            foreach ((string what, string text) in State())
            {
                // A line prints only when its text differs from the last one under the same key; a
                // new key gives null, so it always prints.
                if (printed.GetValueOrDefault(what) != text)
                    System.Console.WriteLine(text);
                printed[what] = text;
            }
        }
    }

    /// <summary>
    /// Gives the first object of that name in the loaded scene, hidden ones included, or null when
    /// there is none.
    /// </summary>
    static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name);

    static IEnumerable<(string, string)> State()
    {
        yield return ("scene " + Engine.scene, "scene " + Engine.scene);
        yield return ("timeScale", "timeScale " + Time.timeScale);
        // An object without an Animator gives null, which is not true, so only objects active in
        // the hierarchy with the selected bool set are listed.
        IEnumerable<GameObject> selected = Engine.objects.Where(o => o.activeInHierarchy && o.GetComponent<Animator>()?.GetBool("selected") == true);
        yield return ("selected", string.Join(" ", selected.Select(o => o.name).Prepend("selected")));
        foreach (GameObject o in Engine.objects)
        {
            // Uses activeSelf, so a button under a hidden canvas still reads shown; only the
            // canvas itself reads hidden.
            yield return (o.name, o.name + (o.activeSelf ? " shown" : " hidden"));
            if (o.GetComponent<Text>() is Text text)
                yield return (o.name + ":", o.name + ": " + text.text);
            if (o.GetComponent<Slider>() is Slider slider)
                yield return (o.name + " =", o.name + " = " + slider.value);
            if (o.GetComponent<Hex>() is Hex hex)
                yield return (o.name + " type", o.name + " " + hex.type);
            if (o.GetComponent<Camera>() is Camera camera)
            {
                Vector3 p = o.transform.position;
                // Prints up to two decimals, so x 74.5238 prints as 74.52 and 1.0 as 1.
                yield return ("camera", $"camera {p.x:0.##},{p.y:0.##},{p.z:0.##} size {camera.orthographicSize}");
            }
        }
    }

    // Sets fields by name, private or public, as a scene does; enum fields take the value's name.
    static void Set(object target, params object[] fieldsAndValues)
    {
        // Takes pairs of field name and value; an odd count throws when it reads the missing
        // value.
        for (int i = 0; i < fieldsAndValues.Length; i += 2)
        {
            // A name the type lacks gives null here, and the next line then throws.
            FieldInfo field = target.GetType().GetField((string)fieldsAndValues[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            object value = fieldsAndValues[i + 1];
            // An enum field takes the member's name as a string, such as "tree" for HexType; any
            // other value must already have the field's type.
            field.SetValue(target, field.FieldType.IsEnum ? System.Enum.Parse(field.FieldType, (string)value) : value);
        }
    }

    /// <summary>
    /// Inactive objects still sit in Engine.objects, so Find and State see them.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        var gameObject = new GameObject(name);
        gameObject.transform.parent = parent?.transform;
        gameObject.SetActive(active);
        return gameObject;
    }

    /// <summary>
    /// Returns the Text component, not its object; where a field wants the object, BuildWorldMap
    /// takes .gameObject.
    /// </summary>
    static Text Label(string name, GameObject canvas) => Make(name, canvas).AddComponent<Text>();

    static MenuButtonController Controller(GameObject canvas, int maxIndex)
    {
        canvas.AddComponent<AudioSource>();
        MenuButtonController controller = canvas.AddComponent<MenuButtonController>();
        // maxIndex is the highest button index on the canvas: 3 for the menu's four buttons, 0 for
        // a single Back button.
        Set(controller, "maxIndex", maxIndex);
        return controller;
    }

    /// <summary>
    /// The name is what hover, click and the printed state use; canvases is a flat list of
    /// MenuButton field names and canvas objects, which goes in as Set's whole params array.
    /// </summary>
    static void Button(string name, string type, GameObject canvas, MenuButtonController controller, int index, object[] canvases)
    {
        GameObject gameObject = Make(name, canvas);
        MenuButton button = gameObject.AddComponent<MenuButton>();
        Set(button, "menuButtonController", controller, "thisIndex", index, "typeButton", type,
            "animator", gameObject.AddComponent<Animator>(), "animatorFunctions", gameObject.AddComponent<AnimatorFunctions>());
        Set(button, canvases);
    }

    static void BuildMenu()
    {
        // Only principal starts active; the other two canvases wait hidden.
        GameObject principal = Make("principal"), credits = Make("credits", active: false), howTo = Make("howTo", active: false);
        object[] canvases = { "principalCanvas", principal, "creditsCanvas", credits, "howToCanvas", howTo };
        MenuButtonController controller = Controller(principal, 3);
        Button("NewGame", "NewGame", principal, controller, 0, canvases);
        Button("HowTo", "HowTo", principal, controller, 1, canvases);
        Button("Credits", "Credits", principal, controller, 2, canvases);
        Button("ExitGame", "ExitGame", principal, controller, 3, canvases);
        Button("creditsBack", "Back", credits, Controller(credits, 0), 0, canvases);
        Button("howToBack", "Back", howTo, Controller(howTo, 0), 0, canvases);
    }

    static T Asset<T>(string name, string type) where T : Item
    {
        T item = ScriptableObject.CreateInstance<T>();
        Set(item, "itemName", name, "itemType", type);
        return item;
    }

    static void BuildWorldMap()
    {
        GameObject view = Make("mainCamera");
        // This gives the first camera line the tests expect: camera 0,20,0 size 10.
        view.transform.position = new Vector3(0, 20, 0);
        view.AddComponent<Camera>().orthographicSize = 10;
        view.AddComponent<CameraDrag>();
        view.AddComponent<CameraZoom>();

        GameObject gameplay = Make("gameplay"), pause = Make("pause", active: false);
        GameObject ganaste = Make("ganaste", active: false), perdiste = Make("perdiste", active: false);
        // The pause buttons and the UIManager get only pause and gameplay; the result canvases
        // reach UIManager through its own fields.
        object[] canvases = { "pauseCanvas", pause, "gameplayCanvas", gameplay };

        // Engine runs every Awake before any Start, so the static events that GameManager and
        // ItemDeck create in Awake exist when ItemDeck.Start subscribes.
        GameObject manager = Make("manager");
        manager.AddComponent<GameManager>();
        PlayerManager player = manager.AddComponent<PlayerManager>();
        ItemDeck deck = manager.AddComponent<ItemDeck>();
        // Random.Range picks each year's item evenly from these three, so rain comes in about one
        // year out of three.
        Set(deck, "playerManager", player, "items", new Item[] { Asset<TreeTile>("Oak", "treeTile"), Asset<TreeTile>("Pine", "arboladaTile"), Asset<Item>("Rain", "rain") });
        manager.AddComponent<PauseMenu>();
        UIManager ui = manager.AddComponent<UIManager>();
        Set(ui, "nextItemText", Label("nextItem", gameplay), "itemsLeftText", Label("itemsLeft", gameplay),
            "yearText", Label("year", gameplay), "cloudCountText", Label("clouds", gameplay),
            "natureSlider", Make("nature", gameplay).AddComponent<Slider>(), "citySlider", Make("city", gameplay).AddComponent<Slider>(),
            "rainImage", Make("rain", gameplay).AddComponent<Image>(), "playerManager", player, "ganasteCanvas", ganaste, "perdisteCanvas", perdiste);
        Set(ui, canvases);

        MenuButtonController pauseController = Controller(pause, 1);
        Button("Continue", "Continue", pause, pauseController, 0, canvases);
        Button("ExitMenu", "ExitMenu", pause, pauseController, 1, canvases);
        Set(ganaste.AddComponent<TextVictory>(), "changeingText", Label("ganasteQuote", ganaste).gameObject);
        Button("ganasteExit", "ExitMenu", ganaste, Controller(ganaste, 0), 0, canvases);
        Set(perdiste.AddComponent<TextDefeat>(), "changeingText", Label("perdisteQuote", perdiste).gameObject);
        Button("perdisteExit", "ExitMenu", perdiste, Controller(perdiste, 0), 0, canvases);

        // There are sixteen tiles: hex0 and hex1 are city, hex2 to hex5 tree and hex6 to hex15
        // dirt, so the city starts at 2/16 and nature at 4/16 against GameManager's 0.5 marks.
        string[] map = "city city tree tree tree tree dirt dirt dirt dirt dirt dirt dirt dirt dirt dirt".Split(' ');
        for (int i = 0; i < map.Length; i++)
        {
            GameObject tile = Make("hex" + i);
            Set(tile.AddComponent<Hex>(), "type", map[i]);
            Set(tile.AddComponent<SelectHex>(), "itemDeck", deck, "playerManager", player);
        }
    }
}
