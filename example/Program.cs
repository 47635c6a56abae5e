// Plays the game in the place of the Unity player and the Corgi Engine, on the stand-ins in stubs/:
// it builds each scene that the scripts load, runs their Start, and turns each typed touch into the
// call that the scene's button or the engine makes. One touch a line, until the input ends.
using System;
using System.Collections.Generic;
using System.Linq;
using MoreMountains.CorgiEngine;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Drives the game from text input: Main opens the splash scene, then hands each input line to
/// Play. Play turns the line's first word, qualified by the current scene, into one script call and
/// then prints the scene's state. Build creates the objects that a scene's scripts need, wires
/// their fields, and then sends Start to each object in creation order. The static fields hold the
/// current scene's objects. A scene load destroys those objects, and Play notices this because
/// screen then compares equal to null, so it rebuilds for the new active scene.
/// </summary>
public static class Program
{
    /// <summary>
    /// Every object made for the current scene, in creation order. Build sends Start to each one
    /// once, and a move touch sends Update to those still alive and active. The list is cleared at
    /// each build, so objects kept across a load from an earlier scene get neither call again.
    /// </summary>
    private static readonly List<GameObject> built = new List<GameObject>();
    /// <summary>
    /// Root object named after the scene. A load destroys it, so after any touch that loaded a
    /// scene it compares equal to null, and that is how Play knows to rebuild.
    /// </summary>
    private static GameObject screen;
    /// <summary>
    /// Set only when a level scene is built, and read only by touches of kind Level.
    /// </summary>
    private static Character player;
    private static ItemFinish finish;
    /// <summary>
    /// Public so tests can check it. It compares equal to null once the effect's object is
    /// destroyed, and Show then reports the effect as gone.
    /// </summary>
    public static AlvoliaDestroyEffect effect;

