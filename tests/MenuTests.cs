/*
 * Drives the main menu through the Play harness and checks what it saves and shows. Each test
 * starts from cleared PlayerPrefs, sends tap, press, type and wait commands, and then checks
 * PlayerPrefs keys, which windows are active and what the text fields say. Restart reloads scene 0
 * within the same session. NewStart also resets the session statics, so the menu runs its
 * first-launch-of-the-day path again. The helpers Car, Pack, Trip and AllShown turn object
 * visibility into indexes or paired assertions. Tests run one at a time, so the statics they
 * change never overlap.
 */
using System;
using System.Globalization;
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SocialPlatforms;
using Xunit;

public class MenuTests : Play
{
    /// <summary>
    /// Looks the script up again on every use, so after Restart it finds the newly loaded menu. A
    /// reference held from before the reload would not be the loaded menu, which is why tests
    /// reassign m after each Restart.
    /// </summary>
    static MainMenu M => Script<MainMenu>();
    static int Pref(string key) => PlayerPrefs.GetInt(key);
    string Log => log.ToString();
    /// <summary>
    /// Prefixes each name with "tap MainMenu.". Tap("ToSetting 1") therefore sends "tap
    /// MainMenu.ToSetting 1", and the trailing word travels in the same command.
    /// </summary>
    void Tap(params string[] methods) => Do(methods.Select(m => "tap MainMenu." + m).ToArray());
    /// <summary>
    /// Single throws unless exactly one of cars 0 to 18 is active, so every call also asserts that
    /// the garage shows one car only.
    /// </summary>
    static int Car(MainMenu m) => Enumerable.Range(0, 19).Single(i => Shown(m.Cars[i]));
    static void AllShown(bool shown, params GameObject[] objects) => Assert.All(objects, go => Assert.Equal(shown, Shown(go)));
    /// <summary>
    /// Writes PlayDate in invariant month/day/year form. For example, 1.5 stores a time 36 hours
    /// before now: more than one day ago but less than two.
    /// </summary>
    static void SaveDate(double daysAgo) =>
        PlayerPrefs.SetString("PlayDate", DateTime.Now.AddDays(-daysAgo).ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture));

    /// <summary>The game started again in a new process by the same player.</summary>
    void NewStart()
    {
        NewSession();
        // Menu replays the name prompt and start screen, so the reset statics are read on a full
        // launch.
        Menu();
    }

    [Fact]
    public void StartScreen()
    {
        Begin();
        // Starting with no name typed shows Error and keeps the company window closed.
        Do("tap Tempgarage.EngineStar", "wait 3");
        var garage = Script<Tempgarage>();
        Assert.True(Shown(garage.Error));
        Assert.False(Shown(garage.CompanyWindow));
        Do("type Tempgarage.Name Alex", "tap Tempgarage.EngineStar", "wait 3");
        Assert.True(Shown(garage.CompanyWindow));
        Do("wait 12");
        Assert.Equal(0.45f, Time.timeScale);
        Do("tap Tempgarage.TapTocontinue", "wait 1");
        Assert.Equal("Alex", Script<MainMenu>().nameplaces[0].text);
        Assert.True(Shown(Script<MainMenu>().DailyrewardWindow));
        // Restart keeps the session, so the start screen opens straight on its second panel with
        // the saved car 4.
        PlayerPrefs.SetInt("WhichCar", 4);
        Restart();
        garage = Script<Tempgarage>();
        Assert.False(Shown(garage.StartWindow));
        Assert.True(Shown(garage.SecondScript));
        Assert.True(Shown(garage.Cars[4]));
    }

    [Fact]
    public void MenuStart()
    {
        // Memory sizes around the boundary: 4000 MB still gives tier 2, and one MB more gives tier
        // 3.
        foreach (var (memory, tier) in new[] { (2500, 1), (4000, 2), (4001, 3) })
        {
            // Clearing every key each round makes the first-run graphics choice come from memory
            // size alone.
            PlayerPrefs.DeleteAll();
            SystemInfo.systemMemorySize = memory;
            NewStart();
            Assert.Equal(tier, Pref("Graphics"));
            // Tiers 1, 2 and 3 map to quality levels 1, 3 and 5.
            Assert.Equal(2 * tier - 1, QualitySettings.GetQualityLevel());
            // Picks the one light for the tier; tier 2 checks MediumQualityLight.
            AllShown(true, new[] { M.LowQualityLight, M.MediumQualityLight, M.highQualityLight }[tier - 1]);
        }
        var m = M;
        // First-run defaults: 35000 cash, 50 gold and car 0 not yet marked in CarStatus.
        Assert.Equal(new[] { 35000, 50, 0 }, new[] { Pref("TotalCash"), Pref("TotalGold"), m.CarStatus[0] });
        AllShown(true, m.PRivacy, m.LangugaePanel, m.SteeringSelected, m.LHS, m.sfxonlight, m.SemiAutoLight);
        Assert.Equal(0.5f, m.SSlider.value);
        PlayerPrefs.SetInt("TotalCash", 1234);
        PlayerPrefs.SetInt("TotalGold", 77);
        PlayerPrefs.SetInt("0", 1);
        PlayerPrefs.SetInt("1", 1);
        PlayerPrefs.SetInt("Car4", 1);
        PlayerPrefs.SetInt("WhichCar", 4);
        Restart();
        m = M;
        // All seven cash labels across the menu windows must show the saved 1234, and the gold
        // labels 77.
        Assert.All(new[] { m.MDollarText, m.GDollarText, m.LDollarText, m.MMDollarText, m.SDollarText, m.FCDollarText, m.DRDollarText }, t => Assert.Equal("1234", t.text));
        Assert.All(new[] { m.MGoldText, m.GGoldText, m.LGoldText, m.MMGoldText, m.SGoldText, m.FCGoldText, m.DRGoldText }, t => Assert.Equal("77", t.text));
        Assert.Equal(new[] { true, true, false }, m.LevelButtons.Take(3).Select(b => b.interactable));
        Assert.Equal(new[] { false, false, true }, m.LevelLocks.Take(3).Select(Shown));
        // Only the saved Car4 key turns on a CarStatus entry; car 3 stays 0.
        Assert.Equal(new[] { 0, 1 }, m.CarStatus.Skip(3).Take(2));
        Assert.Equal(4, Car(m));
        // The saved WhichCar also seeds tempCarValue, which Garage later shows is the confirmed
        // car.
        Assert.Equal(4, Get<int>(m, "tempCarValue"));
        AllShown(false, m.CarLock, m.PRivacy);
    }

    /// <summary>
    /// Opens window from from, asserts the two swap visibility, then goes back and asserts they
    /// swap again.
    /// </summary>
    void Trip(string to, GameObject window, GameObject from, string back)
    {
        Tap(to);
        AllShown(true, window);
        AllShown(false, from);
        Tap(back);
        AllShown(false, window);
        AllShown(true, from);
    }

    [Fact]
    public void WindowNavigation()
    {
        Menu();
        var m = M;
        // After the day-0 claim the main menu shows with the first two tutorial hints.
        Do("press ClaimButton0 MainMenu.Claim0Func");
        AllShown(true, m.MainMenuWindow, m.Tut1, m.Tut2);
        Trip("ToDailReward", m.DailyrewardWindow, m.MainMenuWindow, "FromDailyReward");
        Trip("ToExit", m.ExitWindow, m.MainMenuWindow, "FromExit");
        Trip("ToSetting 1", m.SettingWindow, m.MainMenuWindow, "FromSetting");
        foreach (var (name, window) in new[] { ("Language", m.languageWindow), ("Sound", m.SoundWindow), ("Controls", m.ControlsWindow), ("Pedals", m.PedaluWindow), ("Graphics", m.GraphicsWindow) })
        {
            // Settings is reopened each round because FromSetting at the end of the loop leaves it
            // closed.
            Tap("ToSetting 1");
            Trip("To" + name, window, m.SettingWindow, "From" + name);
            Tap("FromSetting");
        }
        Tap("MenuToGarage");
        Trip("ToSetting 2", m.SettingWindow, m.GarageWindow, "FromSetting");
        Trip("ToSocial 2", m.SocialWindow, m.GarageWindow, "FromSocial");
        Trip("ToStore 2", m.ShopWindow, m.GarageWindow, "FromStore");
        Trip("ToFreeCash", m.FreeCashWindow, m.GarageWindow, "FromFreeCash");
        Tap("ToFreeCash");
        Trip("ToStore 5", m.ShopWindow, m.FreeCashWindow, "FromStore");
        Trip("ToSetting 6", m.SettingWindow, m.FreeCashWindow, "FromSetting");
        Tap("ToStore 1");
        Trip("ToSetting 5", m.SettingWindow, m.ShopWindow, "FromSetting");
        Tap("FromStore");
        // Tut3 and Tut4 stay hidden until the player has visited the garage and come back.
        AllShown(false, m.Tut3, m.Tut4);
        Tap("MenuToGarage", "GarageToMenu");
        AllShown(true, m.Tut3);
        Trip("ToMode", m.ModeWindow, m.MainMenuWindow, "FromMode");
        AllShown(true, m.Tut4);
        Tap("ToMode");
        Trip("ToSocial 3", m.SocialWindow, m.ModeWindow, "FromSocial");
        Trip("ToLevel", m.LevelWindow, m.ModeWindow, "FromLevels");
        AllShown(true, m.Tut5);
        // Reaching the level window with Tut5 shown saves TUT as 1.
        Assert.Equal(1, Pref("TUT"));
        Tap("ToLevel");
        Trip("ToStore 4", m.ShopWindow, m.LevelWindow, "FromStore");
        // With TUT saved as 0, a same-session restart keeps hints 1 and 4 hidden.
        PlayerPrefs.SetInt("TUT", 0);
        Restart();
        Tap("ToDailReward", "FromDailyReward", "ToMode");
        AllShown(false, M.Tut1, M.Tut4);
    }

    [Fact]
    public void Garage()
    {
        PlayerPrefs.SetInt("Car2", 1);
        Menu();
        var m = M;
        // From car 0, the left tap does not move, so two right taps reach car 2: 0, 0, 1, 2.
        Tap("MenuToGarage", "LeftGarage", "RightGarage", "RightGarage");
        Do("wait 1");
        Assert.Equal(2, Car(m));
        // The stat bars take the selected car's values from carspeed, carpower and carhandling,
        // compared to three decimals.
        Assert.Equal(m.carspeed[2], m.SpeedBar.fillAmount, 3);
        Assert.Equal(m.carpower[2], m.PowerBar.fillAmount, 3);
        Assert.Equal(m.carhandling[2], m.HandlingBar.fillAmount, 3);
        // Car 2 is owned through the Car2 key, so lock, buy panels and VIP sign are hidden.
        AllShown(false, m.CarLock, m.BuyParent, m.purchaseparent, m.VIPSign);
        AllShown(true, m.BuyButton[2], m.purchaseButton[2]);
        Tap("RightGarage", "RightGarage", "RightGarage");
        Assert.Equal(5, Car(m));
        AllShown(true, m.CarLock, m.BuyParent, m.purchaseparent, m.OR, m.BuyButton[5], m.VIPSign, m.RedCarpet);
        AllShown(false, m.BuyButton[2]);
        // WhichCar is saved while browsing, even on locked car 5.
        Assert.Equal(5, Pref("WhichCar"));
        // Twenty taps from car 5 stop at car 18, the last index.
        Tap(Enumerable.Repeat("RightGarage", 20).ToArray());
        Assert.Equal(18, Car(m));
        AllShown(false, m.VIPSign);
        // Goes back to car 2, the owned car browsed before the locked ones, and saves it as
        // WhichCar.
        Tap("CarValueFunctok");
        Assert.Equal(2, Car(m));
        Assert.Equal(2, Pref("WhichCar"));
        Tap("LeftGarage", "LeftGarage", "LeftGarage");
        Assert.Equal(0, Car(m));
        // Browsing left to car 0 leaves tempCarValue at the confirmed 2.
        Assert.Equal(2, Get<int>(m, "tempCarValue"));
    }

    [Fact]
    public void BuyCar()
    {
        Menu();
        PlayerPrefs.SetInt("TotalGold", 15000);
        // The restart makes the menu read the 15000 gold written after the first run.
        Restart();
        var m = M;
        // Car 1 costs gold: 15000 - 10000 leaves 5000, and the car is saved as owned.
        Tap("MenuToGarage", "RightGarage", "BuyThroughGold");
        Assert.Equal(new[] { 5000, 1, 1 }, new[] { Pref("TotalGold"), Pref("Car1"), m.CarStatus[1] });
        Assert.Equal("5000", m.GGoldText.text);
        AllShown(false, m.CarLock, m.BuyParent);
        // 5000 gold does not buy car 2, so the shop opens instead, the view returns to car 1 and
        // car 2 stays locked.
        Tap("RightGarage", "BuyThroughGold");
        AllShown(true, m.ShopWindow);
        AllShown(false, m.GarageWindow);
        Assert.Equal(new[] { 1, 1, 5000, 0 }, new[] { Car(m), Pref("WhichCar"), m.TotalGold, m.CarStatus[2] });
        // Car 2 bought with cash: 35000 - 20000 leaves 15000.
        Tap("FromStore", "RightGarage", "BuyThroughCash");
        Assert.Equal(new[] { 15000, 1, 1 }, new[] { Pref("TotalCash"), Pref("Car2"), m.CarStatus[2] });
        Assert.Equal("15000", m.MDollarText.text);
        Tap("RightGarage", "BuyThroughCash");
        AllShown(true, m.ShopWindow);
        Assert.Equal(new[] { 2, 2, 15000, 0 }, new[] { Car(m), Pref("WhichCar"), m.Totalcash, m.CarStatus[3] });
    }

    [Fact]
    public void DailyReward()
    {
        Menu();
        // Only the first press pays: 35000 + 10000 = 45000, with ClaimValue advanced to 1.
        Do("press ClaimButton0 MainMenu.Claim0Func", "press ClaimButton0 MainMenu.Claim0Func");
        Assert.Equal(new[] { 45000, 1 }, new[] { Pref("TotalCash"), Pref("ClaimValue") });
        Assert.True(M.Claimed0.gameObject.activeSelf);
        NewStart();
        // A new start on the same day keeps the reward window closed and every claim button
        // disabled.
        AllShown(false, M.DailyrewardWindow);
        Assert.False(M.ClaimButton0.interactable || M.ClaimButton1.interactable);
        for (int day = 1; day < 7; day++)
        {
            // 1.5 days is past one day but under the two-day gap that resets the streak, as
            // DailyRewardGaps shows.
            SaveDate(1.5);
            NewStart();
            AllShown(true, M.DailyrewardWindow);
            Assert.True(M.Claimed0.gameObject.activeSelf);
            // Each day's second press is refused and logged.
            Do($"press ClaimButton{day} MainMenu.Claim{day}Func", $"press ClaimButton{day} MainMenu.Claim{day}Func");
        }
        // One refused press on each of the seven days gives seven "is not interactable" lines.
        Assert.Equal(7, Log.Split(" is not interactable").Length - 1);
        // Totals after the week: 95000 cash, 300 gold, and cars 3, 6 and 12 granted by the
        // rewards.
        Assert.Equal(new[] { 95000, 300, 7, 1, 1, 1 }, new[] { Pref("TotalCash"), Pref("TotalGold"), Pref("ClaimValue"), Pref("Car3"), Pref("Car6"), Pref("Car12") });
        Assert.Equal(12, Car(M));
    }

    [Fact]
    public void MenuSettings()
    {
        Menu();
        var rcc = RCC_Settings.instance;
        // The saved Graphics tier is derived from the quality: (1+1)/2 = 1, (3+1)/2 = 2, (5+1)/2 =
        // 3.
        foreach (var (name, quality) in new[] { ("LowGraphics", 1), ("MediumGraphics", 3), ("HighGraphics", 5) })
        {
            Tap(name);
            Assert.Equal(quality, QualitySettings.GetQualityLevel());
            Assert.Equal((quality + 1) / 2, Pref("Graphics"));
        }
        // Each control mode saves its own Controls value and sets the RCC steering flags; buttons
        // set neither flag.
        foreach (var (name, controls, wheel, tilt) in new[] { ("ButtonsControls", 2, false, false), ("SteeringControls", 1, true, false), ("TiltControls", 3, false, true) })
        {
            Tap(name);
            Assert.Equal(controls, Pref("Controls"));
            Assert.Equal((wheel, tilt), (rcc.useSteeringWheelForSteering, rcc.useAccelerometerForSteering));
        }
        Do("type MainMenu.SSlider 0.75");
        // LowGraphics is tapped last so the reload below has to show the low-quality light.
        Tap("SensitivityValue", "righthanddrive", "SfxOff", "Automatictrans", "LowGraphics");
        // The slider value 0.75 gives a gyro sensitivity of 1.5 and a UI button sensitivity of 3.
        Assert.Equal((1.5f, 3f, 0.75f), (rcc.gyroSensitivity, rcc.UIButtonSensitivity, PlayerPrefs.GetFloat("SV")));
        Assert.Equal(("R", 0, 0), (PlayerPrefs.GetString("DrivingSide"), Pref("Sfx"), Pref("SAG")));
        Assert.True(AudioListener.pause);
        // After the reload, every choice must come back from PlayerPrefs alone.
        Restart();
        var m = M;
        AllShown(true, m.LowQualityLight, m.TiltSelected, m.RHS, m.sfxofflight, m.AutoLight);
        AllShown(false, m.highQualityLight, m.SteeringSelected, m.LHS, m.sfxonlight, m.SemiAutoLight);
        Assert.Equal(0.75f, m.SSlider.value);
        Assert.True(rcc.useAccelerometerForSteering && AudioListener.pause);
        Tap("SfxOn", "lefthanddrive", "SemiAutomatictrans");
        Assert.Equal(("L", 1, 1), (PlayerPrefs.GetString("DrivingSide"), Pref("Sfx"), Pref("SAG")));
        Assert.False(AudioListener.pause);
    }

    [Fact]
    public void MenuLanguage()
    {
        Menu();
        var m = M;
        var lights = new[] { m.englishLight, m.chineseLigth, m.frenchLight, m.spanishLight, m.GermanLight, m.JapanLight };
        // English uses a fixed string; the other languages are read from the menu's own arrays at
        // index 7.
        var texts = new[] { "Rules of level 7", m.Chinese[7], m.French[7], m.Spanish[7], m.German[7], m.Japensese[7] };
        // German comes last so the restart checks that language 4 is restored.
        foreach (var (name, i, claim, claimed) in new[] { ("ChineseFunction", 1, "要求", "收稿"), ("FrenchFucntion", 2, "Prétendre", "Revendiquée"),
                     ("SpanishFucntion", 3, "Reclamación", "Recibido"), ("JapensesFucntion", 5, "請求", "受け取った"), ("EnglishFucntion", 0, "CLAIM", "CLAIMED"),
                     ("GermanFucntion", 4, "Anspruch", "Behauptet") })
        {
            Tap(name);
            Assert.Equal(texts[i], m.Descriptions[7].text);
            Assert.Equal((claim, claimed), (m.Claim3.text, m.Claimed6.text));
            // Exactly the light at the chosen index is on.
            Assert.Equal(Enumerable.Range(0, 6).Select(j => j == i), lights.Select(Shown));
            Assert.Equal(i, Pref("WLanguage"));
        }
        Restart();
        Assert.Equal((texts[4], "Anspruch"), (M.Descriptions[7].text, M.Claim0.text));
        AllShown(true, M.GermanLight);
        AllShown(false, M.englishLight);
    }

    [Fact]
    public void MenuShop()
    {
        Menu();
        var m = M;
        // Each price label must show the store's price for its product id.
        Assert.Equal(new[] { INAPP.k_50, INAPP.Gk_2300, INAPP.allvehicles, INAPP.nomistake, INAPP.car18 }.Select(id => Store.Prices[id]),
            new[] { m.cash50place, m.gold2300place, m.Allcarsplace3, m.nomistakeplace, m.car18place1 }.Select(t => t.text));
        // The store declines payment, so these calls only log: one purchase start, one declined
        // payment, and a restore refused on Android.
        Tap("ToStore 1", "call50k", "removeads", "Restore");
        Assert.Contains($"Purchasing product asychronously: '{INAPP.k_50}'", Log);
        Assert.Contains($"OnPurchaseFailed: FAIL. Product: '{INAPP.removeads}', PurchaseFailureReason: PaymentDeclined", Log);
        Assert.Contains("RestorePurchases FAIL. Not supported on this platform. Current = Android", Log);
        // No cash and no RemoveAds flag are granted when payment fails.
        Assert.Equal(new[] { 35000, 35000, 0 }, new[] { m.Totalcash, Pref("TotalCash"), Pref("RemoveAds") });
        Do("platform IPhonePlayer");
        Tap("Restore");
        Assert.Contains("RestorePurchases continuing: True", Log);
        Do("net off");
        // Offline, the purchase shows CheckInternet and no request for the product is logged.
        Tap("call150k");
        AllShown(true, m.CheckInternet);
        Assert.DoesNotContain(INAPP.k_150, Log);
        Do("net on");
        Store.Pays = true;
        Tap("call50k");
        // With payment accepted, 50k adds 50000: 35000 + 50000 = 85000, and the label updates too.
        Assert.Equal(85000, Pref("TotalCash"));
        Assert.Equal("85000", m.MDollarText.text);
    }

    int Pack(MainMenu m)
    {
        // Exactly one pack panel may be active, and its purchase button must be the only one
        // shown.
        int shown = Enumerable.Range(0, 6).Single(i => Shown(m.packVolume[i]));
        Assert.Equal(new[] { shown }, Enumerable.Range(0, 6).Where(i => Shown(m.packpurchasebtns[i])));
        return shown;
    }

    [Fact]
    public void CarPackOffer()
    {
        Menu();
        AllShown(false, M.CarPackparent);
        // The car pack is hidden on the first run and shows on the next new start, with the daily
        // window kept closed.
        NewStart();
        var m = M;
        AllShown(true, m.CarPackparent);
        AllShown(false, m.DailyrewardWindow);
        // Stepping right past the last pack stays on pack 5, so Min caps the expectation.
        for (int i = Pack(m) + 1; i < 7; i++)
        {
            Tap("PackRight");
            Assert.Equal(Math.Min(i, 5), Pack(m));
        }
        // Stepping left down to -1 stays on pack 0.
        for (int i = 4; i > -2; i--)
        {
            Tap("PackLeft");
            Assert.Equal(Math.Max(i, 0), Pack(m));
        }
        Restart();
        // A same-session restart keeps the offer hidden.
        Do("wait 1");
        AllShown(false, M.CarPackparent);
    }

    [Fact]
    public void FreeRewards()
    {
        Menu();
        var m = M;
        Tap("GetFreeCash", "GetFreeGold");
        // A free cash and a free gold reward add 500 and 3.
        Assert.Equal(new[] { 35500, 53 }, new[] { Pref("TotalCash"), Pref("TotalGold") });
        Assert.Equal("35500", m.FCDollarText.text);
        AllShown(true, m.rewarded);
        Tap("GetFacebookLikeMoney", "GetRateMoney");
        // The like and rate reward lands at 4 seconds: still 35500 at 3.9 and 50500 by 4.1.
        Do("wait 3.9");
        Assert.Equal(35500, m.Totalcash);
        Do("wait 0.2");
        Assert.Equal(50500, m.Totalcash);
        Tap("GetFacebookLikeMoney", "GetRateMoney", "GRN123");
        Do("wait 5");
        // Repeating like and rate with GRN123 adds only 10000 more and sets DOWNLOADED.
        Assert.Equal(new[] { 60500, 1 }, new[] { Pref("TotalCash"), Pref("DOWNLOADED") });
        Do("net off");
        Restart();
        Tap("GetFreeCash", "GetFreeGold");
        // Offline, no ad is shown and neither total changes.
        AllShown(true, M.AdnotAvailable);
        AllShown(false, M.rewarded);
        Assert.Equal(new[] { 60500, 53 }, new[] { M.Totalcash, M.TotalGold });
        Do("net on", "wait 0.1");
        // Right after the network returns, the first free cash tap grants nothing; the next one
        // adds 500.
        Tap("GetFreeCash");
        Assert.Equal(60500, Pref("TotalCash"));
        Tap("GetFreeCash");
        Assert.Equal(61000, Pref("TotalCash"));
    }

    [Fact]
    public void SocialWindow()
    {
        PlayerPrefs.SetInt("Car2", 1);
        Menu();
        // On Android the menu signs in through Play Games and sets LoginBool.
        Assert.IsType<PlayGamesPlatform>(Social.Active);
        Assert.True(Social.localUser.authenticated && MainMenu.LoginBool);
        Tap("ShowLeaderBoardBtn_Click", "ShowAchievment", "FaceBook", "Insta", "PrivacyPolicy", "Website", "Rate", "More");
        foreach (var line in new[] { "Play Games leaderboards:", "Play Games achievements:", "https://www.facebook.com/example-studio/", "https://www.instagram.com/examplestudio/",
                     "http://www.example-studio.example/privacy.html", "http://www.example-studio.example/\n", "market://details?id=com.example.drivingschool.simulator",
                     "https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en" })
            Assert.Contains(line.StartsWith("Play") ? line : "OpenURL " + line, Log.Replace("\r", ""));
        Application.platform = RuntimePlatform.IPhonePlayer;
        Social.Active = new LocalPlatform("Game Center");
        // Switching to iPhone and starting anew signs in through Game Center instead.
        NewStart();
        Assert.Contains("Game Center authentication successful", Log);
        Tap("ShowLeaderBoardBtn_Click");
        Assert.Contains("Game Center leaderboards:", Log);
        // Browsing to unowned car 3 and leaving the garage reverts WhichCar to the owned car 2
        // before the exit sets Quit.
        Tap("MenuToGarage", "RightGarage", "RightGarage", "RightGarage", "GarageToMenu", "ToExit", "Exit");
        Assert.True(Engine.Quit);
        Assert.Equal(2, Pref("WhichCar"));
    }

    [Fact]
    public void LevelSelect()
    {
        // The key "0" unlocks level 1 but not level 2.
        PlayerPrefs.SetInt("0", 1);
        Menu();
        var m = M;
        Do("press 2 MainMenu.LevelValueFunc");
        Assert.Contains("2 is not interactable", Log);
        AllShown(false, m.RuleDefine);
        // The rule panel for level 1 shows within 0.9 seconds; its next button appears only after
        // about one second.
        Do("press 1 MainMenu.LevelValueFunc", "wait 0.9");
        AllShown(true, m.RuleDefine, m.whichruledefine[1]);
        AllShown(false, m.NextButtoninRuleDefine, m.LevelWindow);
        Do("wait 0.2");
        AllShown(true, m.NextButtoninRuleDefine);
        Tap("LoadLevel");
        Assert.Equal(new[] { 1, 1 }, new[] { Application.loadedLevel, Pref("WhichLevel") });
        // Next in the level returns to scene 0 with the rule panel for level 2 already open.
        Do("tap MyGameManager.Next");
        m = M;
        Assert.Equal(0, Application.loadedLevel);
        AllShown(true, m.RuleDefine, m.whichruledefine[2]);
        AllShown(false, m.MainMenuWindow, m.NextButtoninRuleDefine);
        Do("wait 1");
        AllShown(true, m.NextButtoninRuleDefine);
        Tap("LoadLevel");
        Assert.Equal(new[] { 1, 2 }, new[] { Application.loadedLevel, Get<int>(Script<MyGameManager>(), "LevelValue") });
        // Exactly one interstitial ad over both loads.
        Assert.Equal(1, Log.Split("Interstitial ad shown").Length - 1);
    }

    [Fact]
    public void FreeAndMultiplayerMode()
    {
        Menu();
        Tap("FreeModeBuy");
        Assert.Equal(new[] { 1, 1, 5, 0 }, new[] { Application.loadedLevel, Pref("FreeModeValue"), Pref("WhichLevel"), Pref("Multi") });
        // Free mode loads scene 1 as level 5 with a player car that has no DrivingRules.
        Assert.Null(Get<GameObject>(Script<MyGameManager>(), "PlayerCar").GetComponent<DrivingRules>());
        // Twelve seatbelt toggles never bring up the mistakes revive window in free mode.
        for (int i = 0; i < 6; i++) Do("tap MyGameManager.seatbeltFucntion", "tap MyGameManager.seatbeltFucntion");
        Assert.False(Shown(Script<MyGameManager>().ReviveMistakes));
        Do("tap MyGameManager.MainMenu");
        Tap("MultiplayerMode");
        Assert.Equal(new[] { 1, 0, 1 }, new[] { Application.loadedLevel, Pref("FreeModeValue"), Pref("Multi") });
        AllShown(true, Script<MyGameManager>().MulCanvas);
    }
}
