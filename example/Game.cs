// The host's part (not the game): runs the engine stand-in's frames, turns typed commands into what
// a player's taps and driving make Unity do, and prints what the screen shows.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Game
{
    /// <summary>
    /// Number arguments are parsed and printed in this culture, so "0.5" means one half whatever
    /// the machine's locale.
    /// </summary>
    static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;
    /// <summary>
    /// Instance fields of any visibility; Field and Car use it to reach private fields such as
    /// MyGameManager's PlayerCar, while Tap looks only at public methods.
    /// </summary>
    const BindingFlags Members = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

    public Game()
    {
        // Set before Start calls Engine.Load, so every scene load, the first one included, prints
        // its index and has Scenes.Build create that scene's objects.
        Engine.BuildScene = index =>
        {
            Console.WriteLine("scene " + index);
            Scenes.Build(index);
        };
    }

    /// <summary>Loads the menu and draws its first frame.</summary>
    public void Start()
    {
        Engine.Load(0);
        Engine.Frame();
    }

    public void Do(string line)
    {
        // Runs of spaces count as one, so a blank or all-space line yields no words and does
        // nothing.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        // A failing command prints one line and the session goes on; a method invoked through
        // reflection carries its own exception as the inner one, so that message is shown.
        try { Command(words); }
        catch (Exception e) { Console.WriteLine("error: " + (e.InnerException ?? e).Message); }
        // A scene asked for is loaded before the next frame, which draws it.
        if (Engine.PendingLoad != null) Engine.Frame();
    }

    void Command(string[] words)
    {
        // Word gives null past the end, for optional words, while words[i] with a required word
        // missing throws and Do reports it; Rest rejoins the tail so typed text keeps single
        // spaces.
        string Word(int i) => i < words.Length ? words[i] : null;
        string Rest(int i) => string.Join(" ", words.Skip(i));
        switch (words[0])
        {
            case "tap": Tap(words[1], Word(2)); break;
            case "press":
                var button = Find(words[1]);
                // As in Unity's UI, a disabled button takes no press; an unknown name leaves
                // button null, skips this check and clears the selection, so the called method can
                // tell which button was pressed.
                if (button?.GetComponent<Button>() is Button b && !b.interactable)
                {
                    Console.WriteLine(words[1] + " is not interactable");
                    break;
                }
                EventSystem.current.currentSelectedGameObject = button;
                Tap(words[2], null);
                break;
            case "type":
                var (script, field) = Field(words[1]);
                var target = field.GetValue(script);
                // A slider takes a number; any other field must hold a Text, which gets the rest
                // of the line.
                if (target is Slider slider) slider.value = float.Parse(words[2], Invariant);
                else ((Text)target).text = Rest(2);
                break;
            case "wait": Engine.Run(float.Parse(words[1], Invariant)); break;
            case "speed": Car().GetComponent<RCC_CarControllerV3>().speed = float.Parse(words[1], Invariant); break;
            case "steer": Car().GetComponent<RCC_CarControllerV3>().FrontRightWheelCollider.wheelCollider.steerAngle = float.Parse(words[1], Invariant); break;
            case "enter": case "stay": case "exit": case "crash": Contact(Car(), words[0], words[1], Word(2)); break;
            case "touch": Contact(Find(words[1]) ?? throw new ArgumentException("no object " + words[1]), words[2], words[3], Word(4)); break;
            case "net":
                // Any word other than off means reachable; one frame then runs so scripts see the
                // change before the next command.
                Application.internetReachability = words[1] == "off" ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork;
                Engine.Frame();
                break;
            case "platform": Application.platform = Enum.Parse<RuntimePlatform>(words[1]); break;
            case "show":
                if (words.Length > 1)
                {
                    var (owner, member) = Field(words[1]);
                    Console.WriteLine($"{words[1]}: {Format(member.GetValue(owner))}");
                }
                else Show();
                break;
            case "where":
                // A name match wins; otherwise the first active object carrying that word as its
                // tag.
                var go = Find(words[1]) ?? Engine.Objects.FirstOrDefault(o => o.tag == words[1] && o.activeInHierarchy);
                Console.WriteLine(go == null ? "no " + words[1] : $"{go.name} {go.transform.position} {(go.activeInHierarchy ? "active" : "hidden")}");
                break;
            case "prefs":
                // Tabs in the saved preferences file print as spaces; with no file nothing prints.
                if (File.Exists(PlayerPrefs.Path)) Console.WriteLine(File.ReadAllText(PlayerPrefs.Path).Replace('\t', ' ').TrimEnd());
                break;
            case "gizmos": Engine.Broadcast("OnDrawGizmos"); break;
            case "quit": Application.Quit(); break;
            default: Console.WriteLine("unknown command " + words[0]); break;
        }
    }

    /// <summary>The scene's script of that class, an active one first.</summary>
    static MonoBehaviour Script(string className) =>
        Engine.Objects.SelectMany(go => go.GetComponents<MonoBehaviour>()).Where(s => s.GetType().Name == className)
            .OrderByDescending(s => s.gameObject.activeInHierarchy).FirstOrDefault() ?? throw new ArgumentException("no " + className + " in this scene");

    /// <summary>
    /// Exact name only; since true sorts above false, an active object comes before an inactive one
    /// of the same name, and null means none.
    /// </summary>
    static GameObject Find(string name) =>
        Engine.Objects.Where(go => go.name == name).OrderByDescending(go => go.activeInHierarchy).FirstOrDefault();

    /// <summary>
    /// The path is Class.field, e.g. MainMenu.CarPrice; a path with no dot fails on parts[1] and Do
    /// reports it.
    /// </summary>
    static (MonoBehaviour, FieldInfo) Field(string path)
    {
        var parts = path.Split('.');
        var script = Script(parts[0]);
        return (script, script.GetType().GetField(parts[1], Members) ?? throw new ArgumentException("no field " + path));
    }

    /// <summary>A button wired to a public method of the scene's script, with an int, float or text argument.</summary>
    static void Tap(string path, string argument)
    {
        var parts = path.Split('.');
        var script = Script(parts[0]);
        var method = script.GetType().GetMethod(parts[1], BindingFlags.Public | BindingFlags.Instance) ?? throw new ArgumentException("no method " + path);
        // Every parameter gets the same typed word converted to its type: "3" becomes 3 for an int
        // or 3f for a float; with no word a string parameter gets null and a number parameter
        // fails.
        var arguments = method.GetParameters().Select(p => Convert.ChangeType(argument, p.ParameterType, Invariant)).ToArray();
        method.Invoke(script, arguments);
    }

    /// <summary>The player's car: the one MyGameManager drives.</summary>
    static GameObject Car() =>
        (GameObject)typeof(MyGameManager).GetField("PlayerCar", Members).GetValue(Script(nameof(MyGameManager)));

    /// <summary>The object meets one with that tag and name: the scene's active object of that name
    /// if there is one, else a new one where it is.</summary>
    static void Contact(GameObject self, string kind, string tag, string name)
    {
        // Without a name, or when that object is inactive, a new object is made, named after the
        // tag and placed on self; a tag of - becomes Untagged.
        var other = name == null ? null : Find(name);
        if (other == null || !other.activeInHierarchy)
        {
            other = new GameObject(name ?? tag) { tag = tag == "-" ? "Untagged" : tag };
            other.transform.position = self.transform.position;
        }
        Engine.Contact(self, other, kind);
    }

    /// <summary>
    /// Cases are tried in order, so UI types match before the general IFormattable; arrays format
    /// each entry, e.g. a float[] of 0.4 and 0.43 prints "0.4, 0.43".
    /// </summary>
    static string Format(object value) => value switch
    {
        null => "none",
        GameObject go => go.activeInHierarchy ? "shown" : "hidden",
        Text text => text.text,
        Image image => "fill " + image.fillAmount.ToString("0.00", Invariant),
        Button button => button.interactable ? "interactable" : "not interactable",
        Slider slider => slider.value.ToString(Invariant),
        Array array => string.Join(", ", array.Cast<object>().Select(Format)),
        IFormattable formattable => formattable.ToString(null, Invariant),
        _ => value.ToString(),
    };

    /// <summary>Each active object that a script shows or hides, each active text, each part-filled image.</summary>
    static void Show()
    {
        var objects = Engine.Objects.ToList();
        // Every public GameObject or GameObject[] field of every script counts; go && drops null
        // and destroyed entries, and objects.Contains drops any not in the scene list taken above.
        var shown = objects.SelectMany(go => go.GetComponents<MonoBehaviour>())
            .SelectMany(s => s.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance).Select(f => f.GetValue(s)))
            .SelectMany(v => v is GameObject go ? new[] { go } : v as GameObject[] ?? Array.Empty<GameObject>())
            .Where(go => go && go.activeInHierarchy && objects.Contains(go)).Distinct().Select(go => go.name);
        Console.WriteLine($"scene {Application.loadedLevel}; shown: {string.Join(", ", shown)}");
        foreach (var go in objects.Where(go => go.activeInHierarchy))
        {
            // Empty texts and fully filled images are skipped, so only content that differs from a
            // blank default prints.
            foreach (var text in go.GetComponents<Text>().Where(t => t.text != ""))
                Console.WriteLine($"{go.name}: {text.text}");
            foreach (var image in go.GetComponents<Image>().Where(i => i.fillAmount < 1))
                Console.WriteLine($"{go.name}: {Format(image)}");
        }
    }
}
