/*
 * Plays the Game scene on World.run's bare three-lane track and checks how the runner reacts to
 * pickups, energy, ice, obstacles, hazards, the boost ability and teleports. Pieces the generator
 * would spawn are dropped in by hand with World.place or World.item at a chosen lane, height and
 * distance, so each test controls exactly what the runner meets. Time moves through World.wait and
 * World.until, or single frames through Engine.frame. Positions, speeds, energy, UI text and
 * played animations are then read back.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayTests
{
    [Fact]
    public void collectingFishTunaCoinsAndGoldOnlyTakesFishWhileEnergyIsNotFull()
    {
        World.run();
        World.item("Fish", 5);
        World.item("Tuna", 7);
        World.item("Coin", 9);
        World.item("Gold", 11);
        // Four seconds carry the runner past all four items at z 5 to 11, so none remain on the
        // track and each counter shows one pickup.
        World.wait(4);
        var collector = World.player.GetComponent<Collector>();
        Assert.Equal(4, World.player.GetComponent<Score>().score);
        Assert.Equal("11", World.text("Coins"));
        Assert.Equal(1, collector.getFishes());
        Assert.Equal(1, collector.getTunas());
        Assert.Equal(0, World.count("Fish") + World.count("Tuna") + World.count("Coin") + World.count("Gold"));
        Assert.Equal("EatTuna", World.get<Animator>("Model").played);
        Assert.Equal("AttentionIn", World.get<Animation>("_CoinHandle").played);

        // With energy full the collector stops taking fish, so a fish two units ahead is still on
        // the track a second later and the fish count stays at 1.
        World.player.energyValue = 100;
        World.wait(0.1f);
        World.item("Fish", World.player.transform.position.z + 2);
        World.wait(1);
        Assert.Equal(1, World.count("Fish"));
        Assert.Equal(1, collector.getFishes());
    }

    [Fact]
    public void energyRecoversCapsWithAMessageAndDrainsWhileBoosted()
    {
        World.run();
        World.wait(0.5f);
        var energy = World.player.GetComponent<Energy>();
        float before = World.player.energyValue;
        World.wait(1);
        // Energy recovers about one unit per second, and the energy bar's x position must be four
        // times the energy value.
        Assert.Equal(before + 1, World.player.energyValue, 1);
        Assert.Equal(World.player.energyValue * 4, World.get<RectTransform>("Energy Bar").anchoredPosition.x, 0);

        // A value just under the cap must reach 100 within one frame, which shows the full message
        // and turns collecting off.
        World.player.energyValue = 99.99f;
        World.wait(0.02f);
        Assert.Equal(100, World.player.energyValue);
        Assert.Equal("Energy Full !", World.text("Energy Message"));
        Assert.False(World.player.GetComponent<Collector>().collect);

        // toggle starts draining: one second later energy has fallen from 100 to about 80, and the
        // full message is gone.
        energy.toggle();
        World.wait(1);
        Assert.Equal(80, World.player.energyValue, 0);
        Assert.False(World.shown("Energy Message"));
        // After a further 4.1 s recovery is back on and energy has not run out.
        World.wait(4.1f);
        Assert.True(energy.recoverToggle);
        Assert.True(World.player.energyValue > 0);
    }

    [Fact]
    public void iceSpikesSlowThinIceSpeedsUpAndSinksIcebergsSinkAndEnemiesKill()
    {
        World.run();
        World.item("IceSpike", 30);
        // Thin ice at z 33 and an iceberg at z 38 get a 100 s destroy timer, so the later
        // instantSink checks come from the runner's contact and not from the timer.
        var thin = World.place(World.generation.lanes[1], 0, 0, 33);
        var berg = World.place(World.generation.lanes[2], 0, 0, 38);
        thin.GetComponent<Destroy>().TimeDestroyDuration = berg.GetComponent<Destroy>().TimeDestroyDuration = 100;
        // Allows 8 s for the runner to reach the spike at z 30, then records energy before
        // contact.
        Assert.True(World.until(() => World.player.transform.position.z > 29, 8));
        float energy = World.player.energyValue;
        Assert.True(World.until(() => World.player.transform.position.z > 30.5f, 1));
        // Passing the spike must leave speed 2 below the default and cost between 4.5 and 5
        // energy.
        Assert.Equal(World.player.getDefaultSpeed() - 2, World.player.speed, 0);
        Assert.InRange(World.player.energyValue, energy - 5, energy - 4.5f);

        bool faster = false;
        // Steps single frames, up to 50, until speed rises by more than 0.1 within one frame,
        // which marks the runner meeting the thin ice at z 33.
        for (int i = 0; i < 50 && !faster; i++)
        {
            float speed = World.player.speed;
            Engine.frame();
            faster = World.player.speed - speed > 0.1f;
        }
        Assert.True(faster);
        Assert.True(thin.GetComponent<Destroy>().instantSink);
        World.wait(0.5f);
        Assert.True(thin.transform.position.y < 0);
        Assert.True(World.until(() => berg.GetComponent<Destroy>().instantSink, 2));

        // An enemy placed at the runner's own z, slightly below the track, must kill it within 0.2
        // s and play the jaw's chomp.
        World.place(World.generation.enemies, 0, -0.4f, World.player.transform.position.z);
        World.wait(0.2f);
        Assert.False(World.player.alive);
        Assert.Equal("chomp", World.get<Animator>("Jaw").played);
    }

    [Fact]
    public void anObstacleSlowsByItsSpeedAboveSevenAndDrains()
    {
        World.run();
        World.wait(1);
        // Speed 15 and energy 50 make the hit measurable: one frame after contact speed is about
        // 12 and energy about 45.
        World.player.speed = 15;
        World.player.energyValue = 50;
        var obstacle = World.place(World.generation.obstacles[0], 0, 0.15f, World.player.transform.position.z + 0.6f);
        World.wait(0.02f);
        Assert.Equal(12, World.player.speed, 1);
        Assert.Equal(45, World.player.energyValue, 1);
        // The hit must leave a single Hit(Clone) child under the obstacle, removed again within
        // 1.1 s.
        Assert.Equal("Hit(Clone)", obstacle.transform.children.Single().gameObject.name);
        World.wait(1.1f);
        Assert.Empty(obstacle.transform.children);
    }

    [Fact]
    public void lightningSinksGroundAndSplashesTheWater()
    {
        World.run();
        World.wait(0.5f);
        // Picks the ground piece right of centre at about z 20, where the ocean piece and the
        // lightning are placed next.
        var ground = GameObject.FindGameObjectsWithTag("Ground").First(g => g.transform.position.x > 0.5f && Mathf.Round(g.transform.position.z) == 20);
        World.place(World.generation.oceans, 1, -0.15f, 20);
        World.place(World.generation.hazzards[0], 1, 0, 20);
        World.wait(0.1f);
        Assert.True(ground.GetComponent<Destroy>().instantSink);
        Assert.True(World.shown("Splash(Clone)"));
    }

    [Fact]
    public void aMovingObstacleCarriesTheGroundItTouches()
    {
        World.run();
        var floe = World.place(World.generation.obstacles[3], 0, 0, 30);
        // movingX set to 1 moves the floe sideways, and the ground it touches becomes its child,
        // so that ground's x must change.
        floe.GetComponent<Obstacle>().movingX = 1;
        World.wait(0.1f);
        var carried = floe.transform.children.Select(c => c.gameObject).First(g => g.tag == "Ground");
        float x = carried.transform.position.x;
        World.wait(0.5f);
        Assert.NotEqual(x, carried.transform.position.x);
    }

    [Fact]
    public void fOrTheButtonBoostsOnlyAfterTheCooldown()
    {
        // A length of 120 extends the flat track so there is ground for the several seconds this
        // test waits.
        World.run(length: 120);
        World.wait(1);
        var ability = World.player.GetComponent<Ability>();
        Assert.False(ability.ready);
        // One second after start the ability is still cooling down, so f must attach no booster.
        World.key("f");
        Assert.False(World.player.transform.Find("Booster(Clone)"));
        World.wait(1.1f);
        Assert.True(ability.ready);
        World.player.energyValue = 50;
        float speed = World.player.speed;
        // f while ready must add 2 to speed, attach a Booster, clear ready and dim the Ability
        // icon to alpha 0.5.
        World.key("f");
        Assert.Equal(speed + 2, World.player.speed, 1);
        Assert.True(World.player.transform.Find("Booster(Clone)"));
        Assert.False(ability.ready);
        Assert.Equal(0.5f, World.get<UnityEngine.UI.Image>("Ability").color.a);
        World.wait(3);
        Assert.False(World.player.transform.Find("Booster(Clone)"));
        // The booster is gone 3 s after the boost, ready is still false at 3.9 s and must turn
        // true within 1.5 s more.
        World.wait(0.9f);
        Assert.False(ability.ready);
        Assert.True(World.until(() => ability.ready, 1.5f));
        // The Ability button must start the boost just as the f key does.
        Program.click("Ability");
        Assert.True(World.player.transform.Find("Booster(Clone)"));
    }

    [Fact]
    public void anEntryTeleportsToTheExitWithItsIdOnly()
    {
        World.run();
        // The entry at z 4 has id 9 and no matching exit, so the runner passes it and stays at x
        // 0; only the id 7 entry at z 7 sends it to the id 7 exit at x 1, z 25.
        World.place(World.generation.teleport_from, 0, -0.065f, 4).GetComponent<Teleport>().teleportID = 9;
        World.place(World.generation.teleport_from, 0, -0.065f, 7).GetComponent<Teleport>().teleportID = 7;
        World.place(World.generation.teleport_to, 1, -0.065f, 25).GetComponent<Teleport>().teleportID = 7;
        Assert.True(World.until(() => World.player.transform.position.z > 6, 3));
        Assert.Equal(0, World.player.transform.position.x);
        Assert.True(World.until(() => World.player.transform.position.z > 20, 1));
        Assert.Equal(1, World.player.transform.position.x);
        Assert.Equal(1, World.player.xPosition);
    }
}
