// The engine's part: builds the scenes in code as the editor lays them out, feeds the touches
// and runs the frames, on the stand-ins in stubs/. Plays level 1 to its end.
using System;
using com.unity3d.player;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// A fixed frame step of 1/60 s, about 0.0167, passed to every RunFrame as Time.deltaTime, so
    /// 60 frames make one second of game time.
    /// </summary>
    public const float Frame = 1f / 60f;

    public static void Main()
    {
        // Set before any scene loads, because AddComponent sends Awake inside LoadScene and a
        // script may reach the host as soon as it wakes.
        UnityPlayer.currentActivity = new MainActivity();
        Build();
        SceneManager.LoadScene("levelloader");
        // This frame gives the level list's scripts their Start; of its objects, only those kept
        // by DontDestroyOnLoad survive the load of level 1 that follows.
        PlayerLoop.RunFrame(Frame);
        SceneManager.LoadScene("1");
        PlayerLoop.RunFrame(Frame);
        Click("StartButton");
        GameController game = GameObject.Find("GameController").GetComponent<GameController>();
        int frame = 0;
        // Frame 0 sends a touch that begins at x 500, frames 1 to 19 send Moved at 650, and every
        // later frame sends Ended at 650; the bound of 1000 frames, about 16.7 s, ends the run if
        // neither end text appears.
        while (!game.textEndWin.activeSelf && !game.textEndLose.activeSelf && frame < 1000)
        {
            // A drag to the right over the first 20 frames.
            Touch(frame == 0 ? TouchPhase.Began : frame < 20 ? TouchPhase.Moved : TouchPhase.Ended, frame == 0 ? 500 : 650);
            PlayerLoop.RunFrame(Frame);
            // Cleared after each frame so that the last touch is not still seen by the clicks and
            // the frame after the loop.
            Input.touches = new Touch[0];
            frame++;
        }
        // The win text is checked first, so if both texts were active the run reads as won.
        Console.WriteLine("Level 1: " + (game.textEndWin.activeSelf ? "won" : game.textEndLose.activeSelf ? "lost" : "no end") + " after " + frame + " frames");
        Console.WriteLine("Host calls: " + string.Join(", ", MainActivity.calls));
        Console.WriteLine("PlayerPrefs level1 = " + PlayerPrefs.GetInt("level1"));
        Click("NextButton");
        Console.WriteLine("After next: scene " + SceneManager.GetActiveScene().name);
        Click("BackButton");
        PlayerLoop.RunFrame(Frame);
        Console.WriteLine("After back: scene " + SceneManager.GetActiveScene().name);
    }

    /// <summary>
    /// Replaces this frame's touches with a single touch at height 300, which stays until
    /// Input.touches is set again.
    /// </summary>
    public static void Touch(TouchPhase phase, float x)
    {
        Input.touches = new[] { new Touch { phase = phase, position = new Vector2(x, 300) } };
    }

    /// <summary>
    /// Throws a NullReferenceException when no active object has that name or it has no Button,
    /// since Find and GetComponent then give null.
    /// </summary>
    public static void Click(string button)
    {
        GameObject.Find(button).GetComponent<Button>().onClick.Invoke();
    }

    // The build settings: the level list, then levels "1" to "5", which share one layout.
    public static void Build()
    {
        // The tests call Build before every load, so the list is filled only once; this keeps the
        // indices fixed, with levelloader at 0 and level n at index n, so level "4" has buildIndex
        // 4.
        if (SceneManager.buildList.Count > 0)
        {
            return;
        }
        SceneManager.buildList.Add(("levelloader", LevelLoader));
        for (int level = 1; level <= 5; level++)
        {
            SceneManager.buildList.Add((level.ToString(), Level));
        }
    }

    static void LevelLoader()
    {
        new GameObject("Constant").AddComponent<Constant>();
        new GameObject("RewardNode").AddComponent<RewardNode>();
        new GameObject("Insert").AddComponent<Myinsert>();
    }

    // The player drives along negative x from the origin; the rival runs beside it at z = -5.
    static void Level()
    {
        new GameObject("Constant").AddComponent<Constant>();
        GameController game = new GameObject("GameController").AddComponent<GameController>();
        game.textStart = new GameObject("TextStart");
        game.textEndWin = new GameObject("TextEndWin");
        game.textEndLose = new GameObject("TextEndLose");
        // game.start becomes a UnityAction bound to this level's controller, and the button object
        // is stored on it; the other buttons are reached only by name.
        game.button = Button("StartButton", game.start);
        Button("RestartButton", game.restartLevel);
        Button("NextButton", game.nextLevel);
        // The back listener belongs to a MyClickButton on its own Back object, not to the
        // controller.
        Button("BackButton", new GameObject("Back").AddComponent<MyClickButton>().onBackClick);

        // A box 2 on each side overlaps another box when every centre distance is under half the
        // summed sizes; against a box 1 wide in x, that distance is 1.5.
        GameObject player = Box("Player", "Player", new Vector3(0, 0, 0), new Vector3(2, 2, 2));
        player.AddComponent<Rigidbody>();
        player.AddComponent<Animator>();
        PlayerController controller = player.AddComponent<PlayerController>();
        controller.wheel = new GameObject("Wheel");
        // Euler(-90, 0, -90) reads back through eulerAngles as (270, 270, 0): x of 270 takes the
        // folded case, so the z turn shows in y. The drag test expects the wheel to settle at y
        // 270.
        controller.wheel.transform.rotation = Quaternion.Euler(-90, 0, -90);
        new GameObject("Camera").AddComponent<CameraShake>();

        // The rival is 5 from the player in z and their boxes reach only 2 in z, so the two do not
        // trigger each other at the start.
        GameObject rival = Box("Rival", "Enemy", new Vector3(0, 0, -5), new Vector3(2, 2, 2));
        rival.AddComponent<Rigidbody>();
        FollowPath follow = rival.AddComponent<FollowPath>();
        follow.wheel1 = new GameObject("RivalWheel1");
        follow.wheel1.AddComponent<RotateWeel>();
        follow.wheel2 = new GameObject("RivalWheel2");
        follow.wheel2.AddComponent<RotateWeel>();
        follow.MyPath = new GameObject("Path").AddComponent<MovementPass>();
        // The path runs along z -5 from x 0 through -50 to -120, past the finish line at x -100.
        follow.MyPath.PathElements = new[] { Point(0, -5), Point(-50, -5), Point(-120, -5) };

        // The player sinks at speedDown with no ground, so the boxes are tall.
        Box("Jump", "jump1", new Vector3(-15, 0, 0), new Vector3(1, 200, 6));
        Box("Building", "Building", new Vector3(-30, 0, 0), new Vector3(1, 200, 6));
        // 100 long in x around -50, this box covers x from -100 to 0 at z 10; with its depth of 2
        // and the player's 2, it touches the player when the player's z is between 8 and 12.
        Box("GameOver", "GameOver", new Vector3(-50, 0, 10), new Vector3(100, 200, 2));
        Box("Crash", "rightCollision", new Vector3(-30, 0, -5), new Vector3(1, 200, 2));
        // 40 deep in z around 0, the finish spans z from -20 to 20 and so lies across both racers'
        // lines.
        Finish finish = Box("Finish", "Finish", new Vector3(-100, 0, 0), new Vector3(1, 200, 40)).AddComponent<Finish>();
        finish.Fontaun1 = new GameObject("Fountain1");
        finish.Fontaun2 = new GameObject("Fountain2");
    }

    static GameObject Button(string name, UnityAction click)
    {
        GameObject button = new GameObject(name);
        button.AddComponent<Button>().onClick.AddListener(click);
        return button;
    }

    static GameObject Box(string name, string tag, Vector3 position, Vector3 size)
    {
        GameObject box = new GameObject(name);
        box.tag = tag;
        box.transform.position = position;
        // size is the full extent, centred on the position; Overlap halves it.
        box.AddComponent<BoxCollider>().size = size;
        return box;
    }

    static Transform Point(float x, float z)
    {
        Transform point = new GameObject("Point").transform;
        point.position = new Vector3(x, 0, z);
        return point;
    }
}
