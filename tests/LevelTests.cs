/*
 * Holds SceneTests, the shared base of the test classes, and LevelTests, which plays level 1 frame
 * by frame. The scripts keep state in static fields that outlive scene loads, so the tests run one
 * at a time and each starts with Load. The tests move objects by setting positions directly and
 * let the next frame's overlap check fire the triggers. They then read flags, positions,
 * eulerAngles, animator triggers and gizmo lines.
 */
using com.unity3d.player;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The scripts share static flags, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Loads and runs the example's scenes, as the engine would.
public abstract class SceneTests
{
    /// <summary>
    /// Resets what survives between tests: a fresh activity, an empty call list and
    /// PlayerController's shake and jump flags; GameController's flags are left as they are.
    /// </summary>
    protected static void Load(string scene)
    {
        Program.Build();
        UnityPlayer.currentActivity = new MainActivity();
        MainActivity.calls.Clear();
        PlayerController.shake = PlayerController.jump1 = PlayerController.jump2 = PlayerController.jump3 = false;
        SceneManager.LoadScene(scene);
    }

    protected static void Run(int frames)
    {
        for (int i = 0; i < frames; i++)
        {
            PlayerLoop.RunFrame(Program.Frame);
        }
    }

    /// <summary>
    /// Throws when no active object has the name, since Find then gives null.
    /// </summary>
    protected static T Find<T>(string name) where T : Component
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    // Level 1 after its first frame, with the start button pressed.
    protected static void StartLevel()
    {
        Load("1");
        Run(1);
        Program.Click("StartButton");
    }
}

// Driving, the track triggers, the camera, the rival, the finish and the path of a running level.
public class LevelTests : SceneTests
{
    [Fact]
    public void DragMovesThePlayerAndTiltsTheWheelWhichEasesBackAfterRelease()
    {
        StartLevel();
        Transform player = GameObject.Find("Player").transform;
        Transform wheel = GameObject.Find("Wheel").transform;
        // The drag begins at x 500. Moving to 200 is expected to give z -0.15 and wheel y 260,
        // then moving to 800 gives z 0 and y 280, on either side of the wheel's 270 at rest.
        Program.Touch(TouchPhase.Began, 500);
        Run(1);
        Program.Touch(TouchPhase.Moved, 200);
        Run(1);
        Assert.Equal(-0.15f, player.position.z, 3);
        Assert.Equal(260f, wheel.eulerAngles.y, 3);
        Program.Touch(TouchPhase.Moved, 800);
        Run(1);
        Assert.Equal(0f, player.position.z, 3);
        Assert.Equal(280f, wheel.eulerAngles.y, 3);
        Program.Touch(TouchPhase.Ended, 800);
        Run(1);
        // Cleared, or the Ended touch would be seen again every frame.
        Input.touches = new Touch[0];
        Run(8);
        // Eight frames after the release frame the wheel has eased from 280 to 271, and five more
        // bring it to 270.
        Assert.Equal(271f, wheel.eulerAngles.y, 3);
        Run(5);
        Assert.Equal(270f, wheel.eulerAngles.y, 3);
        // With no touch, the player moves at 30 along negative x and sinks at 10, since nothing
        // holds it up.
        Assert.Equal(new Vector3(-30, -10, 0), player.GetComponent<Rigidbody>().velocity);
    }

    [Fact]
    public void NoForwardProgressForTimeWaitFramesLoses()
    {
        StartLevel();
        PlayerController player = Find<PlayerController>("Player");
        Run(10);
        Assert.Equal(1, player.time1);
        player.speedForward = 0;
        // With no forward speed, the level should be lost on exactly the timeWait-th frame, not
        // one earlier.
        Run((int)player.timeWait - 1);
        Assert.False(GameController.finishGameLose);
        Run(1);
        Assert.True(GameController.finishGameLose);
    }

    [Fact]
    public void TrackTriggersActOnThePlayer()
    {
        StartLevel();
        Transform player = GameObject.Find("Player").transform;
        Rigidbody body = player.GetComponent<Rigidbody>();
        GameObject jump = GameObject.Find("Jump");
        // The overlap is found in the next frame after the bodies move, and only pairs that were
        // not touching in the frame before get OnTriggerEnter.
        player.position = jump.transform.position;
        Run(1);
        Assert.True(PlayerController.jump1);
        Assert.Equal(new[] { "jump1" }, player.GetComponent<Animator>().triggers);
        // The used jump box is inactive, so the overlap check no longer sees it.
        Assert.False(jump.activeSelf);
        // The jump leaves the velocity to the animation.
        body.velocity = new Vector3(0, 5, 0);
        Run(1);
        Assert.Equal(new Vector3(0, 5, 0), body.velocity);

        GameObject building = GameObject.Find("Building");
        player.position = building.transform.position;
        Run(1);
        Assert.True(PlayerController.shake);
        Assert.False(PlayerController.jump1);
        Assert.False(building.activeSelf);

        player.position = GameObject.Find("GameOver").transform.position;
        Run(1);
        Assert.True(GameController.finishGameLose);
        float height = player.position.y;
        Run(1);
        // Once the level is lost, the player is expected to stop sinking.
        Assert.Equal(height, player.position.y);
    }

