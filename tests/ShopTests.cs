/*
 * Tests drive the shop scene by tapping named UI objects, then check visibility, the player's
 * coins and flags, popup text, and the lines the scene prints for opened URLs, platform calls, ads
 * and scene loads. The shop, package and one-chance popups are covered, along with the select
 * prompts that other screens open through uiBaseSelectPopup. Purchases are checked with the
 * billing singleton set to answer paid. Offline cases are checked by setting
 * Application.internetReachability.
 */
using UnityEngine;
using Xunit;

// The shop, the prompts that other screens open, the platform, customer service, the one-chance offer and
// sharing.
public class ShopTests : SceneTest
{
    [Fact]
    public void MarketAndCoolingOffButtonsOpenTheirUrls()
    {
        Tap("GoBass");
        Tap("Button_GoBASS");
        Tap("CoolingOff_Btn");
        string szPrinted = Printed();
        // Splitting on the URL line and subtracting one counts its occurrences; two matches give
        // three parts, so 3 - 1 = 2, one for each market button tapped above.
        Assert.Equal(2, szPrinted.Split("URL opened: " + m_pUI._bassMarketUrl).Length - 1);
        Assert.Contains("URL opened: " + m_pUI._coolingOffUrl, szPrinted);
    }

    [Fact]
    public void PackagePopupShowsCoolingOffForLanguageZeroOnlyAndCloses()
    {
        Tap("Pack_item_btn");
        // The first opening expects the cooling-off button hidden; the test shows it only after
        // setting the language to 0.
        Assert.Equal((true, false, true), (Shown("Package_Popup"), Shown("CoolingOff_Btn"), Shown("Blur")));
        m_pMyChar.m_wLanguage = 0;
        Tap("Pack_item_btn");
        Assert.True(Shown("CoolingOff_Btn"));
        Tap("Button_Close");
        Assert.Equal((false, false), (Shown("Package_Popup"), Shown("Blur")));
    }

    [Fact]
    public void PackageIsGivenOnlyWhenTheStoreAnswersPaid()
    {
        Tap("Package_01_Buy");
        // Without a paid answer from the billing singleton the purchase grants nothing: coins stay
        // 0 and the BUY_FAIL message is shown.
        Assert.Equal((0u, Message(MESSAGE.BUY_FAIL)), (m_pMyChar.m_dwMoney, Label("MessagePopup_Text")));
        // The paid answer is reset in finally so a failing tap cannot leave billing answering paid
        // for later code.
        Singleton<FHBilling>.Instance.AnswerPaidForTest(true);
        try
        {
            Tap("Package_02_Buy");
        }
        finally
        {
            Singleton<FHBilling>.Instance.AnswerPaidForTest(false);
        }
        // The grant is read through newly constructed MyChar objects rather than m_pMyChar, so the
        // check depends on what a new MyChar picks up, not only on the in-memory character.
        Assert.Equal((20000u, 20u), (new MyChar().m_dwMoney, new MyChar().m_dwMultiMoney));
        Assert.Contains("purchase package_02: paid", Printed());
    }

    [Fact]
    public void GooglePlaySignsInAndTogglesBothBoardsButtonsOrSaysOffline()
    {
        // The starting visibility is recorded because signing in flips both board buttons from it
        // and a second tap flips them back.
        bool bShown = Shown("google_rank_btn");
        Tap("google_rank_btn");
        Assert.DoesNotContain("platform: leaderboard", Printed());
        Tap("google_play_btn");
        Assert.Equal((true, !bShown, !bShown), (Social.localUser.authenticated, Shown("google_rank_btn"), Shown("google_achievements_btn")));
        Tap("google_play_btn");
        Assert.Equal((bShown, bShown), (Shown("google_rank_btn"), Shown("google_achievements_btn")));
        Tap("google_rank_btn");
        Tap("google_achievements_btn");
        string szPrinted = Printed();
        Assert.Contains("platform: leaderboard", szPrinted);
        Assert.Contains("platform: achievements", szPrinted);

        // With no network, the Google Play button shows message template (9, 1) instead of logging
        // in.
        Application.internetReachability = NetworkReachability.NotReachable;
        Tap("google_play_btn");
        Assert.Equal(GlobalData.g_MessageTemplateMgr.GetTemplate(9, 1), Label("MessagePopup_Text"));
        Assert.DoesNotContain("platform: login", Printed());
    }

    [Fact]
    public void CrossPromotionOpensFromMoreGamesAndTheShopCallAndCloses()
    {
        Tap("Moregame_btn");
        Assert.True(Shown("CrossPromotion_Popup"));
        Tap("CrossPromotion_Exit");
        Assert.False(Shown("CrossPromotion_Popup"));
        Tap("Button_CallShop");
        Assert.True(Shown("CrossPromotion_Popup"));
        Assert.Contains("ad: BANNER MIDDLE False", Printed());
        Tap("CrossPromotion_FreeDownLoad");
        Assert.False(Shown("CrossPromotion_Popup"));
    }

    [Fact]
    public void ShareTakesTheScreenshotWithTheLogoShown()
    {
        Printed();
        Tap("Button_Share");
        string szPrinted = Printed();
        int nShown = szPrinted.IndexOf("shown: ScreenShot_Logo");
        int nShot = szPrinted.IndexOf("screenshot taken");
        // The range 0..nShot requires the logo line to be present and to come before the
        // screenshot line.
        Assert.InRange(nShown, 0, nShot);
        Assert.True(szPrinted.IndexOf("hidden: ScreenShot_Logo") > nShot);
    }

