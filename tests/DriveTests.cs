/*
 * Drives the game through short command strings and checks what each command leaves behind:
 * objects shown or hidden, saved preferences, cash, reported scores and the log. The commands tap
 * named handlers, wait, enter, exit or stay in named triggers, set speed and steering, and crash.
 * Most tests start from the menu, load a level through Drive, and then walk one feature step by
 * step, so later asserts depend on the state that earlier commands left. Scores pins the exact
 * cash change a group of commands causes, and Count tallies log lines.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;
using Xunit;

public class DriveTests : Play
{
    /// <summary>
    /// Read afresh on every use, so after a Restart it gives the new level's car rather than the
    /// old one.
    /// </summary>
    static GameObject Car => Get<GameObject>(Manager, "PlayerCar");
    /// <summary>
    /// The first camera under the RCC camera object. Tests read its far plane to see graphics and
    /// pause effects: 100 or 120 on load depending on memory, 10 while paused, and 150 after
    /// Resume.
    /// </summary>
    static float Far => Manager.RccCamObj.GetComponentInChildren<Camera>().farClipPlane;

    /// <summary>
    /// For a level above 0, sets the key named by the previous level's index before the menu loads,
    /// as LevelStart does by hand with "2" before Level(3). For example, Drive(5) sets "4". Level 0
    /// needs no key.
    /// </summary>
    void Drive(int level = 0)
    {
        if (level > 0) PlayerPrefs.SetInt((level - 1).ToString(), 1);
        Menu();
        Level(level);
    }

    /// <summary>
    /// The change must be exact, so a change of 0 asserts that the commands scored nothing at all.
    /// </summary>
    void Scores(int change, params string[] commands)
    {
        int before = Cash;
        Do(commands);
        Assert.Equal(before + change, Cash);
    }

    /// <summary>
    /// Splitting the log on the text gives one more piece than there are matches. Two matches give
    /// three pieces, so the count is 2.
    /// </summary>
    int Count(string text) => log.ToString().Split(text).Length - 1;

    [Fact]
    public void LevelStart()
    {
        // These preferences are set after Menu and before Level, so the level reads them when it
        // loads. Language 2 gives the French objects and "Français Score", and controls 2 gives
        // the Left1 and Gas1 set.
        PlayerPrefs.SetInt("2", 1);
        Menu();
        PlayerPrefs.SetInt("WLanguage", 2);
        PlayerPrefs.SetInt("Controls", 2);
        PlayerPrefs.SetInt("Graphics", 2);
        PlayerPrefs.SetFloat("SV", 0.25f);
        // Memory of 2000 gives a far plane of 100 and the Building skybox. The check at the end
        // raises it to 3000, and only a Restart makes the level read it again, giving 120 and
        // Default.
        SystemInfo.systemMemorySize = 2000;
        Level(3);
        var m = Manager;
        Assert.Equal(3, Get<int>(m, "LevelValue"));
        Assert.True(Shown(m.Levels[3]));
        Assert.False(Shown(m.Levels[2]));
        Assert.All(m.TrafficSigns.Take(4), s => Assert.True(Shown(s)));
        Assert.False(Shown(m.TrafficSigns[4]));
        Assert.True(Shown(m.Traffics[0]) && Shown(m.Pedestrians[0]));
        Assert.False(Shown(m.Traffics[1]) || Shown(m.Pedestrians[1]));
        Assert.Equal("cars[0](Clone)", Car.name);
        Assert.Equal(new Vector3(100, 0, 0), Car.transform.position);
        Assert.Equal(90, Car.transform.eulerAngles.y, 3);
        Assert.Same(Car.GetComponent<RCC_CarControllerV3>(), m.RccCamObj.playerCar);
        Assert.Equal(0.25f, m.SSlider.value);
        // The saved sensitivity of 0.25 gives gyro 0.5 and buttons 1.0, that is twice and four
        // times the value. LevelSettings shows the same ratios: a value of 2 gives 4 and 8.
        Assert.Equal(0.5f, RCC_Settings.instance.gyroSensitivity);
        Assert.Equal(1f, RCC_Settings.instance.UIButtonSensitivity);
        Assert.True(Shown(m.MediumQualityLight));
        Assert.True(Shown(m.ButtonSelected) && Shown(m.Left1) && Shown(m.Gas1));
        Assert.False(Shown(m.Steering1) || Shown(m.Left2));
        Assert.Same(m.Left1.GetComponent<RCC_UIController>(), m.RCCMB.leftButton);
        Assert.True(Car.GetComponent<RCC_CarControllerV3>().semiAutomaticGear);
        Assert.True(Shown(m.Gear) && Shown(m.SemiAutoLight));
        Assert.True(Shown(m.french[0]));
        Assert.False(Shown(m.english[0]));
        Assert.Equal("Français Score", m.ScoreTellerText[0].text);
        Assert.Equal(100, Far);
        Assert.Same(m.Building, RenderSettings.skybox);
        SystemInfo.systemMemorySize = 3000;
        Do("tap MyGameManager.Restart");
        Assert.Equal(120, Far);
        Assert.Same(Manager.Default, RenderSettings.skybox);
    }

    [Fact]
    public void Dashboard()
    {
        Drive();
        var m = Manager;
        // Before the engine starts, the gas arrow appears but the seat-belt arrow does not. After
        // EngineStartFunction, the car's constraints become None and the seat-belt arrow shows.
        Do("tap MyGameManager.GasArrowShower", "tap MyGameManager.SeatBeltArrowShower");
        Assert.True(Shown(m.GasArrow));
        Assert.False(Shown(m.SeatBeltArrow));
        Do("tap MyGameManager.EngineStartFunction", "tap MyGameManager.SeatBeltArrowShower");
        Assert.Equal(RigidbodyConstraints.None, Car.GetComponent<Rigidbody>().constraints);
        Assert.True(Shown(m.enginebuttonlight) && Shown(m.SeatBeltArrow));
        // Only the first fastening pays. It gives +250, unfastening costs −50, and fastening again
        // gives 0.
        Scores(250, "tap MyGameManager.seatbeltFucntion");
        Assert.True(Shown(m.seatbeltlight) && Shown(m.SeatBeltOn));
        Scores(-50, "tap MyGameManager.seatbeltFucntion");
        Assert.True(Shown(m.SeatBeltOFF));
        Assert.False(Shown(m.seatbeltlight));
        Scores(0, "tap MyGameManager.seatbeltFucntion");
        Do("tap MyGameManager.hazardFunction");
        Assert.True(Shown(m.hazardlight));
        // After the hazards are turned off, tapping left and then right leaves the left light off.
        Do("tap MyGameManager.hazardFunction", "tap MyGameManager.LeftOnFunction", "tap MyGameManager.RightonFunction");
        Assert.False(Shown(m.hazardlight) || Shown(m.LeftLight));
        // The turn takes 2.3 s of waits and scores nothing so far. The +100 for using the
        // indicator arrives only in the next 0.2 s, together with the right light going off.
        Scores(0, "speed 20", "steer -30", "wait 1", "speed 10", "steer 30", "wait 1", "speed 20", "wait 0.3");
        Assert.True(Shown(m.RightLight));
        Scores(100, "wait 0.2");
        Assert.False(Shown(m.RightLight));
        Assert.True(Shown(m.IndicatorUsed) && m.RightIndicator.pressed);
        // Each tap moves the arrow's x scale between 0.4 and 1.2.
        Do("tap MyGameManager.ArrowHandler");
        Assert.Equal(0.4f, m.DirectionArrow.transform.localScale.x, 3);
        Do("tap MyGameManager.ArrowHandler");
        Assert.Equal(1.2f, m.DirectionArrow.transform.localScale.x, 3);
    }

    [Fact]
    public void DrivingRulesScored()
    {
        Drive();
        var m = Manager;
        // Each rule followed gives +100 and each rule broken costs −20. Stop and Yield are scored
        // on exit by the current speed: 15 or below passes and 30 fails. Entering DoubleLine twice
        // in a row costs only one fine.
        Scores(250, "wait 3", "tap MyGameManager.seatbeltFucntion");
        Scores(100, "enter Enter");
        Scores(-20, "enter DoNotEnter");
        Scores(100, "enter UTF");
        Scores(-20, "enter UTNF");
        Scores(100, "enter RT");
        Scores(-20, "enter NRT");
        Scores(100, "enter RO");
        Scores(-20, "enter RSNF");
        Scores(100, "exit Green");
        Scores(-20, "exit Red");
        Scores(100, "stay Stop", "exit Stop");
        Scores(-20, "speed 30", "stay Stop", "exit Stop");
        Scores(100, "speed 15", "stay Yield", "exit Yield");
        Scores(-20, "speed 30", "stay Yield", "exit Yield");
        Scores(-20, "enter DoubleLine", "enter DoubleLine");
        Assert.True(new[] { m.DNECorrect, m.DNEFine, m.UTF, m.UTNF, m.RT, m.NRT, m.RoadSignFollowed, m.RoadSignnotFollowed,
            m.GreenLight, m.RedLight, m.StopVarCorrect, m.StopVarFine, m.YieldCorrect, m.YieldFine, m.DoubleLineVar }.All(Shown));
        // Entering a 50 zone at 65 costs 40 within 0.1 s.
        Scores(-40, "enter 50", "speed 65", "wait 0.1");
        Assert.True(Shown(m.OverSpeeding));
        // A crash costs 250 and removes the last damage bar, index 5.
        Scores(-250, "speed 0", "crash -");
        Assert.False(Shown(m.damagebars[5]));
        Assert.True(Shown(m.AccidentVar));
        // Turning in the ID zone with the indicator on scores only after leaving it, +100 within
        // 0.5 s.
        Scores(0, "tap MyGameManager.RightonFunction", "enter - ID", "speed 20", "steer 30", "wait 1");
        Scores(100, "exit - ID", "wait 0.5");
    }

    [Fact]
    public void MistakesOnLimitedLevels()
    {
        // Each mistake removes one bar, from index 5 down. Unfastening the belt takes bar 5, and
        // the four fines that follow take bars 4 to 1, leaving only bar 0. The speeding that comes
        // next takes bar 0 and opens the revive and fail windows.
        Drive(5);
        var m = Manager;
        Assert.True(Shown(m.MistakesObject));
        Do("tap MyGameManager.seatbeltFucntion", "tap MyGameManager.seatbeltFucntion");
        Assert.False(Shown(m.MistakesBars[5]));
        Do("enter DoubleLine", "exit Red", "enter DoNotEnter", "enter UTNF");
        Assert.True(Shown(m.MistakesBars[0]));
        Assert.False(Shown(m.MistakesBars[1]) || Shown(m.ReviveMistakes));
        Do("enter 50", "speed 70", "wait 0.1");
        Assert.False(Shown(m.MistakesBars[0]));
        Assert.True(Shown(m.ReviveMistakes) && Shown(m.FailWindow));
        Do("tap MyGameManager.MistakesRevive");
        Assert.True(m.MistakesBars.All(Shown));
        Assert.False(Shown(m.ReviveMistakes) || Shown(m.FailWindow));
        // With "nomistake" set, the mistakes bars are hidden after a Restart, and a mistake leaves
        // bar 5 in place.
        PlayerPrefs.SetInt("nomistake", 1);
        Do("tap MyGameManager.Restart", "enter DoubleLine");
        Assert.False(Shown(Manager.MistakesObject));
        Assert.True(Shown(Manager.MistakesBars[5]));
    }

    [Fact]
    public void TrafficSwitches()
    {
        Drive();
        var m = Manager;
        // P1B hides the first traffic group, and entering it again brings it back.
        Do("enter P1B");
        Assert.False(Shown(m.Traffics[0]));
        Do("enter P1B", "enter P2B", "enter P9B", "enter P1", "enter P3", "enter PAS1", "enter PAS7");
        Assert.True(new[] { m.Traffics[0], m.Traffics[1], m.Traffics[9], m.Pedestrians[3], m.PedAtSpot[0], m.PedAtSpot[6] }.All(Shown));
        Assert.False(Shown(m.Pedestrians[0]) || Shown(m.PedAtSpot[1]));
        Do("enter - OAT");
        Assert.False(Shown(m.AllTraffic));
        Assert.True(Shown(m.DonotPasstraffic));
        Do("enter - OAAT", "enter - OnAllTraffic", "enter - TestTraffic");
        Assert.True(Shown(m.Passwithcaretraffic) && Shown(m.AllTraffic) && Shown(m.TestTraffic));
        // After OAAAAF, each lane stopper shows for a moment and then hides 0.2 s later. The check
        // times add up as shown, plus 0.2 after each check. Stopper 0 is checked at 1.9 s, stopper
        // 2 at 1.9 + 0.2 + 11.8 = 13.9 s, stopper 1 at 17.9 s, and then 21.9, 31.9 and 41.9 s.
        Do("enter - OAAAAF");
        string[] gaps = { "1.9", "11.8", "3.8", "3.8", "9.8", "9.8" };
        int[] order = { 0, 2, 1, 3, 4, 5 };
        for (int i = 0; i < 6; i++)
        {
            Do("wait " + gaps[i]);
            Assert.True(Shown(m.LaneStopper[order[i]]));
            Do("wait 0.2");
            Assert.False(Shown(m.LaneStopper[order[i]]));
        }
    }

    [Fact]
    public void Parking()
    {
        Drive();
        var m = Manager;
        // The sign fills by about a quarter for each sensor inside. Three sensors give about 0.75,
        // and after leaving 3 the two left give about 0.5.
        Do("enter 1", "enter 2", "enter 3", "wait 1");
        Assert.True(Shown(m.ParkingSignBack));
        Assert.InRange(m.ParkingSign.fillAmount, 0.7f, 0.75f);
        Assert.Null(Object("Plane").transform.parent);
        Do("exit 3", "wait 1");
        Assert.InRange(m.ParkingSign.fillAmount, 0.5f, 0.55f);
        // For angle parking, having all four sensors inside is not enough while moving at 5. The
        // window opens only at speed 0. After the Restart, a plain Parking stay also completes
        // only at rest.
        Do("stay Parking AngleParking", "enter 3", "speed 5", "enter 4", "wait 0.1");
        Assert.False(Shown(m.Completewindow));
        Do("speed 0", "wait 0.1");
        Assert.True(Shown(m.Completewindow));
        Do("tap MyGameManager.Restart", "speed 3", "stay Parking");
        Assert.False(Shown(Manager.Completewindow));
        Do("speed 0", "stay Parking");
        Assert.True(Shown(Manager.Completewindow));
    }

    [Fact]
    public void LevelComplete()
    {
        PlayerPrefs.SetInt("2", 1);
        Menu();
        Level(3);
        // On iPhone the reports go under the string ids checked below, and on Android under the
        // LeaderDrivingSchool constants.
        Do("platform IPhonePlayer", "tap MyGameManager.seatbeltFucntion");
        for (int i = 0; i < 8; i++) Do("enter Enter");
        Do("stay Parking");
        var reports = ((LocalPlatform)Social.Active).Reports;
        Assert.Equal(11050, Cash);
        Assert.Equal(15, Get<int>(Manager, "CurrentGold"));
        // The total of 46050 is 11050 more than the total before this level.
        Assert.Equal(46050, PlayerPrefs.GetInt("TotalCash"));
        Assert.Equal(65, PlayerPrefs.GetInt("TotalGold"));
        Assert.Equal(1, PlayerPrefs.GetInt("3"));
        Assert.Equal(11050, reports["com.dranelio.drivingschool.drivingpoints"]);
        Assert.Equal(100, reports["com.dranelio.ds.rl"]);
        PlayerPrefs.SetInt("x2cash", 1);
        PlayerPrefs.SetInt("x2gold", 1);
        // The second run adds 10000, bringing the total to 56050. Double cash then adds the
        // level's 10000 again, so the level text shows 20000 and the total 66050.
        Do("platform Android", "tap MyGameManager.Restart", "tap MyGameManager.seatbeltFucntion", "stay Parking");
        Assert.Equal(10000, Cash);
        Assert.Equal(10, Get<int>(Manager, "CurrentGold"));
        Assert.Equal(10000, reports[LeaderDrivingSchool.leaderboard_driving_points]);
        Assert.Equal(100, reports[LeaderDrivingSchool.achievement_road_learner]);
        Do("tap MyGameManager.GamePlayDoubleCash");
        Assert.Equal("20000", Manager.CCDollarText.text);
        Assert.Equal("66050", Manager.CDOllarText.text);
        Assert.Equal(66050, PlayerPrefs.GetInt("TotalCash"));
        // Next returns to scene 0 and saves level 4 as the next level, and the menu then shows
        // rule panel 4.
        Do("tap MyGameManager.Next");
        Assert.Equal(0, Application.loadedLevel);
        Assert.Equal(4, PlayerPrefs.GetInt("WhichLevel"));
        Assert.True(Shown(Script<MainMenu>().whichruledefine[4]));
    }

    [Fact]
    public void FailAndRevive()
    {
        Drive();
        var m = Manager;
        Do("wait 3");
        // Six bars take six crashes. After five, no revive is offered, and the sixth empties the
        // bars and offers a revive within 0.5 s.
        for (int i = 0; i < 5; i++) Do("crash -", "wait 2");
        Assert.False(Shown(m.ReviveDamage));
        Do("crash -", "wait 0.5");
        Assert.True(Shown(m.ReviveDamage) && Shown(m.FailWindow));
        Assert.DoesNotContain(m.damagebars, Shown);
        Assert.Equal("4", m.RDtext.text);
        // Reviving refills the bars, repairs the car and restores normal time.
        Do("tap MyGameManager.DamageRevive");
        Assert.True(m.damagebars.All(Shown));
        Assert.False(Shown(m.FailWindow));
        Assert.True(Car.GetComponent<RCC_CarControllerV3>().repairNow);
        Assert.Equal(1, Time.timeScale);
        Do("wait 2");
        for (int i = 0; i < 6; i++) Do("crash -", "wait 2");
        Assert.True(Shown(m.ReviveDamage));
        // If the revive is not taken within 3.1 s, the offer closes and the fail window stays.
        // Time slows to 0.01 and the far plane drops to 10, the same as Pause.
        Do("wait 3.1");
        Assert.False(Shown(m.ReviveDamage));
        Assert.True(Shown(m.FailWindow));
        Assert.Equal(0.01f, Time.timeScale);
        Assert.Equal(10, Far);
        int total = PlayerPrefs.GetInt("TotalCash");
        Do("tap MyGameManager.GamePlayFreeCash");
        Assert.Equal(total + 500, PlayerPrefs.GetInt("TotalCash"));
        Assert.Equal((total + 500).ToString(), m.FDOllarText.text);
    }

    [Fact]
    public void PauseResumeRestartMenu()
    {
        Drive();
        var m = Manager;
        int ads = Count("Interstitial ad shown");
        // Pause slows time to 0.01 rather than stopping it, mutes audio, hides the damage stats
        // and shows one interstitial ad.
        Do("tap MyGameManager.Pause");
        Assert.Equal(0.01f, Time.timeScale);
        Assert.Equal(10, Far);
        Assert.True(AudioListener.pause);
        Assert.False(Shown(m.DamageStatsother[0]));
        Assert.Equal(ads + 1, Count("Interstitial ad shown"));
        Do("tap MyGameManager.Resume");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(150, Far);
        Assert.False(AudioListener.pause);
        Assert.True(m.DamageStatsother.All(Shown));
        Do("tap MyGameManager.Restart");
        Assert.NotSame(m, Manager);
        Assert.Equal(1, Application.loadedLevel);
        Do("tap MyGameManager.MainMenu");
        Assert.Equal(0, Application.loadedLevel);
        PlayerPrefs.SetInt("WhichLevel", 5);
        // In multiplayer, Pause hides the multiplayer canvas and Resume brings it back.
        Do("tap MainMenu.MultiplayerMode", "tap MyGameManager.Pause");
        Assert.Equal(ConnectionState.Connected, PhotonNetwork.connectionState);
        Assert.False(Shown(Manager.MulCanvas));
        Do("tap MyGameManager.Resume");
        Assert.True(Shown(Manager.MulCanvas));
        Assert.False(Shown(Manager.MistakesObject));
        // Only the log written after this point is searched. The pattern then needs the
        // disconnect, the reload of scene 1 and the reconnect in that order. The (.|\n) part lets
        // the match cross line ends.
        int from = log.ToString().Length;
        Do("tap MyGameManager.Restart");
        Assert.Matches("Photon disconnected(.|\n)*scene 1(.|\n)*Photon connected", log.ToString().Substring(from));
    }

    [Fact]
    public void LevelSettings()
    {
        Drive();
        var m = Manager;
        // Right-hand drive saves "R" and switches to the steering-wheel control.
        Do("tap MyGameManager.righthanddrive");
        Assert.Equal("R", PlayerPrefs.GetString("DrivingSide"));
        Assert.True(Shown(m.Steering1));
        Do("tap MyGameManager.ButtonsControls");
        Assert.True(Shown(m.Gas2) && Shown(m.Left2) && Shown(m.Right2));
        Assert.False(Shown(m.Gas1) || Shown(m.Steering1));
        Assert.Same(m.Right2.GetComponent<RCC_UIController>(), m.RCCMB.rightButton);
        Assert.False(RCC_Settings.instance.useSteeringWheelForSteering);
        Do("tap MyGameManager.lefthanddrive", "tap MyGameManager.TiltControls");
        Assert.True(Shown(m.Brake3) && RCC_Settings.instance.useAccelerometerForSteering);
        Assert.Same(m.Brake3.GetComponent<RCC_UIController>(), m.RCCMB.brakeButton);
        Do("tap MyGameManager.SteeringControls");
        Assert.Same(m.Steering1.GetComponent<RCC_UISteeringWheelController>(), m.RCCMB.steeringWheel);
        Assert.Equal(1, PlayerPrefs.GetInt("Controls"));
        // High graphics sets quality level 5 but saves 3. The slider value of 2 gives gyro 4 and
        // buttons 8, and SfxOff pauses the audio.
        Do("tap MyGameManager.HighGraphics", "type MyGameManager.SSlider 2", "tap MyGameManager.SensitivityValue",
            "tap MyGameManager.SfxOff", "tap MyGameManager.Automatictrans");
        Assert.Equal(5, QualitySettings.GetQualityLevel());
        Assert.Equal(3, PlayerPrefs.GetInt("Graphics"));
        Assert.Equal(4f, RCC_Settings.instance.gyroSensitivity);
        Assert.Equal(8f, RCC_Settings.instance.UIButtonSensitivity);
        Assert.Equal(2f, PlayerPrefs.GetFloat("SV"));
        Assert.True(AudioListener.pause);
        Assert.False(Car.GetComponent<RCC_CarControllerV3>().semiAutomaticGear || Shown(m.Gear));
        string[] languages = { "English", "Chinese", "French", "Spanish", "Russian", "Arabic" };
        // The handler names are lower case except for the first one, "EnglishFucntion". Each
        // language saves its index, takes the score text at index 2 of its STT array, and shows
        // only its own second object.
        for (int i = 5; i >= 0; i--)
        {
            Do($"tap MyGameManager.{(i == 0 ? "English" : languages[i].ToLower())}Fucntion");
            Assert.Equal(i, PlayerPrefs.GetInt("WLanguage"));
            Assert.Equal(Get<string[]>(m, languages[i] + "STT")[2], m.ScoreTellerText[2].text);
            for (int j = 0; j < 6; j++) Assert.Equal(i == j, Shown(Get<GameObject[]>(m, languages[j].ToLower())[1]));
        }
    }

    [Fact]
    public void LevelShop()
    {
        Drive();
        var m = Manager;
        // Each price label shows the store's price for its product.
        Assert.Equal(Store.Prices[INAPP.pack1], m.pack1place.text);
        Assert.Equal(Store.Prices[INAPP.pack3], m.pack3place1.text);
        Assert.Equal(Store.Prices[INAPP.allvehicles], m.Allcarsplace2.text);
        Assert.Equal(Store.Prices[INAPP.VIP2], m.packvip2place.text);
        Assert.True(m.packvip1place1.resizeTextForBestFit);
        // While the store declines payment, each purchase logs PaymentDeclined and saves nothing.
        Do("tap MyGameManager.Allcars", "tap MyGameManager.pack2", "tap MyGameManager.vip1", "tap MyGameManager.removeads");
        foreach (var id in new[] { INAPP.allvehicles, INAPP.pack2, INAPP.VIP, INAPP.removeads })
            Assert.Contains($"OnPurchaseFailed: FAIL. Product: '{id}', PurchaseFailureReason: PaymentDeclined", log.ToString());
        Assert.Equal(0, PlayerPrefs.GetInt("RemoveAds") + PlayerPrefs.GetInt("Car18") + PlayerPrefs.GetInt("Car12"));
        Store.Pays = true;
        Do("tap MyGameManager.vip2");
        Assert.True(new[] { 5, 14, 15, 16, 17 }.All(i => PlayerPrefs.GetInt("Car" + i) == 1));
        // With the network off, buying opens the internet-check window.
        Do("net off", "tap MyGameManager.pack3");
        Assert.True(Shown(m.CheckInternet));
        // Seven taps right end on pack 5, not 7, and taps left stop at pack 0. In every case
        // exactly one pack stays visible.
        for (int i = 0; i < 7; i++) Do("tap MyGameManager.PackRight");
        Assert.True(Shown(m.packVolume[5]) && Shown(m.packpurchasebtns[5]));
        Do("tap MyGameManager.PackLeft");
        Assert.True(Shown(m.packVolume[4]) && Shown(m.packpurchasebtns[4]));
        Assert.False(Shown(m.packVolume[5]) || Shown(m.packpurchasebtns[5]));
        Do("tap MyGameManager.DirectValue 0", "tap MyGameManager.PackLeft");
        Assert.True(Shown(m.packVolume[0]));
        Assert.Equal(1, m.packVolume.Count(Shown));
    }

    [Fact]
    public void MultiplayerLevel()
    {
        // The name given to Menu appears on 19 labels. Car 4 spawns as MulCar4 instead of a
        // cars[4] clone.
        Menu("Sam");
        PlayerPrefs.SetInt("WhichCar", 4);
        Do("tap MainMenu.MultiplayerMode");
        var m = Manager;
        Assert.True(Shown(m.MulCanvas) && Shown(m.lobbybutton));
        Assert.Equal(ConnectionState.Connected, PhotonNetwork.connectionState);
        Assert.Equal("MulCar4", Car.name);
        Assert.Null(Object("cars[4](Clone)"));
        Assert.False(Shown(m.Levels[0]) || Shown(m.DirectionArrow) || Shown(m.MistakesObject));
        var labels = Engine.Objects.Where(go => go.name == "Text").Select(go => go.GetComponent<Text>().text).ToList();
        Assert.Equal(19, labels.Count(t => t == "Sam"));
        // A clone of the car whose label has been cleared gets the name back within 0.02 s.
        var twin = UnityEngine.Object.Instantiate(Car, Car.transform.position, Quaternion.identity);
        twin.name = Car.name;
        var label = twin.transform.Find("Canvas/Name/Text").GetComponent<Text>();
        label.text = "";
        Do("wait 0.02");
        Assert.Equal("Sam", label.text);
        // Fastening the seat belt scores nothing in multiplayer.
        Scores(0, "tap MyGameManager.seatbeltFucntion");
        Do("tap MyGameManager.MainMenu");
        Assert.Equal(ConnectionState.Disconnected, PhotonNetwork.connectionState);
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void TrafficCars()
    {
        Drive();
        var car = Script<AIMove>();
        float z = car.transform.position.z;
        Do("wait 1");
        // The traffic car moves about 8 units along z in 1 s, and its tyres turn.
        Assert.Equal(z + 8, car.transform.position.z, 1);
        Assert.NotEqual(Quaternion.identity, Object("Tyre1").transform.localRotation);
        // While a walker is in the crossing box, the car stops, and both its position and its tyre
        // rotation stay fixed. Once the walker leaves, the car moves more than 3 units in 1 s.
        Do("touch Walker enter PBox PNo", "wait 4");
        Assert.NotNull(Object("PYes"));
        z = car.transform.position.z;
        var tyre = Object("Tyre1").transform.localRotation;
        Do("wait 1");
        Assert.Equal(z, car.transform.position.z);
        Assert.Equal(tyre, Object("Tyre1").transform.localRotation);
        Do("touch Walker exit PBox PYes", "wait 1");
        Assert.True(car.transform.position.z > z + 3);
        var seen = new System.Collections.Generic.List<int>();
        // 1750 steps of 0.02 s make 35 s, in which the car's waypoint counter runs from 0 to 3 and
        // starts again from 0.
        for (int i = 0; i < 1750; i++)
        {
            Do("wait 0.02");
            if (seen.LastOrDefault(-1) != car.intAICounter) seen.Add(car.intAICounter);
        }
        Assert.Equal(new[] { 0, 1, 2, 3, 0, 1 }, seen);
        // The Destroyer trigger removes the car only while DestroyMe is set.
        car.DestroyMe = false;
        Do("touch TrafficCar enter - Destroyer", "wait 0.02");
        Assert.NotNull(Object("TrafficCar"));
        car.DestroyMe = true;
        Do("touch TrafficCar enter - Destroyer", "wait 0.02");
        Assert.Null(Object("TrafficCar"));
    }

    [Fact]
    public void Walkers()
    {
        Drive();
        var walker = Script<Pedestrians>();
        float x = walker.transform.position.x;
        Do("wait 1");
        // The walker moves about 5 units along x in 1 s, and after waypoints 0 and 1 it stands
        // exactly at (-10, 0, 40).
        Assert.Equal(x + 5, walker.transform.position.x, 2);
        while (walker.intAICounter == 0) Do("wait 0.02");
        while (walker.intAICounter == 1) Do("wait 0.02");
        Assert.Equal(new Vector3(-10, 0, 40), walker.transform.position);
        var box = Object("PNo");
        // Entering with PNo leaves the box's name unchanged. Entering with PYes renames it
        // PYesYes, and each exit then takes it back one step, to PYes and then PNo.
        Do("touch Walker enter PBox PNo", "touch Walker enter Traffic PNo");
        Assert.NotNull(Object("PNo"));
        Do("touch Walker enter PBox PYes");
        Assert.Equal("PYesYes", box.name);
        Do("touch Walker exit PBox PYesYes");
        Assert.Equal("PYes", box.name);
        Do("touch Walker exit PBox PYes");
        Assert.Equal("PNo", box.name);
    }

    [Fact]
    public void TrafficLights()
    {
        Drive();
        var lights = Script<TrafficLightSystem>();
        string State() => string.Concat(Enumerable.Range(0, 4).Select(i =>
            (Shown(lights.RLights[i]) ? "R" : "") + (Shown(lights.YLights[i]) ? "Y" : "") + (Shown(lights.GLights[i]) ? "G" : "")));
        // Each step is a wait and then the expected light of each of the four signals. Green lasts
        // 2.5 s and yellow 1 s, and a signal shows yellow both before and after its green. The
        // full cycle from GRRR back to GRRR takes 24 s.
        foreach (var step in "1.9 GRRR,2.5 YRRR,1 RYRR,2.5 RGRR,2.5 RYRR,1 RRYR,2.5 RRGR,2.5 RRYR,1 RRRY,2.5 RRRG,2.5 RRRY,1 YRRR,2.5 GRRR".Split(','))
        {
            Do("wait " + step.Split(' ')[0]);
            Assert.Equal(step.Split(' ')[1], State());
        }
    }

    [Fact]
    public void RouteCheckpoints()
    {
        Drive();
        var route = Script<CheckpointSystem>();
        var arrow = Manager.DirectionArrow;
        Assert.True(Shown(route.Checkpoints[0]));
        Assert.False(Shown(route.Checkpoints[1]) || Shown(route.Checkpoints[2]));
        // 63.43° is the heading whose tangent is 2, a target twice as far along x as along z. The
        // 45° after CP0 means equal steps along both.
        Assert.Equal(63.43f, arrow.transform.eulerAngles.y, 1);
        Do("enter - CP0", "wait 0.02");
        Assert.False(Shown(route.Checkpoints[0]));
        Assert.True(Shown(route.Checkpoints[1]) && Shown(arrow));
        Assert.Equal(45f, arrow.transform.eulerAngles.y, 1);
        // Once CP1 is passed, the arrow hides while the last checkpoint shows, and CP2 then hides
        // every checkpoint.
        Do("enter - CP1", "wait 0.02");
        Assert.True(Shown(route.Checkpoints[2]));
        Assert.False(Shown(arrow));
        Do("enter - CP2");
        Assert.DoesNotContain(route.Checkpoints, Shown);
    }

    [Fact]
    public void PathGizmo()
    {
        Drive();
        Do("gizmos");
        var text = log.ToString();
        // The four path points give three lines, with none closing from (0,0,0) back to (0,0,60).
        Assert.Contains("gizmo line (0.00, 0.00, 60.00) -> (60.00, 0.00, 60.00)", text);
        Assert.Contains("gizmo line (60.00, 0.00, 60.00) -> (60.00, 0.00, 0.00)", text);
        Assert.Contains("gizmo line (60.00, 0.00, 0.00) -> (0.00, 0.00, 0.00)", text);
        Assert.Contains("gizmo sphere (0.00, 0.00, 0.00) r 0.9", text);
        Assert.Equal(3, Count("gizmo line"));
    }

    [Fact]
    public void Ads()
    {
        // With RemoveAds set, pausing shows no interstitial. Free cash pays 500 once with the
        // network off, and a second request adds nothing and shows the ad-not-available window.
        PlayerPrefs.SetInt("RemoveAds", 1);
        Drive();
        Do("tap MyGameManager.Pause", "tap MyGameManager.Resume", "net off");
        Assert.Equal(0, Count("Interstitial ad shown"));
        int total = PlayerPrefs.GetInt("TotalCash");
        Do("tap MyGameManager.GamePlayFreeCash");
        Assert.Equal(total + 500, PlayerPrefs.GetInt("TotalCash"));
        Assert.False(Shown(Manager.AdnotAvailable));
        Do("tap MyGameManager.GamePlayFreeCash");
        Assert.Equal(total + 500, PlayerPrefs.GetInt("TotalCash"));
        Assert.True(Shown(Manager.AdnotAvailable));
    }
}
