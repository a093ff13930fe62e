/*
 * Checks how levels are entered, started, restarted, left and played. The tests load scenes
 * through the SceneTests helpers and press buttons with Program.Click. They then read static
 * flags, object activity, PlayerPrefs and the host calls that MainActivity records. Load clears
 * the recorded calls but leaves GameController's static flags as they are. The last test runs
 * Program.Main whole and reads its console output.
 */
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// Entering, starting, leaving and playing the example's levels.
public class FlowTests : SceneTests
{
    [Fact]
    public void EnteringALevelUnlocksItClearsTheFlagsAndAsksForAnInterstitial()
    {
        // Set true before the load, so the final assert shows that entering the level itself
        // clears them.
        GameController.finishGameWin = GameController.finishGameLose = GameController.startGame = true;
        Load("3");
        Run(1);
        GameController game = Find<GameController>("GameController");
        Finish finish = Find<Finish>("Finish");
        Assert.Equal(1, PlayerPrefs.GetInt("level3"));
        // Load cleared the recorded calls, so this is the only host call from the load and one
        // frame.
        Assert.Equal(new[] { "openInsert 0" }, MainActivity.calls);
        Assert.False(game.textEndWin.activeSelf || game.textEndLose.activeSelf || finish.Fontaun1.activeSelf || finish.Fontaun2.activeSelf);
        Assert.False(GameController.finishGameWin || GameController.finishGameLose || GameController.startGame);
    }

    [Fact]
    public void StartButtonHidesTheStartAndSpinsTheWheels()
    {
        Load("1");
        Run(1);
        GameController game = Find<GameController>("GameController");
        Program.Click("StartButton");
        Assert.False(game.textStart.activeSelf || game.button.activeSelf);
        Assert.True(GameController.startGame);
        Run(2);
        Assert.Equal(20f, GameObject.Find("RivalWheel1").transform.eulerAngles.x, 3);
    }

    [Fact]
    public void RestartClearsTheJumpsAndReloadsTheSameLevel()
    {
        Load("4");
        Run(1);
        GameObject player = GameObject.Find("Player");
        PlayerController.jump1 = PlayerController.jump2 = PlayerController.jump3 = true;
        Program.Click("RestartButton");
        Assert.False(PlayerController.jump1 || PlayerController.jump2 || PlayerController.jump3);
        // Level "4" sits at index 4 of the build list, and the restart is expected to load that
        // index again at once.
        Assert.Equal(4, SceneManager.GetActiveScene().buildIndex);
        // A reload removes the old player from GameObject.all, so Find gives a new object.
        Assert.NotSame(player, GameObject.Find("Player"));
    }

    [Theory]
    [InlineData("1", "2")]
    [InlineData("5", "5")]
    public void NextLoadsTheFollowingLevelAndTheLastReloadsItself(string level, string next)
    {
        Load(level);
        Run(1);
        Program.Click("NextButton");
        // Level 5 is the last in the build list, so its expected next scene is 5 itself.
        Assert.Equal(next, SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void BackLoadsTheLevelListWhichAsksForAnInterstitial()
    {
        Load("2");
        Run(1);
        // Cleared after the level's first frame, so only the calls made on the way back are
        // compared.
        MainActivity.calls.Clear();
        Program.Click("BackButton");
        Run(1);
        Assert.Equal("levelloader", SceneManager.GetActiveScene().name);
        Assert.Equal(new[] { "openInsert 0" }, MainActivity.calls);
    }

    [Fact]
    public void TheExamplePlaysLevelOneToAWin()
    {
        TextWriter console = System.Console.Out;
        StringWriter output = new StringWriter();
        // Main prints its outcome with Console.WriteLine, so the output is captured in a
        // StringWriter, and the standard writer is put back before the asserts.
        System.Console.SetOut(output);
        Program.Main();
        System.Console.SetOut(console);
        Assert.Contains("Level 1: won", output.ToString());
        Assert.Contains("After back: scene levelloader", output.ToString());
    }
}
