// Stand-in for the game's Android activity, the host of its interstitial, banner, billing and
// rewarded-video services. It records and prints each call, answers from plain fields, never
// reports a purchase, and reports each video as watched to its end.
using System;
using System.Collections.Generic;
using com.unity3d.player;

public class MainActivity
{
    // What the game asked of its host, in order.
    public static List<string> calls = new List<string>();

    // The host's answers to the getters; only a test sets them.
    public static int status;
    public static bool reward;
    public static bool jiFei;

    static void Record(string call)
    {
        calls.Add(call);
        Console.WriteLine("host: " + call);
    }

    public void openVideo()
    {
        Record("openVideo");
        UnityPlayer.UnitySendMessage("RewardNode", "RewardSuccess", "");
    }

    public void openInsert(int num)
    {
        Record("openInsert " + num);
    }

    public void setScene(int num)
    {
        Record("setScene " + num);
    }

    public void openBanner()
    {
        Record("openBanner");
    }

    public void destroyBanner()
    {
        Record("destroyBanner");
    }

    public void init2()
    {
        Record("init2");
    }

    // Billing: the answer is always unpaid, so buySuccess is never sent.
    public void pay(int num)
    {
        Record("pay " + num);
    }

    public void gameOver()
    {
        Record("gameOver");
    }

    public void changeState(int num)
    {
        Record("changeState " + num);
    }

    public static int getStatus()
    {
        Record("getStatus");
        return status;
    }

    public static bool getReward()
    {
        Record("getReward");
        return reward;
    }

    public static bool getJiFei()
    {
        Record("getJiFei");
        return jiFei;
    }

    // Recorded only: the process goes on.
    public static void exit()
    {
        Record("exit");
    }
}
