/*
 * Drives the Splash and Menu scenes through World's helpers and checks what the player sees and
 * what PlayerPrefs holds. Each test begins with World.load, which deletes all saved prefs, runs an
 * optional setup action, resets time scale to 1 and then loads the scene, so no test inherits
 * another's saves. Typing and clicks go through Program.run and Program.click, and short waits let
 * the scene's start-up code run before the checks.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    [Fact]
    public void splashFillsTheLoadingBarThenOpensTheMenu()
    {
        World.load("Splash");
        // until advances one frame per loop for up to seconds * 50 frames, so 2 here allows 100
        // frames for the label to appear and read 100%.
        Assert.True(World.until(() => World.shown("_loadingPerc") && World.text("_loadingPerc") == "100%", 2));
        Assert.Equal(400, World.get<RectTransform>("Bar").anchoredPosition.x);
        // One more 0.02 s step, a single frame at 50 per second, must be enough for the switch to
        // the Menu scene.
        World.wait(0.02f);
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void firstLaunchAsksForANameAndLaterLaunchesDoNot()
    {
        World.load("Menu");
        World.wait(0.02f);
        Assert.True(World.shown("NameInput"));
        Assert.False(World.shown("Play"));
        Program.run("type NameInput Pingu");
        Program.click("OK");
        Assert.Equal("Pingu", PlayerPrefs.GetString("PlayerName"));
        Assert.True(World.shown("Play"));
        Assert.False(World.shown("NameInput"));
        Assert.Equal("Name: Pingu", World.text("Player Name"));

        // Reloads Menu without World.load, so the saved PlayerName survives and the name prompt
        // must stay hidden.
        SceneManager.load("Menu");
        World.wait(0.02f);
        Assert.True(World.shown("Play"));
        Assert.False(World.shown("NameInput"));
    }

    [Fact]
    public void settingsShowStatsFlipQualityAndReset()
    {
        World.load("Menu", () =>
        {
            PlayerPrefs.SetString("PlayerName", "Pingu");
            PlayerPrefs.SetInt("BestScore", 12);
            PlayerPrefs.SetInt("BestScoreDistant", 340);
            // The setup runs after the prefs are wiped and before the scene loads, so the menu
            // reads these values when it starts.
            PlayerPrefs.SetInt("GraphicQuality", 5);
        });
        World.wait(0.02f);
        Assert.Equal("Name: Pingu", World.text("Player Name"));
        Assert.Equal("Best Score: 12", World.text("Stats Best Score"));
        Assert.Equal("Best Distant: 340", World.text("Stats Best Distance"));

        // Only 0 and 1 flip; any other stored number stays.
        Program.click("Quality");
        Assert.Equal(5, PlayerPrefs.GetInt("GraphicQuality"));
        // Setting 0 by hand starts the flip cycle, where 0 becomes 1 and then 1 becomes 0.
        PlayerPrefs.SetInt("GraphicQuality", 0);
        Program.click("Quality");
        Assert.Equal(1, PlayerPrefs.GetInt("GraphicQuality"));
        Program.click("Quality");
        Assert.Equal(0, PlayerPrefs.GetInt("GraphicQuality"));

        // Reset clears the stored name and bests, and the labels update at once without a reload.
        Program.click("Reset");
        Assert.Equal("", PlayerPrefs.GetString("PlayerName"));
        Assert.Equal("Name: ", World.text("Player Name"));
        Assert.Equal("Best Score: 0", World.text("Stats Best Score"));
        Assert.Equal("Best Distant: 0", World.text("Stats Best Distance"));
    }

    [Fact]
    public void playShowsALoadingBarThenTheGame()
    {
        World.load("Menu", () => PlayerPrefs.SetString("PlayerName", "Pingu"));
        World.wait(0.02f);
        Program.click("Play");
        Assert.True(World.shown("_loadingPerc"));
        Assert.True(World.until(() => SceneManager.GetActiveScene().name == "Game", 2));
        Assert.NotNull(World.gm);
    }

    [Fact]
    public void buttonsPressAndClickAndTheTitleAndFaderPlay()
    {
        World.load("Menu", () => PlayerPrefs.SetString("PlayerName", "Pingu"));
        World.wait(0.04f);
        Assert.Equal("TitleFly", World.get<Animation>("Title").played);
        var quality = GameObject.Find("Quality");
        var ui = quality.GetComponent<ButtonUI>();
        ui.uiDown();
        Assert.Same(ui.Down, quality.GetComponent<Image>().sprite);
        ui.uiUp();
        Assert.Same(ui.Idle, quality.GetComponent<Image>().sprite);
        Program.click("Quality");
        Assert.Same(quality.GetComponent<UIClick>().sound, quality.GetComponent<AudioSource>().played);

        var fader = World.get<Image>("Fader");
        Assert.True(fader.color.a < 1 && fader.enabled);
        // Four seconds, 200 frames, must carry the fader to zero alpha and turn its Image off.
        World.wait(4);
        Assert.Equal(0, fader.color.a);
        Assert.False(fader.enabled);
    }
}