    public static void Main()
    {
        Open("SplashScreen");
        // Reads until Console.ReadLine returns null at the end of input. A blank line is still
        // passed to Play, which reports it as an unknown touch.
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Play(line);
        }
    }

    /// <summary>
    /// Loads and builds a scene, as the player does for the first scene at launch.
    /// </summary>
    public static void Open(string scene)
    {
        // The load comes first: it destroys the previous scene's objects, except kept ones, so
        // Build reads the new scene's name.
        SceneManager.LoadScene(scene);
        Build();
        Show();
    }

    public static void Play(string line)
    {
        // For example, "move 4 2 left" gives four words. Runs of spaces give no empty words, and a
        // blank line gives none at all.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            Touch(words);
        }
        catch (SystemException e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
        {
            // Bad numbers, missing words, unknown words or state names, and level numbers outside
            // 1 to 25 all land here and leave the scene as it was. An out-of-range level raises
            // ArgumentOutOfRangeException, which is an ArgumentException.
            Console.WriteLine("Unknown touch in this scene: " + line);
        }
        // A load destroys the scene's objects, even when it loads the same scene again.
        if (screen == null)
        {
            // Rebuilds from the now active scene, so a replay of level 3 gets fresh objects and
            // Start runs again.
            Build();
        }
        Show();
    }

    private static void Build()
    {
        string scene = SceneManager.GetActiveScene().name;
        built.Clear();
        // Made first, so it is also the first object to get Start.
        screen = Make(scene);
        if (scene == "SplashScreen")
        {
            Make("AdManager").AddComponent<AdManager>();
            Make("Music").AddComponent<ObjectDontDestroy>();
            // The toggle sits on the same object as the script. It is assigned only after
            // AddComponent has run Awake, so only Start and later calls can rely on btnSound.
            screen.AddComponent<SplashScreen>().btnSound = screen.AddComponent<Toggle>();
        }
        else if (scene == "LevelScreen")
        {
            LevelScreen levelScreen = screen.AddComponent<LevelScreen>();
            for (int i = 1; i <= 25; i++)
            {
                // Buttons are made in order, so listLevel[i - 1] is the button of level i; Touch
                // and Show both index it that way.
                levelScreen.listLevel.Add(Make("Level " + i).AddComponent<Button>());
            }
        }
        else
        {
            GameScreen game = screen.AddComponent<GameScreen>();
            // Any scene name other than the two above must be a whole number, or int.Parse throws
            // FormatException here.
            game.level = int.Parse(scene);
            game.txtLevel = screen.AddComponent<Text>();
            game.winPopup = Popup("WinPopup");
            game.losePopup = Popup("LosePopup");
            GameObject playerObject = Make("Player");
            SpriteRenderer sprite = playerObject.AddComponent<SpriteRenderer>();
            player = playerObject.AddComponent<Character>();
            player._spriteRenderer = sprite;
            GameObject shadow = Make("Shadow");
            shadow.AddComponent<Animator>();
            shadow.AddComponent<SpriteRenderer>();
            shadow.AddComponent<ShadowPlayer>();
            finish = Make("Finish").AddComponent<ItemFinish>();
            effect = Make("Effect").AddComponent<AlvoliaDestroyEffect>();
        }
        // Start runs only after every object of the scene exists, so each script's Start can reach
        // the others.
        foreach (GameObject gameObject in built)
        {
            gameObject.SendMessage("Start");
        }
        if (GameScreen.Instance != null)
        {
            // The engine hands the player to the shadow when the player appears.
            ShadowPlayer.Instance.setInitShadow(player);
        }
    }

    private static GameObject Make(string name)
    {
        GameObject gameObject = new GameObject(name);
        // Recorded here for Start and Update. The GameObject constructor also registers it with
        // the scene manager, so the next load destroys it unless it is kept.
        built.Add(gameObject);
        return gameObject;
    }

    private static GameObject Popup(string name)
    {
        GameObject popup = Make(name);
        // Deactivated before its script is added, so PopupEffect gets Awake now but gets OnEnable
        // only when the popup is activated later.
        popup.SetActive(false);
        popup.AddComponent<PopupEffect>();
        return popup;
    }

    private static void Touch(string[] words)
    {
        string scene = SceneManager.GetActiveScene().name;
        // All level scenes share one kind, keyed on GameScreen.Instance, because level scenes are
        // named by number. For scene "3" and the word "finish", the key is "Level finish".
        string kind = GameScreen.Instance != null ? "Level" : scene;
        switch (kind + " " + words.FirstOrDefault())
        {
            case "SplashScreen start":
                SplashScreen.Instance.TouchStartGame();
                break;
            case "SplashScreen sound":
                // Flips the toggle before calling the handler, so TouchSound reads the new isOn.
                SplashScreen.Instance.btnSound.isOn = !SplashScreen.Instance.btnSound.isOn;
                SplashScreen.Instance.TouchSound();
                break;
            case "LevelScreen level":
                int level = int.Parse(words[1]);
                // Levels count from 1, so "level 4" checks listLevel[3]. A locked level only
                // prints a message, and the scene stays loaded.
                if (LevelScreen.Instance.listLevel[level - 1].interactable)
                {
                    LevelScreen.Instance.TouchLevel(level);
                }
                else
                {
                    Console.WriteLine("Level " + level + " is locked.");
                }
                break;
            case "LevelScreen menu":
                LevelScreen.Instance.TouchMenu();
                break;
            case "Level move":
                player.transform.position = new Vector3(float.Parse(words[1]), float.Parse(words[2]), 0);
                // Any fourth word other than left faces right, and a missing fourth word throws
                // IndexOutOfRangeException.
                player._spriteRenderer.flipX = words[3] == "left";
                // Destroyed objects compare equal to null through the engine's operator, and
                // inactive ones, such as hidden popups, get no Update.
                foreach (GameObject gameObject in built.Where(o => o != null && o.activeSelf))
                {
                    gameObject.SendMessage("Update");
                }
                break;
            case "Level state":
                // Enum.Parse is case-sensitive: "idle" throws ArgumentException and is reported as
                // an unknown touch.
                ShadowPlayer.Instance.setChangeState(Enum.Parse<CharacterStates.MovementStates>(words[1]));
                break;
            case "Level finish":
                finish.TriggerButtonAction();
                break;
            case "Level die":
                GameScreen.Instance.setLose();
                ShadowPlayer.Instance.KillPlayer();
                break;
            case "Level pause":
                AdManager.Instance.showAdPause();
                break;
            case "Level effect":
                effect.DestroyAnimation();
                break;
            case "Level next":
                GameScreen.Instance.TouchWinNextLevel();
                break;
            case "Level replay":
                GameScreen.Instance.TouchLoseReplay();
                break;
            case "Level menu":
                GameScreen.Instance.TouchMenu();
                break;
            default:
                // This ArgumentException is what Play reports as an unknown touch for the current
                // kind.
                throw new ArgumentException();
        }
    }

    private static void Show()
    {
        string scene = SceneManager.GetActiveScene().name;
        if (scene == "SplashScreen")
        {
            Console.WriteLine("[SplashScreen] sound toggle " + OnOff(SplashScreen.Instance.btnSound.isOn) + ", saved sound " + OnOff(Config.getSound()));
        }
        else if (scene == "LevelScreen")
        {
            // Lists the levels whose buttons are interactable, for instance "1 2 3" when 3 is the
            // saved level.
            IEnumerable<int> open = Enumerable.Range(1, 25).Where(i => LevelScreen.Instance.listLevel[i - 1].interactable);
            Console.WriteLine("[LevelScreen] open levels: " + string.Join(" ", open));
        }
        else
        {
            GameScreen game = GameScreen.Instance;
            Console.WriteLine("[" + scene + "] " + game.txtLevel.text + Shown("win", game.winPopup) + Shown("lose", game.losePopup) + ", saved level " + Config.getLevel());
            ShadowPlayer shadow = ShadowPlayer.Instance;
            string effectText = ", effect " + (effect == null ? "gone" : "there");
            // ShadowPlayer.Instance is null after the player dies, so the output then stops after
            // the effect state.
            if (shadow == null)
            {
                Console.WriteLine("  shadow gone" + effectText);
                return;
            }
            Vector3 p = shadow.transform.position;
            Animator animator = shadow.GetComponent<Animator>();
            // Flags never set read as false, so a fresh animator shows none.
            string[] flags = new[] { "Idle", "Walking", "Jumping" }.Where(animator.GetBool).ToArray();
            Console.WriteLine("  shadow at (" + p.x + ", " + p.y + ", " + p.z + ") facing " + (shadow.GetComponent<SpriteRenderer>().flipX ? "left" : "right") + ", flags: " + (flags.Length == 0 ? "none" : string.Join(" ", flags)) + effectText);
        }
    }

    private static string Shown(string name, GameObject popup)
    {
        Vector3 scale = popup.transform.localScale;
        // A hidden popup adds nothing. A shown popup reports its current scale.
        return popup.activeSelf ? ", " + name + " popup shown at scale " + scale.x + " x " + scale.y : "";
    }

    private static string OnOff(bool value)
    {
        return value ? "on" : "off";
    }
}
