using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class MyClickButton : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    /// <summary>
    /// The scene name must be in the build settings, or the load fails.
    /// </summary>
    public void onBackClick()
    {
        SceneManager.LoadScene("levelloader");
    }
}
