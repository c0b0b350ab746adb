// Stand-ins for the ad, analytics, sign-in and billing services the game calls; none is rebuilt here. Nothing
// is shown, logged or charged: each prints what was asked of it.
using System;
using UnityEngine;

public enum AD_TYPE
{
    BANNER,
    VIDEO,
}

public enum ADMOB_TYPE
{
    BAND,
    FULL,
    MIDDLE,
}

public class AdCombine
{
    public bool m_isShowBandBanner;

    public void Combine_Show(AD_TYPE eType, ADMOB_TYPE eAdmob, bool bFlag)
    {
        if (eAdmob == ADMOB_TYPE.BAND)
            m_isShowBandBanner = bFlag;
        Console.WriteLine("ad: " + eType + " " + eAdmob + " " + bFlag);
    }
}

public class FHADs
{
    public AdCombine m_AdCombine = new AdCombine();
}

public class FHAdblix
{
    public void ActivityUserRetentionAdView(string szName)
    {
        Console.WriteLine("retention ad view: " + szName);
    }

    public void ActivityUserRetentionScene(string szName)
    {
        Console.WriteLine("retention scene: " + szName);
    }
}

// Sign-in, boards and analytics. Login signs the stand-in's local user in; SignOut signs it out.
public class FHPlatform
{
    public void Login()
    {
        Console.WriteLine("platform: login");
        Social.localUser.authenticated = true;
        Social.localUser.id = "local";
        Social.localUser.userName = "Local Player";
    }

    public void SignOut()
    {
        Console.WriteLine("platform: sign out");
        Social.localUser.authenticated = false;
        Social.localUser.id = string.Empty;
        Social.localUser.userName = string.Empty;
    }

    public void ShowLeaderboard()
    {
        Console.WriteLine("platform: leaderboard");
    }

    public void ShowAchievements()
    {
        Console.WriteLine("platform: achievements");
    }

    public void AnalyticsLogScreen(string szScreen)
    {
        Console.WriteLine("analytics: " + szScreen);
    }

    public void AutoLoad()
    {
        Console.WriteLine("platform: auto load");
    }
}

// No video is played: the callback runs as for a video watched to the end.
public class CytarenSdk
{
    public static CytarenSdk Instance = new CytarenSdk();

    public static void ShowVideoAd(Action onFinished)
    {
        Console.WriteLine("video ad");
        onFinished();
    }

    public static void PlayVideo(Action onFinished)
    {
        Console.WriteLine("video");
        onFinished();
    }

    public void ShowInterstitial()
    {
        Console.WriteLine("interstitial ad");
    }
}

// The store: every purchase answers unpaid. Only a test's own call to AnswerPaidForTest makes it answer paid.
public class FHBilling
{
    private bool m_bPaid;

    public void AnswerPaidForTest(bool bPaid)
    {
        m_bPaid = bPaid;
    }

    public bool Purchase(string szProductID)
    {
        Console.WriteLine("purchase " + szProductID + ": " + (m_bPaid ? "paid" : "unpaid"));
        return m_bPaid;
    }
}
