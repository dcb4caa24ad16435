using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/* The stand-in's scene and Time are static */
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests : System.IDisposable
{
    readonly ScoreController score = new GameObject().AddComponent<ScoreController>();

    public GameTests()
    {
        score.scoreText = new Text();
        score.multiplierText = new Text();
        score.comboText = new Text();
    }

    /* Empties the scene, so no spawner runs on into the next test */
    public void Dispose()
    {
        foreach (Component component in Object.FindObjectsOfType<Component>())
        {
            Object.Destroy(component.gameObject);
        }
        // With every object flagged, this frame finds no behaviours to run and its closing
        // RemoveAll empties the scene; a zero step leaves Time.time unchanged.
        Engine.Frame(0);
    }

    static T Prefab<T>() where T : Component, new()
    {
        // The prefab is inactive, so FindObjectsOfType and Engine.Frame skip it and only its
        // clones get updated and counted.
        GameObject prefab = new GameObject { tag = "FallingBlock" };
        prefab.SetActive(false);
        return prefab.AddComponent<T>();
    }

    Spawner MakeSpawner()
    {
        Spawner spawner = new GameObject().AddComponent<Spawner>();
        spawner.star = Prefab<Star>();
        spawner.blueCube = Prefab<BlueCube>();
        spawner.purpleBomb = Prefab<PurpleBomb>();
        spawner.scoreController = score;
        spawner.from = new Vector3(-4, 8, 0);
        spawner.to = new Vector3(4, 8, 0);
        spawner.delayToBlue = 5;
        spawner.delayToBombs = 10;
        return spawner;
    }

    /* Runs frames of a tenth of a second, then takes away and returns the blocks spawned */
    static FallingBlock[] SpawnedIn(int frames)
    {
        for (int i = 0; i < frames; i++)
        {
            Engine.Frame(0.1f);
        }
        // Destroy only flags the blocks, and FindObjectsOfType already skips flagged objects, so
        // each later call counts only blocks spawned after this one.
        FallingBlock[] blocks = Object.FindObjectsOfType<FallingBlock>();
        foreach (FallingBlock block in blocks)
        {
            Object.Destroy(block.gameObject);
        }
        return blocks;
    }

    [Fact]
    public void SpawnerDropsStarsThenBlueCubesThenBombs()
    {
        MakeSpawner();
        // 45 frames of 0.1 s make 4.5 seconds, below delayToBlue of 5, so only stars are expected;
        // a spread over 6 shows they sweep most of the -4 to 4 span.
        FallingBlock[] stars = SpawnedIn(45);
        Assert.All(stars, b => Assert.IsType<Star>(b));
        Assert.All(stars, b => Assert.Same(score, b.scrController));
        Assert.All(stars, b => Assert.InRange(b.transform.position.x, -4, 4));
        Assert.True(stars.Max(b => b.transform.position.x) - stars.Min(b => b.transform.position.x) > 6);

        // These 50 frames reach 9.5 seconds after the first frame, past delayToBlue but short of
        // delayToBombs of 10; the 300 after them run to 39.5 seconds, past both.
        FallingBlock[] blues = SpawnedIn(50);
        Assert.Contains(blues, b => b is BlueCube);
        Assert.DoesNotContain(blues, b => b is PurpleBomb);

        FallingBlock[] bombs = SpawnedIn(300);
        Assert.Contains(bombs, b => b is BlueCube);
        Assert.Contains(bombs, b => b is PurpleBomb);
    }

    [Fact]
    public void DraggingPutsTheCatcherUnderTheCursorInXAndZ()
    {
        GameObject camera = new GameObject { tag = "MainCamera" };
        camera.AddComponent<Camera>();
        camera.transform.position = new Vector3(0, 4, -10);
        Catcher catcher = new GameObject().AddComponent<Catcher>();
        catcher.transform.position = new Vector3(1, 0, 0);

        // 100 pixels left of the screen's centre is 2 units at the paddle's depth of 10
        Input.mousePosition = new Vector3(300, 100, 0);
        catcher.gameObject.SendMessage("OnMouseDrag");

        Assert.Equal(-2, catcher.transform.position.x, 3);
        Assert.Equal(0, catcher.transform.position.y);
        Assert.Equal(0, catcher.transform.position.z, 3);
    }

    [Theory]
    [InlineData(true, "Score: 5")]
    [InlineData(false, null)]
    public void ABlockMeetingTheCatcherScoresAndOneMeetingTheFloorDoesNotBothDestroyIt(bool catcher, string expected)
    {
        // With a spawn gap of 100 seconds, the two frames are expected to leave exactly one star,
        // which Single requires.
        MakeSpawner().timeBetweenSpawns = 100;
        Engine.Frame(0.1f);
        Engine.Frame(0.1f);
        Star star = Object.FindObjectsOfType<Star>().Single();
        // A bare GameObject keeps the tag "Untagged", so this star is the block that the paddle or
        // floor is expected to ignore.
        Star untagged = new GameObject().AddComponent<Star>();
        Component paddleOrFloor = catcher ? new GameObject().AddComponent<Catcher>() : new GameObject().AddComponent<BlockDestroyer>();

        paddleOrFloor.gameObject.SendMessage("OnCollisionEnter", new Collision(untagged.gameObject));
        paddleOrFloor.gameObject.SendMessage("OnCollisionEnter", new Collision(star.gameObject));
        // The frame removes the flagged star from the scene before the asserts run.
        Engine.Frame(0.1f);

        // The constructor leaves scoreText.text null, so null in the floor case shows that
        // UpdateScore never ran.
        Assert.Equal(expected, score.scoreText.text);
        Assert.Equal(new[] { untagged }, Object.FindObjectsOfType<Star>());
    }

    [Fact]
    public void TheMultiplierRisesAfterScoringAtEveryFifthGoodCatch()
    {
        for (int i = 0; i < 10; i++)
        {
            score.UpdateScore(5);
        }
        // Catches one to five score at x1, six to ten at x2
        Assert.Equal("Score: 75", score.scoreText.text);
        // The multiplier rises at the fifth and tenth catches, so ten catches leave it at x3.
        Assert.Equal("Multiplier: x3", score.multiplierText.text);
        Assert.Equal("Combo: 10", score.comboText.text);
    }

    [Theory]
    [InlineData(-3, "Score: 29")]
    [InlineData(0, "Score: 35")]
    public void ABadOrZeroCatchScoresAtTheOldMultiplierThenResetsBoth(int points, string expected)
    {
        for (int i = 0; i < 6; i++)
        {
            score.UpdateScore(5);
        }
        // Six catches give 25 at x1 plus 10 at x2, which is 35. The last call scores at the old
        // x2, so -3 gives 35 - 6 = 29 and 0 leaves 35.
        score.UpdateScore(points);
        Assert.Equal(expected, score.scoreText.text);
        Assert.Equal("Multiplier: x1", score.multiplierText.text);
        Assert.Equal("Combo: 0", score.comboText.text);
    }

    [Fact]
    public void BlocksHoldTheirPointsOnceStartHasRun()
    {
        GameObject holder = new GameObject();
        FallingBlock[] blocks = { holder.AddComponent<Star>(), holder.AddComponent<RedCube>(), holder.AddComponent<BlueCube>(), holder.AddComponent<PurpleBomb>() };
        // Before Start runs, each block reports 0 points.
        Assert.All(blocks, b => Assert.Equal(0, b.GetPointValue()));
        // This frame runs Start on all four components of the active holder, which sets their
        // point values.
        Engine.Frame(0.1f);
        Assert.Equal(new[] { 5, 5, -3, -1000 }, blocks.Select(b => b.GetPointValue()));
    }
}
