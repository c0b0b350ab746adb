using UnityEngine;
using Xunit;

// The catch result, the level-up rewards, retry and give-up, drops, rewarded videos, the hook tutorial and
// the result panel. The catch itself is not part of this code: tests set its fields as the fight would.
public class CatchTests : SceneTest
{
    private void Catch(int nExp, int nMoney)
    {
        // Phase 3 with the fish's exp and money is the state a finished catch is left in; an
        // ending tap is expected to put the phase back to 0.
        m_pUI.m_nPhase = 3;
        m_pUI.m_nFishExp = nExp;
        m_pUI.m_nFishMoney = nMoney;
    }

    [Fact]
    public void ReleaseSellAndAddEndTheCatchAndPay()
    {
        int nFish = GlobalData.g_AquaSlotTemplateMgr.m_nFishCount;
        Catch(10, 40);
        Tap("Button_Release");
        // Release pays the 10 exp but none of the 40 coins.
        Assert.Equal((10L, 0u, 0), (m_pMyChar.m_biCurrentExp, m_pMyChar.m_dwMoney, m_pUI.m_nPhase));
        Catch(10, 40);
        Tap("Button_Sell");
        // Sell pays the 40 coins, checked on a new MyChar, so the money must have been saved; exp
        // is now 20 after two catches.
        Assert.Equal((20L, 40u), (m_pMyChar.m_biCurrentExp, new MyChar().m_dwMoney));
        Catch(10, 40);
        Tap("Button_add");
        Assert.Equal((30L, 40u, 0), (new MyChar().m_biCurrentExp, m_pMyChar.m_dwMoney, m_pUI.m_nPhase));
        // Adding keeps the fish: exp reaches 30, money stays 40 and the saved fish count grows by
        // one.
        Assert.Equal(nFish + 1, new AquaSlotTemplateMgr().m_nFishCount);
    }

    [Fact]
    public void AtTheMapsAdCountTheActionRunsAfterTheAdAndASecondTapPaysNothingTwice()
    {
        foreach (string szTap in new[] { "Button_Release", "Button_Sell", "Button_add" })
        {
            Catch(10, 0);
            // With g_SuccessFish set to what Map_Ads gives for the player's map, the ending tap is
            // expected to show the full ad first. The payout then comes between 0.3 and 0.5
            // seconds later, with m_bFlagCheck up while it waits and g_SuccessFish back at 0.
            GlobalData.g_SuccessFish = m_pUI.Map_Ads(m_pMyChar.m_wMapID);
            long biExp = m_pMyChar.m_biCurrentExp;
            Printed();
            Tap(szTap);
            Time.Pass(0.3f);
            Assert.Equal((0, true, biExp), (GlobalData.g_SuccessFish, m_pUI.m_bFlagCheck, m_pMyChar.m_biCurrentExp));
            Time.Pass(0.2f);
            Assert.Equal((false, biExp + 10), (m_pUI.m_bFlagCheck, m_pMyChar.m_biCurrentExp));
            string szPrinted = Printed();
            Assert.Contains("ad: BANNER FULL True", szPrinted);
            // No missing-method line means the delayed call named a method that exists.
            Assert.DoesNotContain("couldn't be called", szPrinted);
        }

        Catch(10, 40);
        GlobalData.g_SuccessFish = 5;
        Printed();
        Tap("Button_Sell");
        Tap("Button_Sell");
        Time.Pass(0.5f);
        // The second Sell, made while the first waits, must pay nothing: money is 40, not 80, and
        // there is one ad line. Exp is 40: 30 from the loop's three catches plus 10.
        Assert.Equal((40u, 40L), (m_pMyChar.m_dwMoney, m_pMyChar.m_biCurrentExp));
        Assert.Single(Printed().Split('\n'), szLine => szLine.StartsWith("ad: BANNER FULL"));
    }

    [Fact]
    public void ExpReachingTheNextLevelOpensTheLevelUpCoinsOrTwiceThemByVideo()
    {
        Catch(100, 0);
        Tap("Button_Release");
        // Level 1 needs 100 exp, so 100 reaches level 2, whose popup offers 200 coins.
        Assert.Equal((2, true, "200"), (m_pMyChar.m_wLevel, Shown("LevelUp_Popup"), Label("LevelUp_Coin")));
        Tap("Button_CoinReward");
        Assert.Equal((200u, false), (m_pMyChar.m_dwMoney, Shown("LevelUp_Popup")));
        Tap("Button_CoinAds");
        // The video pays twice the offer on top of the 200 already taken: 200 + 400 = 600, read
        // back as saved.
        Assert.Equal(600u, new MyChar().m_dwMoney);
    }

    [Fact]
    public void RetryAsksForTheAdOnlineAndGiveUpEndsTheCatch()
    {
        GlobalData.ADRetry_complete = false;
        Tap("Button_Retry");
        Assert.True(GlobalData.ADRetry_complete);
        Assert.Contains("ad: BANNER FULL True", Printed());

        GlobalData.ADRetry = true;
        m_pUI.m_nPhase = 2;
        GameObject.Find("Retry_Popup").SetActive(true);
        Tap("Button_GiveUp");
        // Give Up during a pending retry (phase 2, popup up) is expected to clear ADRetry, the
        // phase and the wait flag, and to hide the popup.
        Assert.Equal((false, 0, false, false), (GlobalData.ADRetry, m_pUI.m_nPhase, m_pUI.m_bFlagCheck, Shown("Retry_Popup")));
    }

