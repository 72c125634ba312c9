// The host's part (not the game): builds the game's two scenes with its real classes. Engine scenes
// are not written: every reference that a scene would give a script is a blank placeholder object
// named after its field (array entries with their index), and the host sets only the values that
// the jobs need. Windows and popups start hidden; what a player sees first starts shown.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Purchasing;
using UnityEngine.UI;

/// <summary>
/// Builds one scene at a time into static state: Build resets the name table, then Menu or Drive
/// lists the placeholder names that start shown, creates the objects the jobs need and sets their
/// fields, lets Fill give every remaining null reference a placeholder, and finally arranges and
/// sets those placeholders.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Every object made for the scene being built, by name; Placeholder reuses an entry, so two
    /// fields with the same name share one object, and a later Obj with a taken name replaces the
    /// entry.
    /// </summary>
    static Dictionary<string, GameObject> named;
    /// <summary>
    /// Names whose GameObject placeholders start active; Menu and Drive set it before their Fill
    /// calls, which read it.
    /// </summary>
    static HashSet<string> shown;

    public static void Build(int index)
    {
        // A fresh table for each build, so no object of the previous scene is reused as a
        // placeholder.
        named = new Dictionary<string, GameObject>();
        if (index == 0) Menu();
        else Drive();
    }

    /// <summary>
    /// Activity is set before parenting, and the position, a world position, is set after it.
    /// </summary>
    static GameObject Obj(string name, bool active = true, Transform parent = null, Vector3? position = null)
    {
        var go = new GameObject(name);
        go.SetActive(active);
        if (parent != null) go.transform.SetParent(parent);
        if (position is Vector3 at) go.transform.position = at;
        return named[name] = go;
    }

    /// <summary>
    /// An existing component of that type is reused, so calling Box twice on one object resizes one
    /// collider rather than adding a second.
    /// </summary>
    static T Part<T>(GameObject go) where T : Component, new() => go.GetComponent<T>() ?? go.AddComponent<T>();

    static GameObject Box(GameObject go, Vector3 size, string tag = null)
    {
        Part<Collider>(go).size = size;
        if (tag != null) go.tag = tag;
        return go;
    }

    /// <summary>Gives each empty public reference of the script a placeholder named after its field.</summary>
    static void Fill(MonoBehaviour script, Dictionary<string, int> lengths)
    {
        // Only public instance fields that are still null are filled, so a field set before Fill,
        // such as LevelButtons or Headline, keeps its value.
        foreach (var field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            if (field.GetValue(script) != null) continue;
            var type = field.FieldType;
            if (type.IsArray)
            {
                // Every null public array field needs its length in lengths, or the lookup throws;
                // e.g. Cars = 19 yields entries named Cars[0] to Cars[18].
                var array = Array.CreateInstance(type.GetElementType(), lengths[field.Name]);
                for (int i = 0; i < array.Length; i++)
                    array.SetValue(type.GetElementType() == typeof(string) ? "" : Placeholder(type.GetElementType(), $"{field.Name}[{i}]", field.Name), i);
                field.SetValue(script, array);
            }
            else if (typeof(UnityEngine.Object).IsAssignableFrom(type))
                field.SetValue(script, Placeholder(type, field.Name, field.Name));
        }
    }

    static object Placeholder(Type type, string name, string field)
    {
        // Value-type array entries, like CarPrice's numbers, get their type's default, which Menu
        // overwrites afterwards.
        if (type.IsValueType) return Activator.CreateInstance(type);
        // Unity objects that are neither components nor GameObjects, such as assets, are created
        // directly and named, with no scene object behind them.
        if (!typeof(Component).IsAssignableFrom(type) && type != typeof(GameObject))
            return Activator.CreateInstance(type) is UnityEngine.Object asset ? Named(asset, name) : null;
        if (!named.TryGetValue(name, out var go))
            go = Obj(name, type != typeof(GameObject) || shown.Contains(field) || shown.Contains(name));
        if (type == typeof(GameObject)) return go;
        if (type == typeof(Transform)) return go.transform;
        // Part<T> is called through reflection because the component type is known only at run
        // time, from the field.
        return typeof(Scenes).GetMethod(nameof(Part), BindingFlags.NonPublic | BindingFlags.Static).MakeGenericMethod(type).Invoke(null, new object[] { go });
    }

    /// <summary>Puts labels in their window, so that the screen shows those of the open windows.</summary>
    static void Under(GameObject window, params Component[] parts)
    {
        // Parenting makes each label's activeInHierarchy follow its window, which Game's Show
        // checks before printing a text.
        foreach (var part in parts) part.transform.SetParent(window.transform);
    }

    static UnityEngine.Object Named(UnityEngine.Object asset, string name)
    {
        asset.name = name;
        return asset;
    }

    static void Menu()
    {
        shown = new HashSet<string> { "StartWindow", "Nameobj", "MovieCam", "cinematicEffect", "MainMenuWindow", "LevelLocks" };
        var garage = Obj("Tempgarage").AddComponent<Tempgarage>();
        var second = Obj("SecondScript", false);
        var menu = second.AddComponent<MainMenu>();
        second.AddComponent<INAPP>();
        second.AddComponent<GoogleMobileAdsDemoScript>();
        Obj("EventSystem").AddComponent<EventSystem>();
        // Level 0's button is always open; LevelButtons[i] is level i+1's, named by its level.
        Obj("0").AddComponent<Button>();
        // Range(1, 39) gives 1 to 39, so with button 0 there are 40 level buttons; they are set
        // before Fill so Fill keeps them.
        menu.LevelButtons = Enumerable.Range(1, 39).Select(i => Obj(i.ToString()).AddComponent<Button>()).ToArray();
        garage.SecondScript = second;
        garage.mmobj = menu;
        // Starts hidden, so every window parented to it below stays out of the active hierarchy,
        // MainMenuWindow included, until it is shown.
        var uiParent = garage.NewUIPArent = Obj("NewUIPArent", false);
        garage.Headline = Obj("Headline").AddComponent<RectTransform>();
        menu.inappslider = Obj("inappslider").AddComponent<RectTransform>();
        Fill(garage, new Dictionary<string, int> { ["Cars"] = 19 });
        // LevelLocks has 39 entries, one per level button after 0; the other level arrays cover
        // all 40 levels.
        const int cars = 19, levels = 40;
        Fill(menu, new Dictionary<string, int>
        {
            ["Cars"] = cars, ["carpower"] = cars, ["carspeed"] = cars, ["carhandling"] = cars, ["CarStatus"] = cars,
            ["BuyButton"] = cars, ["purchaseButton"] = cars, ["CarPrice"] = cars, ["carbrakelights"] = cars,
            ["whichruledefine"] = levels, ["LevelLocks"] = 39, ["Descriptions"] = levels, ["English"] = levels,
            ["Chinese"] = levels, ["French"] = levels, ["Spanish"] = levels, ["German"] = levels, ["Japensese"] = levels,
            ["nameplaces"] = 2, ["packVolume"] = 6, ["packpurchasebtns"] = 6,
        });
        foreach (var window in new[] { menu.MainMenuWindow, menu.GarageWindow, menu.SocialWindow, menu.SettingWindow, menu.ControlsWindow,
                     menu.GraphicsWindow, menu.PedaluWindow, menu.SoundWindow, menu.languageWindow, menu.ModeWindow, menu.LevelWindow,
                     menu.ShopWindow, menu.DailyrewardWindow, menu.FreeCashWindow, menu.ExitWindow })
            window.transform.SetParent(uiParent.transform);
        Under(garage.StartWindow, garage.Nameobj.transform, garage.Error.transform, garage.Name);
        Under(menu.MainMenuWindow, menu.MDollarText, menu.MGoldText);
        Under(menu.GarageWindow, menu.GDollarText, menu.GGoldText);
        Under(menu.LevelWindow, menu.LDollarText, menu.LGoldText);
        Under(menu.ModeWindow, menu.MMDollarText, menu.MMGoldText);
        Under(menu.FreeCashWindow, menu.FCDollarText, menu.FCGoldText);
        Under(menu.DailyrewardWindow, menu.DRDollarText, menu.DRGoldText, menu.Claim0, menu.Claim1, menu.Claim2, menu.Claim3,
            menu.Claim4, menu.Claim5, menu.Claim6, menu.Claimed0, menu.Claimed1, menu.Claimed2, menu.Claimed3, menu.Claimed4, menu.Claimed5, menu.Claimed6);
        // The shop takes every public Text field of MainMenu whose name contains place in any case
        // or starts with S; fields holding other types are dropped by OfType.
        Under(menu.ShopWindow, typeof(MainMenu).GetFields().Where(f => f.Name.ToLower().Contains("place") || f.Name.StartsWith("S")).Select(f => f.GetValue(menu)).OfType<Text>().ToArray());
        // Each level's rule page holds its description, so a description prints only while that
        // page is open.
        for (int i = 0; i < levels; i++) Under(menu.whichruledefine[i], menu.Descriptions[i]);
        for (int i = 0; i < cars; i++)
        {
            // Stats rise evenly with the index: car 0 is free with power 0.4, and car 18 costs
            // 180000 with power 0.94, speed 0.93 and handling 0.95, so every stat stays below 1.
            menu.CarPrice[i] = 10000 * i;
            menu.carpower[i] = 0.4f + i * 0.03f;
            menu.carspeed[i] = 0.3f + i * 0.035f;
            menu.carhandling[i] = 0.5f + i * 0.025f;
        }
        for (int i = 0; i < levels; i++)
        {
            // English goes straight into the description texts; the other languages are only
            // stored in their string arrays.
            menu.Descriptions[i].text = "Rules of level " + i;
            menu.Chinese[i] = "关卡规则 " + i;
            menu.French[i] = "Règles du niveau " + i;
            menu.Spanish[i] = "Reglas del nivel " + i;
            menu.German[i] = "Regeln von Level " + i;
            menu.Japensese[i] = "レベルのルール " + i;
        }
        foreach (var claimed in new[] { menu.Claimed0, menu.Claimed1, menu.Claimed2, menu.Claimed3, menu.Claimed4, menu.Claimed5, menu.Claimed6 })
            claimed.gameObject.SetActive(false);
        foreach (var claim in new[] { menu.ClaimButton1, menu.ClaimButton2, menu.ClaimButton3, menu.ClaimButton4, menu.ClaimButton5, menu.ClaimButton6 })
            claim.interactable = false;
        // The engine bar starts empty, so Show lists it as a part-filled image whenever its object
        // is active.
        garage.EngineProgessbar.fillAmount = 0;
        // The store's price for each product, a string of its own.
        var ids = typeof(INAPP).GetFields(BindingFlags.Public | BindingFlags.Static).Select(f => (string)f.GetValue(null)).Where(id => id.StartsWith("com.")).ToList();
        // Prices follow the ids' order: the first gets US$ 1.99, the second US$ 2.99, and so on.
        for (int i = 0; i < ids.Count; i++) Store.Prices[ids[i]] = $"US$ {i + 1}.99";
    }

    static void Drive()
    {
        shown = new HashSet<string> { "LaneStopper", "damagebars", "MistakesBars", "DamageStatsother", "DirectionArrow", "Black", "Info", "AllTraffic", "english" };
        const int cars = 19, levels = 40;
        var manager = Obj("MyGameManager").AddComponent<MyGameManager>();
        var services = Obj("Services");
        services.AddComponent<INAPP>();
        services.AddComponent<GoogleMobileAdsDemoScript>();
        var camera = manager.RccCamObj = manager.camobj = Obj("RccCamObj").AddComponent<RCC_Camera>();
        camera.gameObject.AddComponent<AudioSource>();
        Obj("Camera", true, camera.transform).AddComponent<Camera>();
        // 19 player cars at the origin, each with DrivingRules, each passed to Engine.MakePrefab.
        manager.cars = Enumerable.Range(0, cars).Select(i => Car($"cars[{i}]", new Vector3(0, 0, 0), true)).ToArray();
        foreach (var car in manager.cars) Engine.MakePrefab(car);
        // 40 hidden spawn points, all at x 100 and turned 90 degrees about y, so each faces along
        // +x.
        manager.SpawnPoint = Enumerable.Range(0, levels).Select(i => Obj($"SpawnPoint[{i}]", false, null, new Vector3(100, 0, 0))).ToArray();
        foreach (var spawn in manager.SpawnPoint) spawn.transform.eulerAngles = new Vector3(0, 90, 0);

        // Multiplayer: the Photon demo's cars, each labelled with its owner's name.
        var multi = manager.MulCanvas = Obj("MulCanvas", false);
        var demo = multi.AddComponent<RCC_PhotonDemo>();
        manager.photonobj = multi.AddComponent<RCC_PhotonManager>();
        demo.selectableVehicles = Enumerable.Range(0, cars).Select(i =>
        {
            // Multiplayer cars line up at x -100, 10 apart in z (car 3 at z 30), without
            // DrivingRules, under the hidden MulCanvas.
            var car = Car("MulCar" + i, new Vector3(-100, 0, 10 * i), false);
            car.transform.SetParent(multi.transform);
            car.AddComponent<PhotonView>();
            car.AddComponent<MulcarScipt>();
            Obj("Text", true, Obj("Name", true, Obj("Canvas", true, car.transform).transform).transform).AddComponent<Text>();
            return car.GetComponent<RCC_CarControllerV3>();
        }).ToArray();
        PhotonNetwork.player.NickName = PlayerPrefs.GetString("myname");

        // Traffic group 0: a car on a loop of waypoints; walker group 0: a walker across its route.
        var trafficGroup = Obj("Traffics[0]", false);
        // The traffic car's box matches a player car's size and carries the Traffic tag; it sits
        // under the hidden group object.
        var traffic = Box(Obj("TrafficCar", true, trafficGroup.transform), new Vector3(2, 1.5f, 4.5f), "Traffic").AddComponent<AIMove>();
        var route = Obj("Route");
        route.AddComponent<PathO>();
        // Four waypoints at the corners of a 60-unit square, listed in order around it.
        foreach (var (name, at) in new[] { ("WP0", new Vector3(0, 0, 60)), ("WP1", new Vector3(60, 0, 60)), ("WP2", new Vector3(60, 0, 0)), ("WP3", new Vector3(0, 0, 0)) })
            Obj(name, true, route.transform, at);
        traffic.PathGroup = route.transform;
        traffic.distFrompath = 1;
        traffic.DestroyMe = true;
        traffic.gobjTyre1 = Obj("Tyre1", true, traffic.transform);
        traffic.gobjTyre2 = Obj("Tyre2", true, traffic.transform);
        traffic.gobjTyre3 = Obj("Tyre3", true, traffic.transform);
        traffic.gobjTyre4 = Obj("Tyre4", true, traffic.transform);
        // PNo is a 6 by 2 by 4 box tagged PBox at z 40, the line the walker crosses.
        Box(Obj("PNo", true, null, new Vector3(0, 0, 40)), new Vector3(6, 2, 4), "PBox");
        var walkerGroup = Obj("Pedestrians[0]", false);
        // The walker starts at (-10, 0, 40), matching xvalue and zvalue, and its route runs
        // between x 10 and x -10 at z 40, across PNo.
        var walker = Box(Obj("Walker", true, walkerGroup.transform, new Vector3(-10, 0, 40)), new Vector3(0.6f, 1.8f, 0.6f)).AddComponent<Pedestrians>();
        var walk = Obj("WalkerRoute");
        Obj("W0", true, walk.transform, new Vector3(10, 0, 40));
        Obj("W1", true, walk.transform, new Vector3(-10, 0, 40));
        walker.PathGroup = walk.transform;
        walker.distFrompath = 0.5f;
        walker.ifGhostcar = true;
        walker.xvalue = -10;
        walker.zvalue = 40;
        // Ten traffic and four walker groups; only group 0 of each has contents, and the rest are
        // empty hidden objects.
        manager.Traffics = new GameObject[10];
        manager.Traffics[0] = trafficGroup;
        manager.Pedestrians = new GameObject[4];
        manager.Pedestrians[0] = walkerGroup;
        for (int i = 1; i < 10; i++) manager.Traffics[i] = Obj($"Traffics[{i}]", false);
        for (int i = 1; i < 4; i++) manager.Pedestrians[i] = Obj($"Pedestrians[{i}]", false);

        // The angled parking bay is a 6 by 2 by 10 box tagged Parking at (100, 0, 150), with a
        // Plane child.
        Obj("Plane", true, Box(Obj("AngleParking", true, null, new Vector3(100, 0, 150)), new Vector3(6, 2, 10), "Parking").transform);

        // Runs after the fields above are set, so those keep their objects; every null public
        // array of MyGameManager needs its length here.
        Fill(manager, new Dictionary<string, int>
        {
            ["Levels"] = levels, ["TrafficSigns"] = levels, ["whichTrafficOn"] = levels, ["whichpedestrianOn"] = levels,
            ["ParkInstruction"] = 27, ["LaneStopper"] = 6, ["PedAtSpot"] = 7, ["damagebars"] = 6, ["MistakesBars"] = 6,
            ["DamageStatsother"] = 4, ["packVolume"] = 6, ["packpurchasebtns"] = 6, ["ScoreTellerText"] = 3,
            ["english"] = 2, ["chinese"] = 2, ["french"] = 2, ["spanish"] = 2, ["russian"] = 2, ["arabic"] = 2,
            ["EnglishSTT"] = 3, ["ChineseSTT"] = 3, ["FrenchSTT"] = 3, ["SpanishSTT"] = 3, ["RussianSTT"] = 3, ["ArabicSTT"] = 3,
        });
        // These objects are placeholders made by Fill above, so components can be added to them
        // only after it.
        foreach (var go in new[] { manager.Gas1, manager.Gas2, manager.Brake1, manager.Brake2, manager.Brake3, manager.Brake4,
                     manager.Left1, manager.Right1, manager.Left2, manager.Right2 })
            go.AddComponent<RCC_UIController>();
        manager.Steering1.AddComponent<RCC_UISteeringWheelController>();
        manager.Steering2.AddComponent<RCC_UISteeringWheelController>();
        manager.ParkingSign.fillAmount = 0;
        Under(manager.Completewindow, manager.CDOllarText, manager.CGoldText, manager.CCDollarText, manager.CCGoldText);
        Under(manager.FailWindow, manager.FDOllarText, manager.FGoldText);
        Under(manager.ReviveDamage, manager.RDtext);
        Under(manager.ReviveMistakes, manager.RMtext);
        Under(manager.CarPackparent, manager.Allcarsplace1, manager.Allcarsplace2, manager.pack1place, manager.pack1place1, manager.pack2place,
            manager.pack2place1, manager.pack3place, manager.pack3place1, manager.packvip1place, manager.packvip1place1, manager.packvip2place, manager.packvip2place1);
        string[] words = { "Score", "Cash", "Gold" };
        for (int i = 0; i < 3; i++)
        {
            // The visible score text and the stored English word are one string; other languages
            // get a prefix, e.g. French Score becomes Français Score.
            manager.ScoreTellerText[i].text = manager.EnglishSTT[i] = words[i];
            manager.ChineseSTT[i] = "中文 " + words[i];
            manager.FrenchSTT[i] = "Français " + words[i];
            manager.SpanishSTT[i] = "Español " + words[i];
            manager.RussianSTT[i] = "Русский " + words[i];
            manager.ArabicSTT[i] = "عربي " + words[i];
        }

        // A crossing's lights, four approaches.
        var crossing = Obj("Crossing", true, null, new Vector3(200, 0, 200)).AddComponent<TrafficLightSystem>();
        // Four boxes per colour along x at 200, 210, 220 and 230, z 200, each tagged with its
        // colour, so the three colours overlap at the same spots; e.g. RLights[2] is at (220, 0,
        // 200).
        GameObject[] Lights(string color, string tag) =>
            Enumerable.Range(0, 4).Select(i => Box(Obj($"{color}[{i}]", true, crossing.transform, new Vector3(200 + 10 * i, 0, 200)), new Vector3(8, 2, 1), tag)).ToArray();
        crossing.RLights = Lights("RLights", "Red");
        crossing.YLights = Lights("YLights", "Yellow");
        crossing.GLights = Lights("GLights", "Green");

        // The route's checkpoints; the second one hides the guide arrow.
        var checkpoints = Obj("CheckpointSystem").AddComponent<CheckpointSystem>();
        checkpoints.DirectionArrow = manager.DirectionArrow;
        checkpoints.Checkpoints = new[] { new Vector3(100, 0, 50), new Vector3(100, 0, 100), new Vector3(150, 0, 100) }
            .Select((at, i) => Box(Obj("CP" + i, true, null, at), new Vector3(10, 4, 2))).ToArray();
        foreach (var cp in checkpoints.Checkpoints) cp.AddComponent<ICP>();
        checkpoints.Checkpoints[1].GetComponent<ICP>().DisableArrow = true;
    }

    /// <summary>A car: the controller with its front right wheel, a body held still until the
    /// engine starts, the player's rules and a box.</summary>
    static GameObject Car(string name, Vector3 position, bool rules)
    {
        // Every car, player or multiplayer, carries the Player tag and a 2 by 1.5 by 4.5 box.
        var car = Box(Obj(name, true, null, position), new Vector3(2, 1.5f, 4.5f), "Player");
        var controller = car.AddComponent<RCC_CarControllerV3>();
        var wheel = Obj("FrontRightWheel", true, car.transform);
        wheel.AddComponent<WheelCollider>();
        // Only the front right wheel is built and the controller holds that one; Game's steer
        // command sets its angle.
        controller.FrontRightWheelCollider = wheel.AddComponent<RCC_WheelCollider>();
        car.AddComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
        // Drive passes true for the player's cars and false for the multiplayer ones, so only the
        // player's cars get DrivingRules.
        if (rules) car.AddComponent<DrivingRules>();
        return car;
    }
}
