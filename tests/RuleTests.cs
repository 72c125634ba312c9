/*
 * Checks the in-level rules through the same harness. Each test reaches the menu with Menu and
 * enters a level with Level. It then sends crash, enter, exit, stay and speed commands and reads
 * MyGameManager fields such as damageValue and CurrentCash. Save writes a daily-reward state, and
 * Complete replays level 0, so payouts and reward gaps can be measured across Restart.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class RuleTests : Play
{
    static int Damage => Get<int>(Manager, "damageValue");

    static void Save(DateTime playDate, int claimValue)
    {
        // Stored in invariant culture, so the menu parses it the same way on any machine locale.
        PlayerPrefs.SetString("PlayDate", Convert.ToString(playDate, CultureInfo.InvariantCulture));
        PlayerPrefs.SetInt("ClaimValue", claimValue);
    }

    static string Lights() => string.Join(" ", Enumerable.Range(0, 4).Select(i =>
        string.Concat(new[] { "R", "Y", "G" }.Where(c => Shown(Object($"{c}Lights[{i}]"))))));

    /// <summary>
    /// Replays level 0 from a restart, passing the given number of stops before parking, and
    /// returns the payout as "cash/gold".
    /// </summary>
    string Complete(int stops)
    {
        Restart();
        Level(0);
        for (int i = 0; i < stops; i++) Do("stay Stop", "exit Stop");
        Do("stay Parking Bay");
        return Manager.CCDollarText.text + "/" + Manager.CCGoldText.text;
    }

    [Fact]
    public void DrivingRulesThresholds()
    {
        Menu();
        Level(0);
        // One crash lowers damage to 5.
        Do("wait 2.8", "crash -");
        Assert.Equal(5, Damage);
        // Three crashes spread over 2.1 seconds lower it by only one, to 4.
        Do("wait 0.2", "crash -", "crash -", "wait 1.9", "crash -");
        Assert.Equal(4, Damage);
        Do("wait 0.2", "crash -", "wait 2.1", "crash Bracker");
        Assert.Equal(3, Damage);
        Do("crash -");
        Assert.Equal(2, Damage);

        // In a 50 zone, speed 60 costs nothing, so 60 is the limit and cash stays 250.
        Do("tap MyGameManager.seatbeltFucntion", "enter 50", "speed 60", "wait 0.1");
        Assert.Equal(250, Cash);
        // 61 costs 40, giving 210.
        Do("speed 61", "wait 0.1");
        Assert.Equal(210, Cash);
        // Dropping to 55 and speeding again costs nothing; dropping to 50 first makes the next 61
        // cost another 40.
        Do("speed 55", "wait 0.1", "speed 61", "wait 0.1");
        Assert.Equal(210, Cash);
        Do("speed 50", "wait 0.1", "speed 61", "wait 0.1");
        Assert.Equal(170, Cash);

        // A stop counts only below speed 1 (0.9 passes), a yield at 20 or less; the two correct
        // ones add 200, so 170 becomes 370.
        Do("speed 1", "stay Stop");
        Assert.False(Shown(Manager.StopVarCorrect));
        Do("speed 0.9", "stay Stop");
        Assert.True(Shown(Manager.StopVarCorrect));
        Do("speed 21", "stay Yield");
        Assert.False(Shown(Manager.YieldCorrect));
        Do("speed 20", "stay Yield");
        Assert.True(Shown(Manager.YieldCorrect));
        Assert.Equal(370, Cash);
    }

    [Fact]
    public void PayoutTiersAndDoublers()
    {
        Menu();
        // Payout tiers by stops: 5 give 5000/5, 10 give 10000/10, 11 give 11100/15.
        Assert.Equal("0/0", Complete(0));
        Assert.Equal("5000/5", Complete(5));
        Assert.Equal("10000/10", Complete(10));
        Assert.Equal("11100/15", Complete(11));
        PlayerPrefs.SetInt("x2cash", 1);
        // x2cash doubles only cash and x2gold only gold.
        Assert.Equal("10000/5", Complete(5));
        PlayerPrefs.SetInt("x2cash", 0);
        PlayerPrefs.SetInt("x2gold", 1);
        Assert.Equal("5000/10", Complete(5));
        // Cash earned: 0 + 5000 + 10000 + 11100 + 10000 + 5000 = 41100; gold earned: 0 + 5 + 10 +
        // 15 + 5 + 10 = 45.
        Assert.Equal(35000 + 41100, PlayerPrefs.GetInt("TotalCash"));
        Assert.Equal(50 + 45, PlayerPrefs.GetInt("TotalGold"));
    }

    [Fact]
    public void DamageAndMistakesToReviveAndFail()
    {
        // The key "4" unlocks level 5.
        PlayerPrefs.SetInt("4", 1);
        Menu();
        Level(5);
        var gm = Manager;
        Do("wait 1");
        // Five crash and red-light rounds leave one bar of each.
        for (int i = 0; i < 5; i++) Do("wait 2", "crash -", "exit Red");
        Assert.Equal(new[] { true, false, false, false, false, false }, gm.damagebars.Select(Shown));
        Assert.Equal(new[] { true, false, false, false, false, false }, gm.MistakesBars.Select(Shown));
        Assert.False(Shown(gm.ReviveDamage) || Shown(gm.ReviveMistakes) || Shown(gm.FailWindow));
        // The sixth red-light exit empties the mistakes bars and opens the revive prompt over the
        // fail window.
        Do("exit Red");
        Assert.False(Shown(gm.MistakesBars[0]));
        Assert.True(Shown(gm.ReviveMistakes) && Shown(gm.FailWindow));
        // The revive prompt lasts about 5 seconds at full time scale, then the fail window stays
        // with time at 0.01.
        Do("wait 4.9");
        Assert.True(Shown(gm.ReviveMistakes));
        Assert.Equal(1f, Time.timeScale);
        Do("wait 0.2");
        Assert.False(Shown(gm.ReviveMistakes));
        Assert.True(Shown(gm.FailWindow));
        Assert.Equal(0.01f, Time.timeScale);
    }

    /// <summary>An instruction's longer delay also holds a penalty popup started in its window.</summary>
    [Fact]
    public void PopupsHideAfterTheirDelay()
    {
        Menu();
        Level(0);
        var gm = Manager;
        // The ROI instruction's 4-second delay also holds the DoubleLine popup shown inside it.
        Do("tap MyGameManager.seatbeltFucntion", "enter ROI", "enter DoubleLine", "wait 3.9");
        Assert.True(Shown(gm.ParkInstruction[4]) && Shown(gm.DoubleLineVar));
        Do("wait 0.1");
        Assert.False(Shown(gm.ParkInstruction[4]) || Shown(gm.DoubleLineVar));

        // A second DoubleLine while its popup is still shown keeps the popup; cash reads 210.
        Do("enter DoubleLine", "wait 1.9", "enter DoubleLine");
        Assert.True(Shown(gm.DoubleLineVar));
        Assert.Equal(210, Cash);
        Do("wait 0.1");
        Assert.False(Shown(gm.DoubleLineVar));
        // Once the popup has hidden, DoubleLine costs 20: 210 becomes 190.
        Do("enter DoubleLine");
        Assert.Equal(190, Cash);

        // The RoundI instruction stays for 6 seconds.
        Do("wait 2", "enter RoundI", "wait 5.9");
        Assert.True(Shown(gm.ParkInstruction[10]));
        Do("wait 0.1");
        Assert.False(Shown(gm.ParkInstruction[10]));
    }

    [Fact]
    public void DailyRewardGaps()
    {
        Menu();
        var now = DateTime.Now;
        // One minute short of a full day: the reward is not ready.
        Save(now.AddDays(-1).AddMinutes(1), 1);
        Restart();
        Assert.False(Script<MainMenu>().ClaimButton1.interactable);
        Assert.False(Get<bool>(Script<MainMenu>(), "isdailyrewardready"));

        // One minute past a day: the reward is ready and PlayDate is moved to now.
        Save(now.AddDays(-1).AddMinutes(-1), 1);
        Restart();
        Assert.True(Script<MainMenu>().ClaimButton1.interactable);
        Assert.True(Get<bool>(Script<MainMenu>(), "isdailyrewardready"));
        var moved = Convert.ToDateTime(PlayerPrefs.GetString("PlayDate"), CultureInfo.InvariantCulture);
        Assert.True(Math.Abs((moved - now).TotalMinutes) < 1);

        // More than two days: ClaimValue resets to 0, so day 0 is open and day 3 is not.
        Save(now.AddDays(-2).AddMinutes(-1), 3);
        Restart();
        var menu = Script<MainMenu>();
        Assert.Equal(0, PlayerPrefs.GetInt("ClaimValue"));
        Assert.True(menu.ClaimButton0.interactable);
        Assert.False(menu.ClaimButton3.interactable);
        Assert.True(Get<bool>(menu, "isdailyrewardready"));
        Do("press ClaimButton0 MainMenu.Claim0Func");
        int cash = PlayerPrefs.GetInt("TotalCash");
        // After claiming, a restart neither reopens day 0 nor pays again.
        Restart();
        Assert.False(Script<MainMenu>().ClaimButton0.interactable);
        Assert.Equal(new[] { 1, cash }, new[] { PlayerPrefs.GetInt("ClaimValue"), PlayerPrefs.GetInt("TotalCash") });
    }

    [Fact]
    public void StoreGrantsOnlyWhenOnlineAndPaid()
    {
        Menu();
        var menu = Script<MainMenu>();
        Store.Pays = true;
        // Offline, nothing is granted even though payment would succeed.
        Do("net off", "tap MainMenu.call50k");
        Assert.True(Shown(menu.CheckInternet));
        Assert.Equal(35000, menu.Totalcash);

        Do("net on", "tap MainMenu.call200g", "tap MainMenu.buycar7");
        // 200 gold on top of the starting 50 gives 250.
        Assert.Equal(250, PlayerPrefs.GetInt("TotalGold"));
        Assert.Equal(1, menu.CarStatus[7]);
        Assert.True(Shown(menu.Cars[7]));
        Do("tap MainMenu.pack1");
        // pack1 grants cars 1 to 5 only.
        Assert.Equal(new[] { 0, 1, 1, 1, 1, 1, 0 }, Enumerable.Range(0, 7).Select(i => PlayerPrefs.GetInt("Car" + i)));
        Do("tap MainMenu.Allcars", "tap MainMenu.removeads", "tap MainMenu.x2cash", "tap MainMenu.x2gold", "tap MainMenu.nomistkae");
        // After Allcars every CarStatus entry is set.
        Assert.DoesNotContain(0, menu.CarStatus);
        foreach (var key in new[] { "CarsOpen", "RemoveAds", "x2cash", "x2gold", "nomistake" })
            Assert.Equal(1, PlayerPrefs.GetInt(key));
    }

}
