// Starts the game as a new player on a fresh install would (new PlayerPrefs, the statics of a new
// process), through the host's own scenes and commands, and reads what the game holds.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SocialPlatforms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Play
{
    const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
    protected readonly StringWriter log = new StringWriter();
    readonly Game game = new Game();

    protected Play()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS", Path.Combine(Path.GetTempPath(), "drivingschool-tests.txt"));
        PlayerPrefs.DeleteAll();
        NewSession();
        NewDevice();
        Console.SetOut(log);
    }

    /// <summary>The statics of a new process: the game started again.</summary>
    protected static void NewSession()
    {
        Static(typeof(Tempgarage), "isnewsession", true);
        Static(typeof(MainMenu), "onetime", true);
        Static(typeof(MainMenu), "LoginBool", false);
        Static(typeof(MainMenu), "carValue", 0);
        Static(typeof(INAPP), "m_StoreController", null);
        Static(typeof(INAPP), "m_StoreExtensionProvider", null);
    }

    static void Static(Type type, string name, object value) => type.GetField(name, Any).SetValue(null, value);

    /// <summary>The stand-ins as a new device has them.</summary>
    static void NewDevice()
    {
        typeof(Engine).GetProperty("Quit").SetValue(null, false);
        Time.timeScale = 1;
        AudioListener.pause = false;
        Social.Active = new LocalPlatform("Game Center");
        Store.Pays = false;
        Application.platform = RuntimePlatform.Android;
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        SystemInfo.systemMemorySize = 4096;
    }

    protected void Do(params string[] lines)
    {
        foreach (var line in lines) game.Do(line);
    }

    /// <summary>Starts the program: the start screen.</summary>
    protected void Begin() => game.Start();

    /// <summary>The first start of a new player, from the name prompt to the menu.</summary>
    protected void Menu(string name = "Alex")
    {
        Begin();
        Do("type Tempgarage.Name " + name, "tap Tempgarage.EngineStar", "wait 15", "tap Tempgarage.TapTocontinue", "wait 1");
    }

    /// <summary>Starts again in the same session, as after a level: straight to the menu.</summary>
    protected void Restart()
    {
        Engine.Load(0);
        Engine.Frame();
    }

    /// <summary>From the menu into a level that the saved progress has unlocked.</summary>
    protected void Level(int level)
    {
        Do($"press {level} MainMenu.LevelValueFunc", "wait 1", "tap MainMenu.LoadLevel", "wait 0.1");
    }

    protected static MyGameManager Manager => Script<MyGameManager>();
    protected static int Cash => Get<int>(Manager, "CurrentCash");

    protected static T Script<T>() where T : MonoBehaviour =>
        Engine.Objects.SelectMany(go => go.GetComponents<T>()).OrderByDescending(s => s.gameObject.activeInHierarchy).First();

    /// <summary>A field of the scene's script, private ones too.</summary>
    protected static T Get<T>(MonoBehaviour script, string field) => (T)script.GetType().GetField(field, Any).GetValue(script);

    protected static GameObject Object(string name) => Engine.Objects.FirstOrDefault(go => go.name == name);

    protected static bool Shown(GameObject go) => go.activeInHierarchy;
}
