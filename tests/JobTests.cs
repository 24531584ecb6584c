/*
 * Plays the game through Program: Open loads a scene by name, and Run advances it by a command
 * string of seconds, held keys such as a, d and space, or clicks such as start and again, then
 * returns the scene as text that tests search for positions, alpha, sprites and messages. Other
 * checks read component fields, reaching objects through Engine.Objects and the controller through
 * GameController.Instance, both static and shared by every test. Play, Spawn and Leave build on
 * each other: Spawn needs the controller Play sets up, and Leave needs a spawned food.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in keeps its state in statics.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The jobs of shared/JOBS.md played through the start's scenes and commands, then the rules they
/// rest on.
/// </summary>
public class JobTests
{
    /// <summary>
    /// Read afresh on each use, so after a reload it gives the new controller rather than the first
    /// one.
    /// </summary>
    static GameController Game => GameController.Instance;

    /// <summary>
    /// Tests rely on this giving null when no object has the name.
    /// </summary>
    static GameObject Find(string name) => Engine.Objects.Find(o => o.name == name);

    static Astronaut Play()
    {
        Program.Open("scene");
        Program.Run("start");
        return Find("Astronaut").GetComponent<Astronaut>();
    }

    // A food as the controller makes one, placed and run for a first frame.
    static Food Spawn(float x, float y)
    {
        GameObject o = UnityEngine.Object.Instantiate(Game.PF_Food);
        o.transform.position = new Vector3(x, y);
        Program.Run("0.1");
        return o.GetComponent<Food>();
    }

    // Food leaves the screen at the bottom with that doneness; returns what the scene then shows.
    static string Leave(Food food, float doneness)
    {
        food.Doneness = doneness;
        // A y of -6.5 lies past the bottom edge at -6 where the astronaut stops, so the next step
        // sees the food leave.
        food.transform.position = new Vector3(0, -6.5f);
        return Program.Run("0.1");
    }

    [Fact]
    public void SplashFadesBothImagesWithTheirSoundsThenLoadsTheGame()
    {
        Program.Open("splash");
        // The Run seconds add up: the first image is checked at 0.4, 1.0, 2.0 and 3.5 seconds, the
        // second at 5.0, the splash still shows at 8.4 and the game scene by 8.6.
        Assert.Contains("FirstImage 0.00 0.00 alpha 0.00\n", Program.Run("0.4"));
        Assert.Contains("FirstImage 0.00 0.00 alpha 0.50 playing", Program.Run("0.6"));
        Assert.Contains("FirstImage 0.00 0.00 alpha 1.00\n", Program.Run("1"));
        Assert.Contains("FirstImage 0.00 0.00 alpha 0.50\n", Program.Run("1.5"));
        Assert.Contains("SecondImage 0.00 0.00 alpha 0.50 playing", Program.Run("1.5"));
        Assert.StartsWith("splash", Program.Run("3.4"));
        Assert.StartsWith("scene", Program.Run("0.2"));
    }

    [Fact]
    public void NothingMovesOrSpawnsUntilStartIsClicked()
    {
        Program.Open("scene");
        // Twelve seconds of keys pass, beyond the ten-second food spawn, yet nothing changes
        // before start.
        Assert.Contains("Astronaut 0.00 0.00", Program.Run("12 d space"));
        Assert.Null(Find("Food(Clone)"));
        Assert.DoesNotContain("GameStartText", Program.Run("start"));
        Assert.DoesNotContain("Astronaut 0.00 0.00", Program.Run("0.1 d"));
    }

    [Fact]
    public void KeysPushAndTurnTheAstronautAndSpeedCarriesOver()
    {
        Astronaut astronaut = Play();
        Assert.Contains("Astronaut -1.40 0.35 Astronaut mirrored\n  flame -1.40 -0.25", Program.Run("0.1 a space"));
        // With no key held for 0.05 s the astronaut still goes from -1.40 to -2.60, since its
        // speed is kept.
        Assert.Contains("Astronaut -2.60 0.55 Astronaut mirrored\n  Score", Program.Run("0.05"));
        Program.Run("0.1 d");
        // Pressing d turns it back, leaving the x scale positive.
        Assert.Equal(0.2075613f, astronaut.transform.localScale.x);
    }

    [Fact]
    public void AstronautStopsAtEachEdge()
    {
        Astronaut astronaut = Play();
        Program.Run("1 d space");
        Assert.Equal((9f, 6f, 0f, 0f), (astronaut.transform.position.x, astronaut.transform.position.y, astronaut.speedX, astronaut.speedY));
        // Without space held it sinks to the bottom edge as well as going left, and the speeds are
        // zeroed there too.
        Program.Run("1 a");
        Assert.Equal((-9f, -6f, 0f, 0f), (astronaut.transform.position.x, astronaut.transform.position.y, astronaut.speedX, astronaut.speedY));
    }

    [Fact]
    public void FoodArrivesAtAnEdgeEveryTenSecondsAndDriftsInwardFaster()
    {
        Play();
        Program.Run("9.9");
        Assert.Null(Find("Food(Clone)"));
        Program.Run("0.2");
        Food food = Find("Food(Clone)").GetComponent<Food>();
        Vector3 p = food.transform.position;
        // An edge means |x| near 10 or |y| near 6.
        Assert.True(Math.Abs(Math.Abs(p.x) - 10) < 0.05f || Math.Abs(Math.Abs(p.y) - 6) < 0.05f);
        Assert.Matches("^Variant[AB]Sprite1$", food.FoodRenderer.sprite.name);
        Program.Run("1");
        Vector3 moved = food.transform.position - p;
        // 0.2 a second toward its target, two percent more for each second of play (10.6 here).
        Vector3 expected = food.dir * (0.2f * (1 + 0.02f * 10.6f));
        Assert.Equal(expected.x, moved.x, 0.002f);
        Assert.Equal(expected.y, moved.y, 0.002f);
        // Play time is now 20.1 s, past the second spawn, and the first food is still on screen.
        Program.Run("9");
        Assert.Equal(2, Engine.Objects.Count(o => o.name == "Food(Clone)"));
    }

    [Fact]
    public void FlameCooksFoodThroughItsFourStages()
    {
        Play();
        Food food = Spawn(10, 0);
        // Held against the top edge, the astronaut stays put with its flame on.
        Program.Run("1 space");
        // The times add up under the flame: 0.5, 1.5, 3.0 and 5.5 seconds reach stages 1 to 4.
        foreach ((string seconds, string stage) in new[] { ("0.5", "1"), ("1", "2"), ("1.5", "3"), ("2.5", "4") })
        {
            // The food drifts, so it is put back on the flame before each step.
            food.transform.position = Find("flame").transform.position;
            Program.Run(seconds + " space");
            Assert.EndsWith(stage, food.FoodRenderer.sprite.name);
        }
        float doneness = food.Doneness;
        food.transform.position = Find("flame").transform.position;
        // Space is not held, so the flame is off and doneness must not change.
        Program.Run("0.1");
        Assert.Equal(doneness, food.Doneness);
    }

    [Fact]
    public void PerfectFoodLeavingScoresAPoint()
    {
        Play();
        Food food = Spawn(0, 0);
        // A doneness of 0.7 counts as perfect: green message, food removed, score 1 and lives
        // still 3.
        Assert.Contains("\"PERFECT!\" RGBA(0, 1, 0, 1)", Leave(food, 0.7f));
        Assert.DoesNotContain(food.gameObject, Engine.Objects);
        Assert.Equal((1, 3), (Game.score, Game.errors));
    }

    [Fact]
    public void OtherDonenessBandsCostALifeInRed()
    {
        Play();
        // Doneness 0.1, 0.3 and 1.2 fall in three losing bands, and the three misses take errors
        // from 3 to 0.
        Assert.Contains("\"NOT COOKED\" RGBA(1, 0, 0, 1)", Leave(Spawn(0, 0), 0.1f));
        Assert.Contains("\"UNDERCOOKED\" RGBA(1, 0, 0, 1)", Leave(Spawn(0, 0), 0.3f));
        Assert.Contains("\"BURNT\" RGBA(1, 0, 0, 1)", Leave(Spawn(0, 0), 1.2f));
        Assert.Equal((0, 0), (Game.score, Game.errors));
    }

    [Fact]
    public void FoodLeavesSidewaysOnlyAfterItWasOnScreen()
    {
        Play();
        // Starting at x 11, off screen, the food is not removed until it has been at the centre.
        Food food = Spawn(11, 0);
        Assert.Contains(food.gameObject, Engine.Objects);
        food.transform.position = new Vector3(0, 0);
        Program.Run("0.1");
        food.transform.position = new Vector3(11, 0);
        Program.Run("0.1");
        Assert.DoesNotContain(food.gameObject, Engine.Objects);
        food = Spawn(-11, 0);
        // A food that never came on screen still leaves through the bottom.
        Leave(food, 0);
        Assert.DoesNotContain(food.gameObject, Engine.Objects);
    }

    [Fact]
    public void MessageShowsForTwoSeconds()
    {
        Play();
        Game.TriggerMessage("BURNT", Color.red);
        Assert.Contains("Message 0.00 3.00 \"BURNT\" RGBA(1, 0, 0, 1)", Program.Run("1.9"));
        // After 2.1 seconds the text is empty rather than the object gone.
        Assert.Contains("Message 0.00 3.00 \"\"", Program.Run("0.2"));
    }

    [Fact]
    public void ScoreAndLivesFollowPlay()
    {
        Play();
        Assert.Contains("\"Score: 0\\nLives: 3\"", Program.Run("0.1"));
        Game.score = 4;
        // The text follows both fields: the set score of 4 and one miss taking lives from 3 to 2.
        Assert.Contains("\"Score: 4\\nLives: 2\"", Leave(Spawn(0, 0), 0));
    }

    [Fact]
    public void LastLifeLostEndsTheGameOnceAndStopsFood()
    {
        Play();
        Game.errors = 1;
        Leave(Spawn(0, 0), 0);
        Assert.Contains("GAME OVER", Program.Run("0.1"));
        // GameOver runs once: a game-over text hidden afterwards stays hidden.
        Game.GameOverText.SetActive(false);
        // Thirty seconds cover three spawn intervals, yet no food appears after game over.
        Program.Run("30");
        Assert.False(Game.GameOverText.activeSelf);
        Assert.Null(Find("Food(Clone)"));
    }

    [Fact]
    public void PlayAgainReloadsTheSceneAfterGameOver()
    {
        Play();
        GameController first = Game;
        // Before game over, again keeps the same controller.
        Program.Run("again");
        Assert.Same(first, Game);
        first.score = 2;
        first.errors = 0;
        // With no lives left this step ends the game, so the next again reloads.
        Program.Run("0.1");
        string shown = Program.Run("again");
        Assert.NotSame(first, Game);
        Assert.Equal((0, 3, false), (Game.score, Game.errors, Game.GameStarted));
        Assert.Contains("GameStartText", shown);
        Assert.DoesNotContain("GameOverText", shown);
    }

    [Fact]
    public void FlameTableAndSignAnimate()
    {
        Play();
        // Sixty steps of 0.0167 s make about one second with space held, joined so that a frame
        // seen once counts.
        string shown = string.Concat(Enumerable.Range(0, 60).Select(i => Program.Run("0.0167 space")));
        foreach (string sprite in new[] { "FlameFrame1", "FlameFrame2", "FlameFrame3", "SpriteA", "SpriteB", "Table 6.00 0.84", "Sign -6.00 3.00 FlickerB" })
        {
            Assert.Contains(sprite, shown);
        }
        // About 10 s of play in all gives FlickerA, and one more second gives FlickerB again.
        Assert.Contains("Sign -6.00 3.00 FlickerA", Program.Run("9.05"));
        Assert.Contains("Sign -6.00 3.00 FlickerB", Program.Run("1"));
    }
}
