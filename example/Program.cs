/*
 * The start. It does the engine's part: builds one scene from the game's real components, wired
 * as the editor would hold it, then runs the frame loop on commands read a line at a time (see
 * README) until the input ends or the game quits.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using BeatEmUpTemplate2D;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    const BindingFlags Members = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

    public static void Main()
    {
        // Load runs BuildScene and then wakes the scripts on active objects, so fields set after
        // each AddComponent below are already in place when Awake runs.
        EngineHost.Load(BuildScene);
        // One frame before the first command runs every script's Start, so the first command meets
        // a started scene.
        EngineHost.Step();

        string line;
        // The loop ends when a script calls Application.Quit, which sets quitRequested, or when
        // ReadLine returns null at the end of the input.
        while (!EngineHost.quitRequested && (line = Console.ReadLine()) != null)
        {
            // Runs of spaces count as one separator; a blank line gives no words and is skipped
            // below.
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            try
            {
                if (words.Length > 0) Run(words);
            }
            catch (Exception e)
            {
                // Reflection calls wrap a thrown exception in TargetInvocationException, so the
                // inner message is printed when there is one; the loop then goes on reading
                // commands.
                Console.WriteLine("? " + (e.InnerException ?? e).Message);
            }
        }
    }

    static void Run(string[] words)
    {
        switch (words[0])
        {
            case "wait":
                // Wait rounds to whole 0.02 s frames, so "wait 1.5" runs 75 frames.
                EngineHost.Wait(float.Parse(words[1], CultureInfo.InvariantCulture));
                break;
            case "key":
                // A press lasts only until the end of the next Step, which clears every control,
                // so one frame is run at once for the scripts to see it.
                EngineHost.PressKey(words[1]);
                EngineHost.Step();
                break;
            case "pad":
                EngineHost.PressPad(words[1]);
                EngineHost.Step();
                break;
            case "resize":
                // "resize 800 600" keeps the current fullscreen mode.
                EngineHost.Resize(int.Parse(words[1]), int.Parse(words[2]));
                EngineHost.Step();
                break;
            case "send":
                // Everything after the method name is joined back into one argument, so "send
                // Pause SetActive true" calls SetActive with "true".
                Send(Find(words[1]), words[2], words.Length > 3 ? string.Join(' ', words.Skip(3)) : null);
                break;
            case "set":
                // For "set Enemy1 HealthSystem currentHp 5", the owner is Enemy1's HealthSystem,
                // the member is currentHp and the value is "5".
                object owner = Component(words[1], words[2]);
                // The first member with that name is taken; a name that matches nothing leaves an
                // empty array, and indexing it throws.
                MemberInfo member = owner.GetType().GetMember(words[3], Members)[0];
                string value = string.Join(' ', words.Skip(4));
                if (member is FieldInfo field) field.SetValue(owner, Parse(value, field.FieldType));
                else ((PropertyInfo)member).SetValue(owner, Parse(value, ((PropertyInfo)member).PropertyType));
                break;
            case "get":
                // Screen and Time are static classes, so "get Screen width" needs no object and
                // names the member in the third word; any other target names an object, a
                // component type, then the member.
                Type type = words[1] == "Screen" ? typeof(Screen) : words[1] == "Time" ? typeof(Time) : null;
                owner = type == null ? Component(words[1], words[2]) : null;
                member = (type ?? owner.GetType()).GetMember(words[type == null ? 3 : 2], Members)[0];
                // The value is printed through its ToString.
                Console.WriteLine(member is FieldInfo f ? f.GetValue(owner) : ((PropertyInfo)member).GetValue(owner));
                break;
            case "list":
                foreach (GameObject g in EngineHost.Objects)
                {
                    Console.WriteLine(Path(g.transform) + (g.activeInHierarchy ? " [active] " : " [inactive] ")
                        + string.Join(", ", g.GetComponents<Component>().Skip(1).Select(c => c.GetType().Name)));
                }
                break;
            default:
                Console.WriteLine("? commands: wait, key, pad, send, set, get, resize, list");
                break;
        }
    }

    /// <summary>
    /// The scene, as the editor holds it: every object with its components and their fields.
    /// </summary>
    public static void BuildScene()
    {
        // Objects are added to EngineHost's list in the order they are created here, and Load
        // wakes them in that order.
        New("LanguageManager").AddComponent<LanguageManager>();
        New("ResolutionManager").AddComponent<ResolutionManager>();
        New("InputDetector").AddComponent<InputDetector>();
        AudioController audio = New("AudioController").AddComponent<AudioController>();
        // Music loops, so the object that plays it is not destroyed when its clip ends; Punch
        // picks one of its two clips at random and uses range only when played at a position.
        audio.AudioList.Add(new AudioItem { name = "Music", volume = 0.8f, loop = true, clip = new[] { Clip("music", 60f) } });
        audio.AudioList.Add(new AudioItem { name = "Punch", randomVolume = 0.1f, randomPitch = 0.1f, range = 10f, clip = new[] { Clip("punch_a", 0.3f), Clip("punch_b", 0.4f) } });
        New("SteamManager").AddComponent<SteamManager>();
        New("TimeController").AddComponent<TimeController>();

        GameObject hud = New("HUD");
        GameObject pause = New("Pause");
        // Pause starts inactive, so it and its child QuitLabel are not woken by Load.
        pause.SetActive(false);
        New("UIManager").AddComponent<UIManager>().menuList = new[]
        {
            new UIMenu { menuName = "HUD", menuGameObject = hud },
            new UIMenu { menuName = "Pause", menuGameObject = pause }
        };

        GameObject title = New("Title", hud);
        title.AddComponent<TextMeshProUGUI>();
        title.AddComponent<LanguageText>().key = "menu_play";
        GameObject subtitle = New("Subtitle", hud);
        subtitle.AddComponent<Text>();
        subtitle.AddComponent<LanguageText>().key = "menu_options";
        GameObject quit = New("QuitLabel", pause);
        quit.AddComponent<TextMeshProUGUI>();
        quit.AddComponent<LanguageText>().key = "menu_quit";
        New("LanguageButtons", hud).AddComponent<LanguageButton>();

        GameObject prompt = New("Prompt", hud);
        prompt.AddComponent<Image>();
        ChangeButtonImage promptImage = prompt.AddComponent<ChangeButtonImage>();
        promptImage.keyboardSprite = new Sprite { name = "keyboard_escape" };
        promptImage.joystickSprite = new Sprite { name = "gamepad_start" };

        GameObject fullscreen = New("Fullscreen", hud);
        fullscreen.AddComponent<FullscreenToggle>().fullscreenToggle = fullscreen.AddComponent<Toggle>();

        DropdownSample dropdowns = New("Dropdowns", hud).AddComponent<DropdownSample>();
        Wire(dropdowns, "text", New("DropdownLabel", hud).AddComponent<TextMeshProUGUI>());
        Wire(dropdowns, "dropdownWithoutPlaceholder", New("DropdownA", hud).AddComponent<TMP_Dropdown>());
        TMP_Dropdown withPlaceholder = New("DropdownB", hud).AddComponent<TMP_Dropdown>();
        withPlaceholder.value = -1;
        Wire(dropdowns, "dropdownWithPlaceholder", withPlaceholder);

        GameObject gallery = New("Gallery", hud);
        HUDAnimationController animations = gallery.AddComponent<HUDAnimationController>();
        // Range(0, 4) makes Animation0 to Animation3 as children of Gallery, kept in the list in
        // that order.
        animations.animatedSprites = Enumerable.Range(0, 4).Select(i => New("Animation" + i, gallery)).ToList();
        animations.quantidadeParaDesbloquear = 3;
        GameObject special = New("SpecialButton", gallery);
        special.AddComponent<Animator>();
        animations.animacaoBloqueadaButton = special.AddComponent<Button>();

        GameObject typewriter = New("Typewriter", hud);
        typewriter.AddComponent<TextMeshProUGUI>().text = "Bem-vindo ao jogo!";
        typewriter.AddComponent<TypewriterEffect>();

        DelayedButtonActivator delayed = New("Delayed", hud).AddComponent<DelayedButtonActivator>();
        delayed.botaoAlvo = New("DelayedButton", hud);
        delayed.botaoAlvo.AddComponent<Button>();

        // Tutorial and GameOver start inactive, so Load does not wake their scripts.
        New("Tutorial", active: false).AddComponent<TutorialWindow>().freezeTimeScale = true;
        New("GameOver", active: false).AddComponent<UISetPlayerInactive>();

        // The player stands at x = 0 with one enemy 6 units to each side.
        GameObject player = Unit("Player", UnitSettings.UnitType.Player, 0f);
        player.AddComponent<StateMachine>();
        player.AddComponent<AudioAnimationTrigger>();
        GameObject enemy1 = Unit("Enemy1", UnitSettings.UnitType.Enemy, 6f);
        GameObject enemy2 = Unit("Enemy2", UnitSettings.UnitType.Enemy, -6f);

        MusicStop musicStop = New("MusicStop").AddComponent<MusicStop>();
        musicStop.musicNameString = "Music";
        // MusicStop and ExitCheck are given the same two enemy objects.
        musicStop.enemiesToDefeat = new List<GameObject> { enemy1, enemy2 };
        VerificarMorteEAtivar exitCheck = New("ExitCheck").AddComponent<VerificarMorteEAtivar>();
        exitCheck.inimigos = new List<GameObject> { enemy1, enemy2 };
        exitCheck.prefabAtivacao = New("Exit", active: false);
        PlayAudioOnStart music = New("MusicStart").AddComponent<PlayAudioOnStart>();
        music.audioItemName = "Music";
        music.parentTransform = music.transform;
        // achievementID is a [SerializeField] field, so it is filled through Wire.
        Wire(New("Achievement").AddComponent<AchievementTrigger>(), "achievementID", "ACH_FIRST_START");
    }

    /// <summary>
    /// Fills a [SerializeField] field, as the editor does when it loads the scene.
    /// </summary>
    public static void Wire(object component, string field, object value)
    {
        // GetField returns null for a name that isn't declared on the type or inherited as
        // non-private, and the SetValue call then throws.
        component.GetType().GetField(field, Members).SetValue(component, value);
    }

    static GameObject New(string name, GameObject parent = null, bool active = true)
    {
        GameObject g = new GameObject(name);
        // A null parent leaves the object at the root.
        g.transform.parent = parent?.transform;
        g.SetActive(active);
        return g;
    }

    static GameObject Unit(string name, UnitSettings.UnitType type, float x)
    {
        GameObject unit = New(name);
        unit.transform.position = new Vector3(x, 0f, 0f);
        unit.AddComponent<UnitSettings>().unitType = type;
        unit.AddComponent<Rigidbody2D>();
        unit.AddComponent<HealthSystem>();
        // Only enemies get the AI; the player's StateMachine and audio trigger are added by the
        // caller.
        if (type == UnitSettings.UnitType.Enemy) unit.AddComponent<EnemyBehaviour>();
        return unit;
    }

    /// <summary>
    /// A silent clip of that length.
    /// </summary>
    static AudioClip Clip(string name, float seconds) => AudioClip.Create(name, (int)(seconds * 44100), 1, 44100, false);

    /// <summary>
    /// When several objects share a name, the first in creation order is found.
    /// </summary>
    static GameObject Find(string name) => EngineHost.Objects.FirstOrDefault(g => g.name == name) ?? throw new ArgumentException("no object " + name);

    /// <summary>
    /// The type name "GameObject" gives the object itself, so set and get can reach its own members
    /// such as name; otherwise the first component whose type name matches exactly is used.
    /// </summary>
    static object Component(string objectName, string typeName) => typeName == "GameObject" ? Find(objectName) :
        Find(objectName).GetComponents<Component>().FirstOrDefault(c => c.GetType().Name == typeName) ?? throw new ArgumentException("no " + typeName + " on " + objectName);

    /// <summary>
    /// Builds the hierarchy path by recursion, for example "HUD/Title" or "Gallery/Animation2".
    /// </summary>
    static string Path(Transform t) => t.parent == null ? t.gameObject.name : Path(t.parent) + "/" + t.gameObject.name;

    /// <summary>
    /// Calls the method as a button's OnClick or an animation event does: on the object itself or
    /// its first component that has it. Object's static methods, such as Destroy, take the object.
    /// </summary>
    static void Send(GameObject target, string method, string arg)
    {
        // The object is tried first, then its components in order, and the first receiver with a
        // matching method is the only one called.
        foreach (object receiver in new object[] { target }.Concat(target.GetComponents<Component>()))
        {
            // An instance method must take one parameter if an argument was given and none
            // otherwise; a static method takes one more in front that must accept the receiver, so
            // "send Enemy1 Destroy" finds Object.Destroy through FlattenHierarchy.
            MethodInfo call = receiver.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.FlattenHierarchy)
                .FirstOrDefault(m => m.Name == method && m.GetParameters().Length == (m.IsStatic ? 1 : 0) + (arg == null ? 0 : 1)
                    && (!m.IsStatic || m.GetParameters()[0].ParameterType.IsInstanceOfType(receiver)));
            if (call == null) continue;

            // A static method gets the receiver as its first argument.
            List<object> values = call.IsStatic ? new List<object> { receiver } : new List<object>();
            // The text argument is converted to the type of the last parameter.
            if (arg != null) values.Add(Parse(arg, call.GetParameters().Last().ParameterType));
            call.Invoke(receiver, values.ToArray());
            return;
        }
        throw new ArgumentException("no method " + method + " on " + target.name);
    }

    /// <summary>
    /// Enum values are parsed by name; all else goes through Convert.ChangeType with the invariant
    /// culture, so "0.5" becomes 0.5f, and a type such as Vector3 or GameObject throws, which the
    /// main loop prints.
    /// </summary>
    static object Parse(string text, Type type) =>
        type.IsEnum ? Enum.Parse(type, text) : Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
}