    [Fact]
    public void OneChanceUpgradeIsPaidWithCoinsOrOffersTheShop()
    {
        // With 5000 coins the upgrade succeeds and the test expects coins to drop to 0, the
        // upgrade flag to be set and the popup to close.
        m_pMyChar.m_dwMoney = 5000;
        GameObject.Find("OneChance_Popup").SetActive(true);
        Tap("PopupUpgradeBtn");
        Assert.Equal((0u, true, false), (new MyChar().m_dwMoney, new MyChar().m_flagOneChanceUpgrade, Shown("OneChance_Popup")));

        // The second attempt starts with 0 coins, so it opens the SELECT_GAME prompt and leaves
        // the offer open.
        GameObject.Find("OneChance_Popup").SetActive(true);
        Tap("PopupUpgradeBtn");
        Assert.Equal((FightingScene.SELECT_GAME, true), (m_pUI.m_wSelectType, Shown("OneChance_Popup")));
        Tap("Select_OK_btn");
        Assert.Equal((true, true, false), (m_pMyChar.OneChanceBuyCoin, m_pMyChar.m_flagCheckCoin, Shown("OneChance_Popup")));
        Assert.Contains("scene loaded: Shop", Printed());
    }

    [Fact]
    public void ClosingTheOneChanceOfferAsksAndItsOkClosesBothPopups()
    {
        GameObject.Find("OneChance_Popup").SetActive(true);
        Tap("PopupCloseBtn");
        Assert.Equal(GlobalData.g_MessageTemplateMgr.GetTemplate(70, 1), Label("SelectPopup_Text"));
        // Raising OneChanceOpenCount to 5 changes the close prompt from template (70, 1) to
        // template (76, 1).
        m_pMyChar.OneChanceOpenCount = 5;
        Tap("PopupCloseBtn");
        Assert.Equal(GlobalData.g_MessageTemplateMgr.GetTemplate(76, 1), Label("SelectPopup_Text"));
        Tap("Select_OK_btn");
        Assert.Equal((false, false), (Shown("SelectPopup"), Shown("OneChance_Popup")));
    }

    [Fact]
    public void PromptsFromOtherScreensDoWhatTheirOkSays()
    {
        // Each prompt is confirmed at once, and the output is checked afterwards for all of the
        // effects together.
        m_pUI.uiBaseSelectPopup(string.Empty, FightingScene.SELECT_GOOGLE_PLAY);
        Tap("Select_OK_btn");
        m_pUI.uiBaseSelectPopup(string.Empty, FightingScene.SELECT_USER_LOAD);
        Tap("Select_OK_btn");
        m_pUI.uiBaseSelectPopup(string.Empty, 6);
        Tap("Select_OK_btn");
        m_pUI.uiBaseSelectPopup(string.Empty, FightingScene.SELECT_BOAT_SHOP);
        Tap("Select_OK_btn");
        m_pUI.uiBaseSelectPopup(string.Empty, FightingScene.SELECT_BIG_SALE);
        Tap("Select_OK_btn");
        string szPrinted = Printed();
        Assert.Contains("URL opened: " + m_pUI._appMarketUrl, szPrinted);
        Assert.Contains("platform: auto load", szPrinted);
        Assert.Contains("URL opened: " + m_pUI._customerServiceUrl + "Fishing", szPrinted);
        Assert.Contains("ad: VIDEO BAND False", szPrinted);
        Assert.Contains("scene loaded: Shop", szPrinted);
        Assert.True(m_pMyChar.BigSaleShopMove);

        Application.internetReachability = NetworkReachability.NotReachable;
        // Confirming the boat shop while offline shows the NETWORK message.
        m_pUI.uiBaseSelectPopup(string.Empty, FightingScene.SELECT_BOAT_SHOP);
        Tap("Select_OK_btn");
        Assert.Equal(Message(MESSAGE.NETWORK), Label("MessagePopup_Text"));

        GameObject.Find("Setting_Popup").SetActive(true);
        // Confirming GOTO_PROJEK also hides an open Setting_Popup.
        m_pUI.uiBaseSelectPopup(string.Empty, FightingScene.GOTO_PROJEK);
        Tap("Select_OK_btn");
        Assert.False(Shown("Setting_Popup"));
    }

    [Fact]
    public void CustomerServicePopupOpensTheSecondServiceOrCloses()
    {
        // With m_flagCsPopup set, the second OK button opens the second customer-service URL. Both
        // that button and Cancel clear the flag and close the prompt.
        m_pUI.uiBaseSelectPopup(string.Empty, 6);
        m_pUI.m_flagCsPopup = true;
        Tap("Select_OK2_btn");
        Assert.Equal((false, false), (m_pUI.m_flagCsPopup, Shown("SelectPopup")));
        Assert.Contains("URL opened: " + m_pUI._customerService2Url, Printed());

        m_pUI.uiBaseSelectPopup(string.Empty, 6);
        m_pUI.m_flagCsPopup = true;
        Tap("Select_Cancel_btn");
        Assert.Equal((false, false), (m_pUI.m_flagCsPopup, Shown("SelectPopup")));
        // After Cancel, the output read since the previous Printed call must contain no opened
        // URL.
        Assert.DoesNotContain("URL opened", Printed());
    }
}