    [Fact]
    public void ShakeJoltsTheCameraThenRestoresItOnceNoJumpIsSet()
    {
        Load("1");
        Run(1);
        Transform camera = GameObject.Find("Camera").transform;
        Quaternion start = camera.rotation;
        PlayerController.shake = true;
        PlayerController.jump2 = true;
        // With jump2 set, the shake runs six frames with the camera tilted between 0.1 and 1
        // degree on x, and it ends on the seventh.
        Run(6);
        Assert.InRange(camera.eulerAngles.x, 0.1f, 1f);
        Assert.True(PlayerController.shake);
        Run(1);
        Assert.False(PlayerController.shake);
        // The camera stays turned while jump2 is set and is restored in the first frame after
        // jump2 is cleared.
        Assert.NotEqual(start, camera.rotation);
        PlayerController.jump2 = false;
        Run(1);
        Assert.Equal(start, camera.rotation);
        // The next shake runs its full length too.
        PlayerController.shake = true;
        Run(6);
        Assert.True(PlayerController.shake);
    }

    [Fact]
    public void RivalFollowsItsPathUntilItCrashesThenDiesAndItsWheelsStop()
    {
        StartLevel();
        FollowPath rival = Find<FollowPath>("Rival");
        Run(30);
        Assert.Equal(-5f, rival.transform.position.z);
        Assert.True(rival.transform.position.x < -5);
        // Allows up to 200 frames for the rival to reach the crash box at x -30.
        for (int i = 0; i < 200 && !rival.die; i++)
        {
            Run(1);
        }
        Assert.True(rival.crashRight && rival.die);
        Assert.InRange(rival.transform.eulerAngles.z, 282f, 284.1f);
        Assert.True(rival.wheel1.GetComponent<RotateWeel>().stop && rival.wheel2.GetComponent<RotateWeel>().stop);
        Quaternion wheel = rival.wheel1.transform.rotation;
        Run(1);
        // A stopped wheel keeps its rotation from frame to frame.
        Assert.Equal(wheel, rival.wheel1.transform.rotation);
    }

    [Fact]
    public void RivalStaysOnItsLastPointAndIdlesOnAnEmptyPath()
    {
        Load("1");
        MovementPass path = Find<MovementPass>("Path");
        // Only the first two points are kept, and the second is moved to x -3, three units ahead
        // of the start.
        path.PathElements = new[] { path.PathElements[0], path.PathElements[1] };
        path.PathElements[1].position = new Vector3(-3, 0, -5);
        StartRival();
        // After a second, the rival should rest within 0.2 of the last point rather than go on.
        Assert.Equal(-3f, Find<FollowPath>("Rival").transform.position.x, 0.2f);

        Load("1");
        Find<MovementPass>("Path").PathElements = new Transform[0];
        StartRival();
        // With no points, the rival is expected to stay exactly where the level placed it.
        Assert.Equal(new Vector3(0, 0, -5), GameObject.Find("Rival").transform.position);
    }

    static void StartRival()
    {
        Run(1);
        Program.Click("StartButton");
        // One frame for Start, then the click, then 60 frames, which is one second of game time.
        Run(60);
    }

    [Theory]
    [InlineData("Player", true)]
    [InlineData("Rival", false)]
    public void FinishDecidesWinOrLoseAndEndsTheLevelWithOneInterstitial(string racer, bool win)
    {
        StartLevel();
        GameController game = Find<GameController>("GameController");
        Finish finish = Find<Finish>("Finish");
        GameObject.Find(racer).transform.position = finish.transform.position;
        Run(3);
        Assert.Equal(win, GameController.finishGameWin);
        Assert.Equal(!win, GameController.finishGameLose);
        Assert.False(GameController.startGame);
        Assert.True(finish.Fontaun1.activeSelf && finish.Fontaun2.activeSelf);
        Assert.Equal(win, game.textEndWin.activeSelf);
        Assert.Equal(!win, game.textEndLose.activeSelf);
        // One interstitial is made on entering the level and one at its end; Load cleared the
        // earlier calls.
        Assert.Equal(new[] { "openInsert 0", "openInsert 0" }, MainActivity.calls);
        // Only a win is expected to freeze the player's height.
        Assert.Equal(win, (Find<Rigidbody>("Player").constraints & RigidbodyConstraints.FreezePositionY) != 0);
    }

    [Fact]
    public void PathDrawsALineBetweenEachTwoConsecutivePoints()
    {
        Load("1");
        MovementPass path = Find<MovementPass>("Path");
        Transform[] points = path.PathElements;
        // Gizmos.lines only grows, so it is cleared before each draw.
        Gizmos.lines.Clear();
        path.OnDrawGizmos();
        // Three points give two lines, each from a point to the next; one point gives none.
        Assert.Equal(new[] { (points[0].position, points[1].position), (points[1].position, points[2].position) }, Gizmos.lines);
        Gizmos.lines.Clear();
        path.PathElements = new[] { points[0] };
        path.OnDrawGizmos();
        Assert.Empty(Gizmos.lines);
    }
}
