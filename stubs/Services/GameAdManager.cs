// Stand-in for the ad service's SDK (not the real one): a reward video is always ready and is
// reported as watched at once; interstitials are only logged. Nothing is shown or earned from it.
using System;
using UnityEngine;

public class GameAdManager
{
    /// <summary>An interstitial every this many battle ends.</summary>
    public const int InstCounter = 3;

    private static GameAdManager instance = new GameAdManager();

    public static GameAdManager Instance
    {
        get
        {
            return instance;
        }
    }

    public bool getRewardOK()
    {
        return true;
    }

    public void ShowVideo(Action success, Action failure)
    {
        Debug.Log("(广告) 奖励视频已看完");
        success();
    }

    public void ShowInterstitial()
    {
        Debug.Log("(广告) 插页广告");
    }
}
