using com.unity3d.player;
using UnityEngine;
using Xunit;

// Constant's bridge to the stand-in activity, and the rewarded video.
public class HostTests : SceneTests
{
    [Fact]
    public void EachCallReachesTheActivityWithItsArgument()
    {
        Load("1");
        Constant constant = Constant.instance;
        constant.openVideo();
        constant.openInsert(2);
        constant.openBanner();
        constant.destroyBanner();
        constant.budan();
        constant.pay(3);
        constant.gameOver();
        constant.changeState(4);
        constant.exit();
        // In the expected order, openBanner is preceded by setScene 1 and destroyBanner by
        // setScene 0, and budan reaches the host as init2.
        Assert.Equal(new[] { "openVideo", "openInsert 2", "setScene 1", "openBanner", "setScene 0", "destroyBanner", "init2", "pay 3", "gameOver", "changeState 4", "exit" }, MainActivity.calls);
    }

    [Fact]
    public void GettersAnswerFromTheHostAndWithoutOneKeepTheLastValue()
    {
        Load("1");
        Constant constant = Constant.instance;
        MainActivity.status = 3;
        Assert.Equal(3, constant.getStatus());
        Assert.False(constant.getReward());
        Assert.False(constant.getJiFei());
        MainActivity.status = 0;
        // With no activity nothing reaches the host, and getStatus is expected to give 3, its last
        // answer, not the 0 now in MainActivity.status.
        UnityPlayer.currentActivity = null;
        MainActivity.calls.Clear();
        constant.openInsert(0);
        Assert.Equal(3, constant.getStatus());
        Assert.False(constant.getReward());
        Assert.Empty(MainActivity.calls);
    }

    [Fact]
    public void WatchedVideoRunsTheListenersOnceAndRewardNodeSurvivesSceneLoads()
    {
        Load("levelloader");
        Run(1);
        Load("1");
        Assert.NotNull(GameObject.Find("RewardNode"));
        // RewardNode survived the load of level 1, while Insert went with the level list.
        Assert.Null(GameObject.Find("Insert"));
        int rewards = 0;
        // Listeners already on the event are removed, so rewards counts only this delegate.
        Constant.instance.videoRewarded.RemoveAllListeners();
        Constant.instance.videoRewarded.AddListener(delegate ()
        {
            rewards++;
        });
        // RewardSuccess comes back before openVideo returns, so the count is already up.
        Constant.instance.openVideo();
        Assert.Equal(1, rewards);
        Constant.instance.openVideo();
        Assert.Equal(2, rewards);
    }
}
