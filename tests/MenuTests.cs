using UnityEngine;
using Xunit;

public class MenuTests : Play
{
    [Fact]
    public void StartScreen()
    {
        Begin();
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
        PlayerPrefs.SetInt("WhichCar", 4);
        Restart();
        garage = Script<Tempgarage>();
        Assert.False(Shown(garage.StartWindow));
        Assert.True(Shown(garage.SecondScript));
        Assert.True(Shown(garage.Cars[4]));
    }
}
