/*
 * Bridges the game to the Android host activity through JNI. Every public method looks up
 * UnityPlayer.currentActivity and forwards a call for ads, banners, payment, exit or state
 * changes. The singleton instance is set in Awake, so other scripts can use Constant.instance from
 * their Start onward. The getters store the Java result in a public field and return that field,
 * so a null activity yields the previous or inspector value. RewardNode.RewardSuccess raises
 * videoRewarded.
 */
using UnityEngine.Events;
using UnityEngine;

public class Constant : MonoBehaviour
{
    public static Constant instance;

    public int nStatus;

    //广告播放结束事件
    public UnityEvent videoRewarded;

    void Awake()
    {
        // The last Awake wins: a later Constant replaces the reference, and nothing here keeps
        // this object across scene loads.
        instance = this;
        Debug.Log("Constant Start");
        // Created when null so that listeners can be added and Invoke called without null checks.
        if (videoRewarded == null)
        {
            videoRewarded = new UnityEvent();
        }

    }

    // Start is called before the first frame update
    void Start()
    {

    }

    public bool bReward = true;
    public bool bJiFei = true;

    /// <summary>
    /// The using declarations dispose both JNI handles when the method returns, on every path.
    /// </summary>
    public int getStatus()
    {
        using AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        using AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        if (jo != null)
        {
            // CallStatic invokes a static Java method on the activity's class, as do getReward,
            // getJiFei and exit. The ad, banner and payment methods use instance Call, so the Java
            // side must declare each kind to match.
            nStatus = jo.CallStatic<int>("getStatus");            
        }
        // If the activity is null, nStatus keeps its previous value, which on the first call is
        // the inspector value.
        return nStatus;
    }

    public bool getReward()
    {
        using AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        using AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        if (jo != null)
        {
            bReward = jo.CallStatic<bool>("getReward");
        }
        return bReward;
    }

    public bool getJiFei()
    {
        using AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        using AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        if (jo != null)
        {
            bJiFei = jo.CallStatic<bool>("getJiFei");
        }
        return bJiFei;
    }

    public bool ShowVideo = true;

    // Update is called once per frame
    void Update()
    {
        
    }

    // 退出游戏
    public void exit()
    {
        using AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        using AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        if (jo != null)
        { 
            // Unlike the ad methods below, exit is reached as a static Java method.
            jo.CallStatic("exit");
        }
    }

    //播放视频
    public void openVideo()
    {
        using AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        using AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        if (jo != null)
        {
            jo.Call("openVideo");           
        }
    }

    // 插屏
    public void openInsert(int num = 0)
    {
        using AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        using AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        if (jo != null)
        {            
            // num is passed through unchanged, and every caller shown here passes 0.
            jo.Call("openInsert", num);
        }
    }

    // 显示条幅
    public void openBanner()
    {
        using AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        using AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        if (jo != null)
        {
            // Each banner call is preceded by setScene: 1 before opening here, and 0 before
            // destroying in destroyBanner.
            jo.Call("setScene", 1);
            jo.Call("openBanner");
        }
    }

    //销毁显示条
    public void destroyBanner()
    {
        using AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        using AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        if (jo != null)
        {
            jo.Call("setScene", 0);
            jo.Call("destroyBanner");
        }
    }

    // 补单
    public void budan()
    {
        using AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        using AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        if (jo != null)
        {
            jo.Call("init2");
        }
    }

    // 支付
    public void pay(int num)
    {
        using AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        using AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        if (jo != null)
        {
            jo.Call("pay", num);
        }
    }

    public void gameOver()
    {
        using AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        using AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        if (jo != null)
        {
            jo.Call("gameOver");
        }
    }

    public void changeState(int num)
    {
        Debug.Log(num);
        using AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        using AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        if (jo != null)
        {
            jo.Call("changeState",num);
        }
    }


}
