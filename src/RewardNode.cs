/*
 * Persists across scene loads and passes RewardSuccess on to the listeners of
 * Constant.instance.videoRewarded.
 */
using UnityEngine;
using UnityEngine.Events;

public class RewardNode : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        DontDestroyOnLoad(this);
    }

    public void RewardSuccess()
    {
        Constant.instance.videoRewarded.Invoke();
    }

    public void buySuccess()
    {

    }

    /// <summary>
    /// Shows the intended order: clear old listeners, add one, then open the video, so only the
    /// newest handler runs when RewardSuccess arrives.
    /// </summary>
    private void test()
    {
        Constant.instance.videoRewarded.RemoveAllListeners();
        Constant.instance.videoRewarded.AddListener(delegate ()
        {

        });
        Constant.instance.openVideo();
    }

}