    [Fact]
    public void DropIsATreasureAtTheFirstPickupNumberOneInSixteenAtTheSecondAndAnItemOtherwise()
    {
        m_pMyChar.m_wRewardTreasureNum = new[] { 0, 1 };
        Tap("Drop_item");
        Assert.Equal((1, 1, false), (m_pMyChar.m_nTreasureCount, new MyChar().m_rewardGetNum, Shown("Drop_item")));

        int nTreasures = 0;
        for (int nSeed = 0; nSeed < 64; nSeed++)
        {
            // Reseeding before and after the draw lets the test replay the tap's own first
            // Range(0, 16) call, so a 0 predicts a treasure.
            UnityEngine.Random.InitState(nSeed);
            bool bTreasure = UnityEngine.Random.Range(0, 16) == 0;
            UnityEngine.Random.InitState(nSeed);
            int nBefore = m_pMyChar.m_nTreasureCount;
            m_pMyChar.m_rewardGetNum = 1;
            Tap("Drop_item");
            Assert.Equal(bTreasure ? 1 : 0, m_pMyChar.m_nTreasureCount - nBefore);
            nTreasures += bTreasure ? 1 : 0;
        }
        // Between 1 and 63 treasures over 64 seeds shows that both outcomes were reached, not just
        // one.
        Assert.InRange(nTreasures, 1, 63);

        uint dwMoney = m_pMyChar.m_dwMoney;
        int nBeforeItem = m_pMyChar.m_nTreasureCount;
        Tap("Drop_item");
        // With the pickup count the loop left, the drop is expected to be the item: 100 coins and
        // no treasure.
        Assert.Equal((dwMoney + 100, nBeforeItem), (m_pMyChar.m_dwMoney, m_pMyChar.m_nTreasureCount));
    }

    [Fact]
    public void RewardedVideosGiveMultiMoneyAndCoins()
    {
        Tap("Button_RandomAds");
        Tap("AdBoat_Btn");
        Assert.Equal((2u, 500u), (new MyChar().m_dwMultiMoney, new MyChar().m_dwMoney));
    }

    [Fact]
    public void HookAdsOffersTheNeedleVideoOnlineAndClosesTheTutorialEitherWay()
    {
        // Online, the needle video is offered, the band banner is hidden (BAND False) and the
        // tutorial closes. Offline, the network message shows and the tutorial still closes.
        GlobalData.isAdShopNeedle = false;
        GameObject.Find("Tutorial_0").SetActive(true);
        Tap("Button_HookAds");
        Assert.Equal((true, false), (GlobalData.isAdShopNeedle, Shown("Tutorial_0")));
        Assert.Contains("ad: VIDEO BAND False", Printed());

        GameObject.Find("Tutorial_0").SetActive(true);
        Application.internetReachability = NetworkReachability.NotReachable;
        Tap("Button_HookAds");
        Assert.Equal((Message(MESSAGE.ADDIES_NETWORK), false), (Label("MessagePopup_Text"), Shown("Tutorial_0")));

        Tap("Button_HookShop");
        Assert.True(m_pMyChar.m_flagBackNoNeedle);
        Assert.Contains("scene loaded: Shop", Printed());
    }

    [Fact]
    public void HotItemZeroesTheAdBoatTimerOnlyWithNoAdBoat()
    {
        m_pMyChar.m_wAdBoatTime = 30;
        m_pMyChar.m_flagAdBoat = true;
        Tap("Hot_item_btn");
        // With an ad boat out, the timer of 30 is left alone.
        Assert.Equal(30, m_pMyChar.m_wAdBoatTime);
        m_pMyChar.m_flagAdBoat = false;
        Tap("Hot_item_btn");
        Assert.Equal(0, m_pMyChar.m_wAdBoatTime);
    }

    [Fact]
    public void TutorialRewardPaysAndSavesTheTutorialFlagTogether()
    {
        Tap("Button_TutorialReward");
        MyChar pSaved = new MyChar();
        Assert.Equal((1000u, true), (pSaved.m_dwMoney, pSaved.m_flagTutorial));
        Assert.Contains("sound played: SFX_Coin", Printed());
    }

    [Fact]
    public void ResultPanelSwitchesBetweenDetailsAndValuesAndArrowsToggleTheSidePanel()
    {
        m_pUI.m_pInfoExpString = "10 + 5";
        m_pUI.m_nFishExp = 15;
        Tap("Sprite_Info<");
        UIWidget pBG = GameObject.Find("Result_BG").GetComponent<UIWidget>();
        Assert.Equal((600, "10 + 5", false, true), (pBG.width, Label("Result_Exp"), Shown("Sprite_Info<"), Shown("Sprite_Info>")));
        Tap("Sprite_Info>");
        Assert.Equal((311, "15", true, false), (pBG.width, Label("Result_Exp"), Shown("Sprite_Info<"), Shown("Sprite_Info>")));

        bool bPanel = Shown("Side_Panel");
        Tap("LeftArrow");
        Assert.Equal(!bPanel, Shown("Side_Panel"));
        Tap("RightArrow");
        Assert.Equal(bPanel, Shown("Side_Panel"));
        Tap("Sprite2");
        Assert.Contains("log: Click", Printed());
    }
}
