/*
 * Runs a level's flow through static flags shared with other scripts. start() hides the prompt and
 * button and sets startGame, and Finish sets finishGameWin or finishGameLose. Update then shows
 * the matching result text and asks for one interstitial ad per scene load. Start marks the level
 * as reached in PlayerPrefs, while restartLevel and nextLevel reload or advance scenes.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameController : MonoBehaviour
{

    public GameObject textStart;
    public GameObject textEndWin;
    public GameObject textEndLose;
    public static bool startGame;
    public static bool finishGameWin;
    public static bool finishGameLose;

    public GameObject button;

    private Scene currentScene;

    // Start is called before the first frame update
    void Start()
    {
        currentScene = SceneManager.GetActiveScene();
        // The key is "level" plus the scene name, such as level3 for scene "3", and the stored
        // value is always 1.
        PlayerPrefs.SetInt("level" + currentScene.name, 1);
        textEndWin.SetActive(false);
        textEndLose.SetActive(false);
        // This relies on Constant's Awake having already set Constant.instance before this Start
        // runs.
        Constant.instance.openInsert(0);
    }

    // Update is called once per frame
    void Update()
    {
        if (finishGameWin)
        {
            textEndWin.SetActive(true);
            startGame = false;
            // isfirst is an instance field that resets on each scene load. So the ad opens once
            // per result even though Update sees the flag set on every frame.
            if(isfirst)
            {
                isfirst = false;                
                Constant.instance.openInsert(0);
            }
        }
        if (finishGameLose)
        {
            textEndLose.SetActive(true);
            startGame = false;
            if (isfirst)
            {
                isfirst = false;                
                Constant.instance.openInsert(0);
            }
        }
    }


    public void start()
    {
        textStart.SetActive(false);
        button.SetActive(false);
        startGame = true;
        
    }

    public void restartLevel()
    {
        // Static jump flags outlive scene reloads, so they are cleared here, and CameraShake
        // restores its rotation only when all three are false.
        PlayerController.jump1 = false;
        PlayerController.jump2 = false;
        PlayerController.jump3 = false;


        
        textEndWin.SetActive(false);
        textEndLose.SetActive(false);
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }

    public void nextLevel()
    {

        
        textEndWin.SetActive(false);
        textEndLose.SetActive(false);
       
        string tempScene = currentScene.name;

        // Scenes are named by number: 1 to 4 advance to the next, 5 reloads itself, and any other
        // name loads nothing.
        if (tempScene == "1")
        {
            SceneManager.LoadScene("2");
        }
        if (tempScene == "2")
        {
            SceneManager.LoadScene("3");
        }
        if (tempScene == "3")
        {
            SceneManager.LoadScene("4");
        }
        if (tempScene == "4")
        {
            SceneManager.LoadScene("5");
        }

        if (tempScene == "5")
        {
            SceneManager.LoadScene("5");
        }
    }

    bool isfirst = true;
}
