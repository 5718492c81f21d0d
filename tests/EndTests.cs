/*
 * Tests of the end of a run: stage changes as the distance grows, the revive offer after a fall
 * and its coin price, the countdown to game over, saved results and bests, the in-game settings,
 * and the Retry and Menu buttons. Each test loads or runs the Game scene through World, with any
 * PlayerPrefs seeded in the callback it passes, then moves game time on with World.wait or
 * World.until, presses buttons with Program.click, and checks shown panels, texts, lights and
 * PlayerPrefs.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class EndTests
{
    /// <summary>
    /// Read afresh on each use, so after a reload it gives the Score of the new player.
    /// </summary>
    static Score score => World.player.GetComponent<Score>();

    /// <summary>
    /// Reads the private interstitial field of the admobAds on _GameManager by reflection, so a
    /// test can tell when a new ad object replaces it.
    /// </summary>
    static object interstitial => typeof(admobAds).GetField("interstitial", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(World.get<admobAds>("_GameManager"));

    [Fact]
    public void pastEachDistanceTheStageChangesWithItsAlertsAndLight()
    {
        World.load("Game");
        // The third level's rate is set to 9 so the check at 120 metres can see it copied into
        // World.generation.
        World.gm.levels[2].enemyGenRate = 9;
        World.wait(0.1f);
        // 59 metres still leave stage 0; one more makes 60, where the second stage starts, shown
        // as level 2 with Thin Ice named as next at 120.
        score.addDistant(59);
        World.wait(0.02f);
        Assert.Equal(0, World.gm.getStage());
        score.addDistant(1);
        World.wait(0.02f);
        Assert.Equal("Berg Field", World.text("Stage"));
        Assert.Equal("2", World.text("Stage Level"));
        Assert.Equal("Thin Ice (120m)", World.text("Next Stage"));
        Assert.Equal("LevelPop", World.get<Animator>("_StageNameHandle").played);
        Assert.True(World.generation.Obstacles);
        Assert.False(World.shown("Alert Enemies"));

        // 60 plus 60 makes 120, the third stage, so the rate 9 set above and that stage's alerts
        // should now show.
        score.addDistant(60);
        World.wait(0.02f);
        Assert.Equal(9, World.generation.enemyGenRate);
        Assert.True(World.shown("Alert Enemies") && World.shown("Alert Thin Ice") && World.shown("Alert Wiggle"));
        Assert.False(World.shown("Alert Hazards"));
        Assert.Equal(1, World.get<Light>("Sun").intensity, 2);

        score.addDistant(60);
        World.wait(0.02f);
        score.addDistant(60);
        // 180 then 240 metres lead to Storm; the two-second wait comes before the checks that the
        // sun is down to 0.5 and the sky's green is under 0.5.
        World.wait(2);
        Assert.Equal("Storm", World.text("Stage"));
        Assert.True(World.shown("Alert Hazards"));
        Assert.Equal(0.5f, World.get<Light>("Sun").intensity, 2);
        Assert.True(RenderSettings.ambientSkyColor.g < 0.5f);

        // The last level, and the distance past its end, keep the last stage.
        score.addDistant(100000);
        World.wait(0.02f);
        Assert.Equal("Open Sea", World.text("Stage"));
        score.addDistant(100000);
        World.wait(0.02f);
        // A second 100000 past the end still gives stage 5, the stage reached just above.
        Assert.Equal(5, World.gm.getStage());
    }

    [Fact]
    public void aFallOffersARevivePaidInCoinsThatFillsTheHoles()
    {
        // Ten coins go in before the run; each revive below costs three, taking them from 10 to 7
        // and then to 4.
        World.run(() => PlayerPrefs.SetInt("Coins", 10), length: 15);
        Assert.True(World.until(() => !World.player.alive, 6));
        World.wait(0.5f);
        Assert.True(World.player.transform.position.y < -4);
        Assert.Equal("Revive?", World.text("Message"));
        Assert.Equal("3", World.text("Text"));
        // Half a second into the countdown the timer reads 9 and a fraction.
        Assert.StartsWith("Revive? 9.", World.text("Revive Timer"));

        Program.click("Revive");
        Assert.False(World.shown("Revive Panel"));
        Assert.Equal("7", World.text("Coins"));
        Assert.True(World.player.alive);
        // The revive leaves reviveLimit at 1, so one more revive is allowed in this run.
        Assert.Equal(1, World.gm.reviveLimit);
        World.wait(1.5f);
        Assert.True(World.player.alive);
        Assert.Equal(0.35f, World.player.transform.position.y, 2);
        Assert.True(World.player.transform.position.z > 17);

        // Two revives a run: a second fall is offered one, a third is not.
        Assert.True(World.until(() => !World.player.alive, 6));
        World.wait(0.5f);
        Program.click("Revive");
        Assert.Equal("4", World.text("Coins"));
        Assert.True(World.until(() => !World.player.alive, 6));
        World.wait(0.5f);
        Assert.False(World.shown("Revive Panel"));
        Assert.True(World.shown("Game Over Panel"));
    }

    [Fact]
    public void aReviveIsOfferedOnlyWithTheCoinsAndAReviveLeft()
    {
        // Each row is coins, revives left and whether the offer shows: 3 coins pay the price of 3,
        // 2 coins do not, and 10 coins with no revive left get no offer.
        foreach (var (coins, revives, offered) in new[] { (3, 2f, true), (2, 2f, false), (10, 0f, false) })
        {
            World.load("Game", () => PlayerPrefs.SetInt("Coins", coins));
            World.wait(0.1f);
            // reviveLimit and revivePrompt are set and called directly, so no fall is needed.
            World.gm.reviveLimit = revives;
            World.gm.revivePrompt();
            Assert.Equal(offered, World.shown("Revive Panel"));
            Assert.Equal(!offered, World.shown("Game Over Panel"));
        }
    }

    [Fact]
    public void theCountdownEndsInOneGameOver()
    {
        World.run(() => PlayerPrefs.SetInt("Coins", 10), length: 15);
        Assert.True(World.until(() => !World.player.alive, 6));
        // At 9.8 seconds after the fall the offer is still up; by 10.2 it has turned into game
        // over.
        World.wait(9.8f);
        Assert.True(World.shown("Revive Panel"));
        World.wait(0.4f);
        Assert.True(World.shown("Game Over Panel"));
        Assert.False(World.shown("Revive Panel"));
        World.wait(11);
        // Eleven seconds later the saved total still equals this run's distance, so it was added
        // once, not on each tick.
        Assert.Equal(score.distant, PlayerPrefs.GetInt("TotalDistant"));
    }

    [Fact]
    public void gameOverShowsResultsSavesBetterBestsAndTotalsAndShowsAnAd()
    {
        World.run(() =>
        {
            PlayerPrefs.SetInt("BestScore", 100);
            PlayerPrefs.SetInt("BestScoreDistant", 2);
            PlayerPrefs.SetInt("TotalDistant", 50);
            PlayerPrefs.SetInt("TotalFishes", 4);
        }, length: 15);
        World.item("Fish", 5);
        World.item("Coin", 7);
        // Taken before the game over so NotSame below proves a new interstitial was made.
        object ad = interstitial;
        Assert.True(World.until(() => World.shown("Game Over Panel"), 6));
        int distance = score.distant;
        Assert.True(distance > 2);
        Assert.Equal("1", World.text("Fish"));
        Assert.Equal("1", World.text("Result Score"));
        Assert.Equal(distance + " M", World.text("Result Distance"));
        // The result score of 1 is under the saved 100, so BestScore stays, while the distance
        // beats the saved 2 and replaces it.
        Assert.Equal(100, PlayerPrefs.GetInt("BestScore"));
        Assert.Equal(distance, PlayerPrefs.GetInt("BestScoreDistant"));
        Assert.Equal(1, PlayerPrefs.GetInt("Level"));
        // Totals add up: 50 saved metres plus this run, and 4 saved fish plus the 1 caught.
        Assert.Equal(50 + distance, PlayerPrefs.GetInt("TotalDistant"));
        Assert.Equal(5, PlayerPrefs.GetInt("TotalFishes"));
        Assert.Equal(1, PlayerPrefs.GetInt("Coins"));
        Assert.NotSame(ad, interstitial);
    }

    [Fact]
    public void inGameSettingsTurnTheSunShadowsPrefsAndPause()
    {
        World.load("Game");
        World.wait(0.1f);
        // With no GraphicQuality saved both shadows stay hidden; a saved 1 shows them after the
        // reload.
        Assert.False(World.shown("Shadow") || World.shown("Cloud Shadow"));
        World.load("Game", () => PlayerPrefs.SetInt("GraphicQuality", 1));
        World.wait(0.1f);
        Assert.True(World.shown("Shadow") && World.shown("Cloud Shadow"));

        var light = World.get<Light>("Sun");
        Program.click("ShadowsOn");
        Assert.Equal(LightShadows.Soft, light.shadows);
        Program.click("ShadowsOff");
        Assert.Equal(LightShadows.None, light.shadows);

        var sun = World.get<Sun>("Sun");
        Program.click("Realtime");
        World.wait(0.04f);
        // Realtime mode sets the sun's hour from the clock; the second click turns it off and the
        // intensity goes back to the second realtimeSun entry.
        Assert.Equal(System.DateTime.Now.Hour, sun.hour);
        Program.click("Realtime");
        Assert.False(sun.realtime);
        Assert.Equal(sun.realtimeSun[1].intensity, sun.intensity);

        object ad = interstitial;
        // Before Start, Pause leaves timeScale at 1 but still makes a new ad; after Start it stops
        // time.
        Program.click("Pause");
        Assert.Equal(1, Time.timeScale);
        Assert.NotSame(ad, interstitial);
        Program.click("Start");
        World.wait(0.1f);
        ad = interstitial;
        Program.click("Pause");
        Assert.Equal(0, Time.timeScale);
        Assert.NotSame(ad, interstitial);

        // Delete resets the saved GraphicQuality and Ability to 0.
        Program.click("Delete");
        Assert.Equal(0, PlayerPrefs.GetInt("GraphicQuality"));
        Assert.Equal(0, PlayerPrefs.GetInt("Ability"));
    }

    [Fact]
    public void retryAndMenuLoadThoseScenes()
    {
        World.run(length: 15);
        Assert.True(World.until(() => World.shown("Game Over Panel"), 6));
        var old = World.gm;
        Program.click("Retry");
        // A new value of World.gm shows the scene was loaded again, with the player back at z 0.
        Assert.True(World.until(() => World.gm != old, 2));
        Assert.Equal("Game", SceneManager.GetActiveScene().name);
        Assert.Equal(0, World.player.transform.position.z);

        // gameOver is called directly here, without waiting for another fall.
        World.gm.gameOver();
        Program.click("Menu");
        World.wait(0.04f);
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
    }
}
