/*
 * Checks how the Game scene sets itself up and how a run plays. The stage tables and labels are
 * read from saved prefs, then come the start sequence, track generated ahead of the runner and the
 * sinking of old track. Keys change lanes and jump, distance and score are shown, and scenery
 * follows the runner. Generation tests use World.load and rewrite the first stage's rates before
 * the first wait, so the generator builds with those settings. The rest start on World.run's bare
 * flat track. Counts are taken by tag over every live object.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RunTests
{
    [Fact]
    public void aRunOpensPausedWithItsStagesAndBests()
    {
        World.load("Game", () =>
        {
            PlayerPrefs.SetInt("BestScore", 7);
            PlayerPrefs.SetInt("BestScoreDistant", 90);
            PlayerPrefs.SetInt("Level", 2);
        });
        // Half a second passes, yet time scale is still 0 and the runner is at z 0, because only
        // the Start click begins the run.
        World.wait(0.5f);
        // Each entry sums distant after the first; each level ends where its last stage does.
        Assert.Equal(new[] { 0, 60, 120, 180, 240, 100240, 200240 }, World.gm.stageInterval);
        Assert.Equal(new[] { 0, 60, 120, 180, 240, 100240, 200240 }, World.gm.stageLevel);
        Assert.Equal("Ice Shelf", World.text("Stage"));
        Assert.Equal("1", World.text("Stage Level"));
        // The next stage is shown with its start distance, 60 m, the second stageInterval entry.
        Assert.Equal("Berg Field (60m)", World.text("Next Stage"));
        Assert.Equal("7", World.text("Best Score"));
        Assert.Equal("90", World.text("Best Distance"));
        Assert.Equal("LVL 2", World.text("Player Level"));
        Assert.True(World.shown("Ability"));
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(0, World.player.transform.position.z);
    }

    [Fact]
    public void startRunsTimeAndTheRunnerSpeedsUpToItsDefault()
    {
        World.run();
        Assert.False(World.shown("Guide"));
        World.wait(0.02f);
        // One frame after Start, time scale is 1 and the camera animator's isStart is set.
        Assert.Equal(1, Time.timeScale);
        Assert.True(World.get<Animator>("Main Camera").GetBool("isStart"));
        World.wait(1);
        Assert.True(World.player.isMove);
        // One second in, speed is between 3.5 and 4.5, and by six seconds it must equal the
        // default.
        Assert.InRange(World.player.speed, 3.5f, 4.5f);
        World.wait(5);
        Assert.Equal(World.player.getDefaultSpeed(), World.player.speed);
        Assert.True(World.player.alive);
    }

    [Fact]
    public void theTrackIsGeneratedAheadWithWhatTheStageHolds()
    {
        World.load("Game");
        var stage = World.gm.levels[0];
        // Every roll succeeds: after the opening rows every lane is a gap.
        stage.lanesGenRate = stage.overallItemsGenRate = stage.teleportGenRate = stage.enemyGenRate = stage.hazardsGenRate = 1;
        // Only the third item entry has a nonzero rate, and the test expects it to be the coin.
        stage.itemsGenRate = new[] { 0, 0, 1, 0, 0, 0 };
        stage.Enemies = stage.Hazards = true;
        World.generation.skyObjectGenRate = 1;
        World.wait(0.6f);
        // Rows run from z -2 up to the generator's z, so the row count is that z plus 3: 23 rows
        // puts the generator at z 20.
        int rows = (int)World.generation.transform.position.z + 3;
        Assert.Equal(23, rows);
        // 33 ground pieces over 23 rows are 11 full rows of 3 lanes, and the other 12 rows are
        // gaps. Enemies fill those 12 gap rows, rows - 11, and a hazard sits on every row.
        Assert.Equal(33, World.count("Ground"));
        Assert.Equal(33, World.count("Coin"));
        var teleports = GameObject.FindGameObjectsWithTag("Teleport").Select(t => t.GetComponent<Teleport>()).ToList();
        Assert.Equal(33, teleports.Count(t => !t.end));
        // Each entry teleport must have exactly one exit with the same id.
        Assert.All(teleports.Where(t => !t.end), t => Assert.Single(teleports, e => e.end && e.getID() == t.getID()));
        Assert.Equal(rows - 11, World.count("Enemy"));
        Assert.Equal(rows, World.count("Hazard"));
        Assert.Equal(1, World.count("Ocean"));
        Assert.True(World.get<Transform>("Bird(Clone)").position.z > 20);
    }

    [Fact]
    public void aStageWithObstaclesPutsThemWhereItemsAndTeleportsWouldBe()
    {
        World.load("Game");
        var stage = World.gm.levels[0];
        stage.Obstacles = true;
        stage.obstaclesGenRate = 1;
        World.wait(0.3f);
        // With obstacles always rolled, each ground piece gets one obstacle, and no teleports or
        // items appear.
        Assert.Equal(World.count("Ground"), World.count("Obstacle"));
        Assert.Equal(0, World.count("Teleport"));
        Assert.Equal(0, World.count("Fish") + World.count("Tuna") + World.count("Coin") + World.count("Gold"));
    }

    [Fact]
    public void everyRowHoldsItsLanesAtAHighRateAndThinIceIsLaneOneOrTwo()
    {
        World.load("Game");
        var stage = World.gm.levels[0];
        stage.thinIce = true;
        stage.thinIceRate = 1;
        stage.lanesGenRate = 100000;
        World.wait(0.6f);
        var lanes = GameObject.FindGameObjectsWithTag("Ground");
        // Every ground piece must be either thin ice or carry an Iceberg, never both and never
        // neither.
        Assert.All(lanes, l => Assert.True(l.GetComponent<Platform>().thinIce ^ (l.GetComponent<Iceberg>() != null)));
        // Past the opening rows too, a lane is left out only once in 100000 rolls.
        for (float z = -2; z <= World.generation.transform.position.z; z++)
            Assert.Equal(3, lanes.Count(l => Mathf.Round(l.transform.position.z) == z));
    }

    [Fact]
    public void oldTrackSinksAndIsRemoved()
    {
        World.run();
        var lane = World.place(World.generation.lanes[0], 1, 0, 40);
        var kept = World.place(World.generation.lanes[0], -1, 0, 40);
        lane.GetComponent<Destroy>().TimeDestroyDuration = kept.GetComponent<Destroy>().TimeDestroyDuration = 1;
        // Both lanes get a 1 s timer, but kept has TimeDestroy off, so only lane sinks below y 0
        // and is then removed.
        kept.GetComponent<Destroy>().TimeDestroy = false;
        World.wait(1.5f);
        Assert.True(lane.transform.position.y < 0);
        Assert.Equal(0, kept.transform.position.y);
        Assert.True(World.until(() => lane == null, 4));
    }

    [Fact]
    public void aAndDChangeLaneAndSpaceJumpsOnlyWhenGrounded()
    {
        // A length of 150 keeps flat track under the runner for the roughly 14 s this test runs,
        // jump loop included.
        World.run(length: 150);
        World.wait(1);
        World.key("d");
        World.wait(0.5f);
        Assert.Equal(1, World.player.transform.position.x);
        // Two presses move the runner from x 1 through 0 to -1.
        World.key("a");
        World.key("a");
        World.wait(0.5f);
        Assert.Equal(-1, World.player.transform.position.x);
        Assert.True(World.player.grounded);
        World.key("space");
        World.wait(0.2f);
        Assert.True(World.player.transform.position.y > 0.9f);
        Assert.False(World.player.grounded);
        float rising = World.player.GetComponent<Rigidbody>().velocity.y;
        // A second Space in the air must not jump again, so vertical speed keeps falling.
        World.key("space");
        Assert.True(World.player.GetComponent<Rigidbody>().velocity.y < rising);
        World.wait(1);
        // After landing the runner rests at y 0.35.
        Assert.Equal(0.35f, World.player.transform.position.y, 2);
        Assert.True(World.player.grounded);
        // On flat track Space jumps at any frame, from one ground piece to the next.
        for (int i = 0; i < 10; i++)
        {
            // Each round adds 0.02 s, one more frame, so the ten presses fall at different frames
            // along the track.
            World.wait(1 + i * 0.02f);
            World.key("space");
            Assert.True(World.player.GetComponent<Rigidbody>().velocity.y > 1, "frame " + i);
        }
    }

    [Fact]
    public void distanceAndScoreShowAndTheBestMarkIsPlacedOnce()
    {
        // A best distance of 20 is passed within 5 s, and exactly one Best Mark must then be live.
        World.run(() => PlayerPrefs.SetInt("BestScoreDistant", 20));
        World.item("Fish", 5);
        World.wait(5);
        var score = World.player.GetComponent<Score>();
        Assert.True(score.distant > 6);
        Assert.Equal(score.distant + "m", World.text("Distance"));
        // The single fish at z 5 makes the score label 1.
        Assert.Equal("1", World.text("Score"));
        Assert.Equal("ScorePop", World.get<Animator>("Score").played);
        Assert.Single(Engine.live(), o => o.name == "Best Mark(Clone)");
    }

    [Fact]
    public void sceneryMovesAndFollowsTheRunner()
    {
        World.run();
        var cloud = World.get<Transform>("Cloud").position.z;
        var sea = World.get<MeshFilter>("Sea").mesh.vertices.Select(v => v.y).ToArray();
        World.wait(2);
        Assert.True(World.get<ParticleSystem>("Particles").playing);
        Assert.True(World.get<Transform>("Cloud").position.z < cloud);
        Assert.NotEqual(sea, World.get<MeshFilter>("Sea").mesh.vertices.Select(v => v.y).ToArray());
        float z = World.player.transform.position.z;
        // The camera trails the runner by 6 and the generation point leads it by 20, to three
        // decimals.
        Assert.Equal(z - 6, World.get<Transform>("Main Camera").position.z, 3);
        Assert.Equal(z + 20, World.get<Transform>("_GenerationPoint").position.z, 3);
        World.key("space");
        World.wait(0.1f);
        // After a jump the particles must have stopped.
        Assert.False(World.get<ParticleSystem>("Particles").playing);

        // Lightning placed at the runner's z, with 2 as its x argument, must shrink in x within
        // 0.2 s.
        var lightning = World.place(World.generation.hazzards[0], 2, 0, z);
        World.wait(0.2f);
        Assert.True(lightning.transform.localScale.x < 1);
    }
}
