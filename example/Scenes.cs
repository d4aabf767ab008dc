/*
 * Builds each scene's objects in code when a scene loads. Build is meant as a sceneLoaded handler:
 * it empties created, then either lays out an entry of rooms through Room or calls the private
 * static method named after the scene. Every object goes through Make, which creates it inactive
 * and records it in created along with the state it should end in. Once all objects exist, Wire
 * fills the unset public reference fields of the game's own scripts, and only after that are the
 * flagged objects switched on. Host reads rooms and created to print the screen.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Does the editor's part: there are no scene files, so each scene's objects are built here when it
/// loads, their fields wired as a scene would, and only then activated.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Room puts every listed object on this layer and sets the player's colliderMask to 1 &lt;&lt;
    /// 8 = 256, a mask that selects exactly this layer.
    /// </summary>
    const int ObjectLayer = 8;
    /// <summary>
    /// White with zero alpha. Host's screen skips any text or image whose alpha is 0, so everything
    /// built with this colour stays off the printed screen until a script changes its colour.
    /// </summary>
    static readonly Color transparent = new Color(1, 1, 1, 0);

    /// <summary>
    /// The six rooms: where the player starts, then each object as "Name x y"; the object's script is
    /// its name plus "Manager".
    /// </summary>
    public static readonly Dictionary<string, (float x, float y, string[] objects)> rooms = new Dictionary<string, (float x, float y, string[] objects)>
    {
        // An entry with three words gets a position, a script and, unless it is a Teleportal, a
        // collider. The bare "EntranceHall" entry is placed at the origin and gets only its
        // script, EntranceHallManager.
        ["EntranceHall"] = (0.5f, 0, new[] { "Navy -3.5 2", "Maya -1.5 2", "FruitBowl 2.5 2", "Picture1 4.5 2", "Picture2 6.5 2", "Door1 -0.5 7", "EntranceHall" }),
        ["Study"] = (-5.5f, -3, new[] { "MrsBlack -1.5 0", "MrBlack 0.5 0", "Map 2.5 0", "DummyDoor1 -5.5 -4", "DummyDoor2 5.5 -4" }),
        ["Library"] = (-7.5f, -4, new[] { "DrGrey -5.5 -2", "Book1 -3.5 -2", "Book2 -1.5 -2", "Book3 0.5 -2", "Book4 2.5 -2", "DummyDoor3 -7.5 -5", "DummyDoor4 -2.5 -5" }),
        ["LivingRoom"] = (6.5f, -4, new[] { "Telly1 -3.5 -2", "Instrument -1.5 -2", "Painting1 0.5 -2", "Passport1 2.5 -2", "DummyDoor5 6.5 -5", "DummyDoor6 -5.5 -5" }),
        ["Kitchen"] = (-5.5f, -4, new[] { "MrsBlack2 -5.5 -2", "DrGrey2 -3.5 -2", "Navy2 -1.5 -2", "Chef1 2.5 -2", "Maya2 4.5 -2", "Fridge1 6.5 -2", "DummyDoor7 -5.5 -5", "DummyDoor8 0.5 -5" }),
        ["Attic"] = (-6.5f, -4, new[] { "Wonder -5.5 -2", "Book5 -3.5 -2", "Book6 -1.5 -2", "Computer1 0.5 -2", "Board1 2.5 -2", "DummyDoor10 -6.5 -5",
            "Teleportal1 12.5 -8.5", "Teleportal2 31.5 -16.5", "Teleportal3 37.5 18.5", "Teleportal4 17.5 19.5", "Teleportal5 48.5 4.5", "Teleportal6 20.5 -3.5" }),
    };

    /// <summary>
    /// The objects of the scene built last, in creation order, with whether each starts active.
    /// </summary>
    public static readonly List<(GameObject gameObject, bool active)> created = new List<(GameObject gameObject, bool active)>();

    public static void Build(Scene scene, LoadSceneMode mode)
    {
        // Emptying created first means Wire's lookups and Host's screen see only this scene's
        // objects.
        created.Clear();
        if (rooms.ContainsKey(scene.name))
        {
            Room(scene.name);
        }
        else
        {
            // Any scene missing from rooms must have a private static method of the same name,
            // such as TitleScreen; otherwise GetMethod gives null and the call throws a
            // NullReferenceException.
            typeof(Scenes).GetMethod(scene.name, BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
        }
        // Only components from the assembly holding PlayerControl are wired; engine components
        // such as Text or InputField are left as built.
        foreach (Component component in created.SelectMany(c => c.gameObject.GetComponents<Component>()).Where(c => c.GetType().Assembly == typeof(PlayerControl).Assembly))
        {
            Wire(component);
        }
        // Activation comes last and follows creation order, so each script's Awake and OnEnable
        // run with its fields already filled. Objects made with active false stay off.
        foreach ((GameObject gameObject, bool active) in created.Where(c => c.active))
        {
            gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Fills each empty reference field of a script as the editor would have: a component on its own
    /// object, else the object named like the field, else the scene's first component of that type.
    /// </summary>
    static void Wire(Component component)
    {
        foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            // Only public instance fields are considered, and any field that Room has already set
            // is left alone.
            if (field.FieldType.IsValueType || field.GetValue(component) != null)
            {
                continue;
            }
            // The name match ignores case, so a field named player finds the object Player; the
            // first match in creation order wins.
            GameObject named = created.Select(c => c.gameObject).FirstOrDefault(g => string.Equals(g.name, field.Name, StringComparison.OrdinalIgnoreCase));
            // A GameObject or Transform field takes only the named object. Any other type is tried
            // first on the script's own object, then on the named object, then on the first
            // created object that carries it, and it stays null if none does. For example, a Text
            // field named line1 gets the Text on the object line1.
            field.SetValue(component, field.FieldType == typeof(GameObject) ? named
                : field.FieldType == typeof(Transform) ? named?.transform
                : component.gameObject.GetComponent(field.FieldType) ?? named?.GetComponent(field.FieldType)
                    ?? created.Select(c => c.gameObject.GetComponent(field.FieldType)).FirstOrDefault(c => c != null));
        }
    }

    static void Room(string name)
    {
        (float x, float y, string[] objects) = rooms[name];
        // The control script is returned so its mask and MenuManager can be set directly; Wire
        // then skips MenuManager because it is no longer null.
        PlayerControl player = Player<PlayerControl>(x, y);
        player.colliderMask = 1 << ObjectLayer;
        Make("Main Camera", x, y).AddComponent<CameraMovement>();
        DialogueManager<DialogueControl>();

        // Every puzzle image and text is built transparent, so none of them shows until their
        // colour changes.
        GameObject puzzles = Make("PuzzleManager");
        PuzzleControl puzzle = puzzles.AddComponent<PuzzleControl>();
        puzzle.transparent = transparent;
        puzzle.nontransparent = new Color(1, 1, 1, 1);
        puzzle.nontransparentblack = new Color(0, 0, 0, 1);
        foreach (string image in new[] { "PuzzleNumberImage", "PuzzleImage", "ProcessingImage", "CorrectImage", "IncorrectImage" })
        {
            MakeImage(image, puzzles, null, transparent);
        }
        MakeText("PuzzleValueText", puzzles, "", transparent);
        MakeText("PuzzleImageValueText", puzzles, "", transparent);
        GameObject answer = Make("AnswerField", 0, 0, puzzles);
        InputField field = answer.AddComponent<InputField>();
        field.image = answer.AddComponent<Image>();
        field.image.color = transparent;
        // These fields are set by hand because Wire fills only the game's own scripts, not engine
        // components such as InputField.
        field.textComponent = MakeText("AnswerFieldText", answer, "", transparent);
        MakeText("AnswerFieldPlaceholder", answer, "Enter your answer", transparent);

        // The menu, badge and suspect canvases stay inactive after Build. Their child texts are
        // marked active but remain out of the hierarchy until a canvas is switched on.
        GameObject menu = Make("Menu", 0, 0, null, false);
        player.MenuManager = menu.AddComponent<Canvas>();
        menu.AddComponent<MenuControl>();
        menu.AddComponent<UpdateMenuText>();
        foreach (string text in new[] { "SaveText", "BadgeText", "SuspectText", "ReturnText" })
        {
            MakeText(text, menu);
        }
        GameObject badge = Make("BadgeCanvas", 0, 0, null, false);
        badge.AddComponent<BadgeControl>();
        foreach (string text in new[] { "scoreText", "distanceText", "startedText" })
        {
            MakeText(text, badge);
        }
        // The sprite's name is what the screen prints, here as [SuspectList].
        MakeImage("SuspectList", Make("SuspectCanvas", 0, 0, null, false), new Sprite { name = "SuspectList" }, Color.white);

        // For example, "Navy -3.5 2" yields an object Navy at (-3.5, 2) carrying NavyManager. The
        // invariant culture makes "-3.5" parse the same under any locale.
        foreach (string[] entry in objects.Select(o => o.Split(' ')))
        {
            GameObject gameObject = entry.Length == 1 ? Make(entry[0]) : Make(entry[0], float.Parse(entry[1], CultureInfo.InvariantCulture), float.Parse(entry[2], CultureInfo.InvariantCulture));
            gameObject.layer = ObjectLayer;
            // The type Name + "Manager" must exist in the game assembly; otherwise GetType gives
            // null and AddComponent throws.
            Component manager = gameObject.AddComponent(typeof(PlayerControl).Assembly.GetType(entry[0] + "Manager"));
            if (entry.Length > 1 && !entry[0].StartsWith("Teleportal"))
            {
                gameObject.AddComponent<Collider2D>().offset = new Vector3(0, -0.5f, 0);
            }
            // An Animator is added only where the script declares a public field named animator,
            // so Wire finds it on the same object.
            if (manager.GetType().GetField("animator") != null)
            {
                gameObject.AddComponent<Animator>();
            }
            // Door1 gets an inactive 2 s timeline whose signals at 0.5 s and 1.5 s call the door's
            // methods. The door holds the timeline object through timelineManager.
            if (manager is Door1Manager door)
            {
                GameObject timeline = Make("Timeline", 0, 0, null, false);
                PlayableDirector director = timeline.AddComponent<PlayableDirector>();
                director.duration = 2;
                director.AddSignal(0.5, door.TriggerMrsBlack1Dialogue);
                director.AddSignal(1.5, door.TakePlayerOutOfCutscene);
                door.timelineManager = timeline;
            }
        }
    }

    /// <summary>
    /// Music carries the AudioSource whose isPlaying Host checks to print "music playing".
    /// </summary>
    static void TitleScreen()
    {
        GameObject music = Make("Music");
        music.AddComponent<PlayMusic>();
        music.AddComponent<AudioSource>();
        Make("TitleScreen").AddComponent<ControllerScriptTitleScreen>();
        MakeText("PressStart", null, "Press Enter").gameObject.AddComponent<TextFlash>().time = 0.5f;
    }

    static void TitleMenu()
    {
        Make("TitleMenu").AddComponent<ControllerScriptTitleMenu>();
        GameObject canvas = Make("MainCanvas");
        // Host prints the colour of any text that is not pure white, so a text given this yellow
        // shows as "(colour 1, 1, 0)".
        canvas.AddComponent<UpdateText>().selectedColour = new Color(1, 1, 0, 1);
        MakeText("ContinueGame", canvas, "Continue");
        MakeText("NewGame", canvas, "New Game");
        MakeText("Quit", canvas, "Quit");
    }

    static void OpeningCinematic()
    {
        // The switcher stays inactive until the director's signal at 2 s, the end of the 2 s
        // cinematic, switches it on; its script's Awake and OnEnable run only then.
        GameObject switcher = Make("SceneSwitcher", 0, 0, null, false);
        switcher.AddComponent<SceneSwitcher>();
        Director(2).AddSignal(2, () => switcher.SetActive(true));
    }

    static void ClosingCinematic()
    {
        // Signals at 0.5, 1 and 1.5 s run the three dialogue steps in order, and at 2 s
        // PlayCredits runs. This scene uses DialogueCutsceneControl in place of DialogueControl.
        PlayableDirector director = Director(2);
        MrBlack2Manager mrBlack = director.gameObject.AddComponent<MrBlack2Manager>();
        director.AddSignal(0.5, mrBlack.TriggerClosingCinematicDialogue1);
        director.AddSignal(1, mrBlack.TriggerClosingCinematicDialogue2);
        director.AddSignal(1.5, mrBlack.TriggerClosingCinematicDialogue3);
        director.AddSignal(2, mrBlack.PlayCredits);
        DialogueManager<DialogueCutsceneControl>();
    }

    static void Credits()
    {
        Player<PlayerCreditsControl>(0.5f, 0);
        Make("Main Camera", 0.5f, 0).AddComponent<CameraMovement>();
        MakeText("CreditsText", null, "A detective game. Thank you for playing!");
        // The 10 s director's final signal at 10 s calls QuitCreditsAndCloseApplication.
        PlayableDirector director = Director(10);
        director.AddSignal(10, director.gameObject.AddComponent<QuitCredits>().QuitCreditsAndCloseApplication);
    }

    static T Player<T>(float x, float y) where T : Component
    {
        GameObject player = Make("Player", x, y);
        T control = player.AddComponent<T>();
        player.AddComponent<Animator>();
        // MovePoint is a child of Player, so moving the player's transform carries it along.
        Make("MovePoint", x, y, player);
        return control;
    }

    static void DialogueManager<T>() where T : Component
    {
        GameObject manager = Make("DialogueManager");
        manager.AddComponent<Canvas>();
        manager.AddComponent<T>();
        // Both frames start inactive under an active manager. Their texts line1, line2 and name
        // can fill script fields of those names through Wire's name match.
        GameObject box = Make("DialogueBoxFrame", 0, 0, manager, false);
        MakeText("line1", box);
        MakeText("line2", box);
        MakeText("name", Make("NameboxFrame", 0, 0, manager, false));
    }

    static PlayableDirector Director(double duration)
    {
        // Unlike Make's default, which places objects at the origin, this object's position plays
        // no part; only its duration and signals matter.
        PlayableDirector director = Make("Director").AddComponent<PlayableDirector>();
        director.duration = duration;
        return director;
    }

    static GameObject Make(string name, float x = 0, float y = 0, GameObject parent = null, bool active = true)
    {
        GameObject gameObject = new GameObject(name);
        // Each object starts inactive so that none of its scripts wakes before Build has wired the
        // whole scene.
        gameObject.SetActive(false);
        gameObject.transform.position = new Vector3(x, y, 0);
        // The position is set before parenting, and parenting keeps the world position, so the
        // object ends at (x, y) whatever its parent's position.
        gameObject.transform.parent = parent?.transform;
        created.Add((gameObject, active));
        return gameObject;
    }

    static Text MakeText(string name, GameObject parent, string text = "", Color? color = null)
    {
        Text label = Make(name, 0, 0, parent).AddComponent<Text>();
        label.text = text;
        // With no colour given, the text is opaque white and prints with no colour suffix.
        label.color = color ?? Color.white;
        return label;
    }

    static void MakeImage(string name, GameObject parent, Sprite sprite, Color color)
    {
        Image image = Make(name, 0, 0, parent).AddComponent<Image>();
        image.sprite = sprite;
        image.color = color;
    }
}
