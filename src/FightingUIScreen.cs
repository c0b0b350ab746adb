/*
 * Finds the Fishing scene's widgets by object name in Awake, sets their opening state in Start,
 * and holds the handlers that turn a tap into changes on the shared MyChar. Most handlers keep one
 * order: change a MyChar field, call the matching SaveX, then call SetTopUI so the top bar shows
 * the value just saved. Every end of a catch result goes through CatchEnd, which acts only while
 * m_nPhase is above 0 and then sets it to 0, so release, sell and add share one guard. Awake must
 * run before Start, because Start and most handlers use the widget fields that Awake fills.
 */
using UnityEngine;

// The Fishing scene's widgets, its start, and the methods that the taps in FightingUI.cs call.
public partial class FightingUI
{
    /// <summary>
    /// This is the same object that SingleTon.MyChar returns, so a change made here is seen by
    /// GlobalData.QuestCountUp and by every other caller of SingleTon.MyChar.
    /// </summary>
    public MyChar m_pMyChar;
    /// <summary>
    /// Used as scratch space: each popup handler looks up its message into this field and reads the
    /// text for m_wLanguage straight away.
    /// </summary>
    public MessageTemplate m_pMessageTemplate;
    /// <summary>
    /// Set in Start from the saved m_QuestID, and SetQuestLabel reads its Count from here.
    /// </summary>
    public QuestTemplate m_pQuestTemplate;
    /// <summary>
    /// Cleared together with m_nPhase whenever a catch is ended or given up.
    /// </summary>
    public bool m_bFlagCheck;
    public bool m_flagOnFullBanner;
    public bool m_flagCsPopup;
    public bool isQuest;
    public bool questpopup;
    public int treasureRand;

    // Set by the fishing fight, which is not part of this code: m_nPhase is above 0 while a catch is in
    // progress, the others are the catch result.
    public int m_nPhase;
    public int m_nFishExp;
    public int m_nFishMoney;
    public string m_pInfoExpString = string.Empty;
    public string m_pInfoCoinString = string.Empty;

    public string _bassMarketUrl = "https://example.com/bass-market";
    public string _coolingOffUrl = "https://example.com/cooling-off";
    public string _appMarketUrl = "https://example.com/app-market";
    /// <summary>
    /// The scene name is appended to this address as is, so the address ends where that value
    /// belongs.
    /// </summary>
    public string _customerServiceUrl = "https://example.com/support?scene=";
    public string _customerService2Url = "https://example.com/support-chat";

    public GameObject TextPopup;
    public UILabel m_pUILabelTextTitle;
    public UILabel m_pUILabelText;
    public GameObject CrossPromotion_Popup;
    public GameObject m_pMyInfo;
    public UILabel m_pUILabelInfoLevel;
    public UILabel m_pUILabelInfoExp;
    public UILabel m_pUILabelInfoMoney;
    public UILabel m_pUILabelInfoMultiMoney;
    public GameObject m_pPackagePopup;
    public GameObject m_pRankingButton;
    public GameObject m_pAchieveButton;
    public UILabel m_pUILabelLevel;
    public UILabel m_pUILabelExp;
    public UILabel m_pUILabelMoney;
    public UILabel m_pUILabelMultiMoney;
    public UILabel m_pUILabelQuest;
    public GameObject m_pQuestNew;

    public GameObject m_pRewardButton;
    public GameObject m_pRewardButtonOff;
    public GameObject m_pRewardButtonSpriteCoin;
    public UILabel m_pUILabelRewardFishCount;
    public TweenAlpha m_pTweenRewardIcon;
    public TweenScale m_pTweenRewardCount;
    public GameObject m_pSecretBtn;
    public GameObject m_pSecretOffBtn;

    public UISprite m_pSpriteSTKBuff;
    public UISprite m_pSpriteXPBuff;
    public UISprite m_pSpriteCoinBuff;
    public UILabel m_pUILabelSTKBuff;
    public UILabel m_pUILabelXPBuff;
    public UILabel m_pUILabelCoinBuff;
    public GameObject m_pSTKBuffParticle;
    public GameObject m_pXPBuffParticle;
    public GameObject m_pCoinBuffParticle;

    public GameObject m_pResultPopup;
    public UIWidget m_pUIRewardBG;
    public UILabel m_pUILabelExpValue;
    public UILabel m_pUILabelCoinValue;
    public GameObject m_pUISprite_Info1;
    public GameObject m_pUISprite_Info2;
    public GameObject m_pRetryPopup;
    public GameObject m_pLevelUpPopup;
    public UILabel m_pUILabelLevelUpCoin;
    public GameObject m_pDropItem;

    public GameObject m_pTutorialEnd;
    public GameObject m_pScreenShotLogo;
    public GameObject m_pOneChancePopup;
    public GameObject m_pSettingPopup;
    public GameObject m_pSidePanel;
    public GameObject m_pLeftArrow;
    public GameObject m_pRightArrow;

    /// <summary>
    /// Fills each widget field from its object's name before Start reads any of them. A label,
    /// sprite, widget or tween is taken from its object with GetComponent.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();
        // Taken after base.Awake and before Start, so all handlers in the scene share the one
        // MyChar that was loaded from PlayerPrefs.
        m_pMyChar = SingleTon.MyChar;

        TextPopup = GetUIGameObject("TextPopup");
        m_pUILabelTextTitle = GetUIGameObject("TextPopup_Title").GetComponent<UILabel>();
        m_pUILabelText = GetUIGameObject("TextPopup_Text").GetComponent<UILabel>();
        CrossPromotion_Popup = GetUIGameObject("CrossPromotion_Popup");
        m_pMyInfo = GetUIGameObject("MyInfo_Popup");
        m_pUILabelInfoLevel = GetUIGameObject("MyInfo_Level").GetComponent<UILabel>();
        m_pUILabelInfoExp = GetUIGameObject("MyInfo_Exp").GetComponent<UILabel>();
        m_pUILabelInfoMoney = GetUIGameObject("MyInfo_Money").GetComponent<UILabel>();
        m_pUILabelInfoMultiMoney = GetUIGameObject("MyInfo_MultiMoney").GetComponent<UILabel>();
        m_pPackagePopup = GetUIGameObject("Package_Popup");
        m_pRankingButton = GetUIGameObject("google_rank_btn");
        m_pAchieveButton = GetUIGameObject("google_achievements_btn");
        m_pUILabelLevel = GetUIGameObject("Top_Level").GetComponent<UILabel>();
        m_pUILabelExp = GetUIGameObject("Top_Exp").GetComponent<UILabel>();
        m_pUILabelMoney = GetUIGameObject("Top_Money").GetComponent<UILabel>();
        m_pUILabelMultiMoney = GetUIGameObject("Top_MultiMoney").GetComponent<UILabel>();
        m_pUILabelQuest = GetUIGameObject("Quest_Count").GetComponent<UILabel>();
        m_pQuestNew = GetUIGameObject("Quest_New");

        m_pRewardButton = GetUIGameObject("reward_btn");
        m_pRewardButtonOff = GetUIGameObject("reward_btn_off");
        m_pRewardButtonSpriteCoin = GetUIGameObject("reward_btn_coin");
        m_pUILabelRewardFishCount = GetUIGameObject("reward_count").GetComponent<UILabel>();
        m_pTweenRewardIcon = GetUIGameObject("reward_icon").GetComponent<TweenAlpha>();
        // This is the same object as m_pUILabelRewardFishCount: one object carries both the label
        // and the scale tween.
        m_pTweenRewardCount = GetUIGameObject("reward_count").GetComponent<TweenScale>();
        m_pSecretBtn = GetUIGameObject("Secret_btn");
        m_pSecretOffBtn = GetUIGameObject("Secret_off_btn");

        m_pSpriteSTKBuff = GetUIGameObject("stk_buff").GetComponent<UISprite>();
        m_pSpriteXPBuff = GetUIGameObject("xp_buff").GetComponent<UISprite>();
        m_pSpriteCoinBuff = GetUIGameObject("coin_buff").GetComponent<UISprite>();
        m_pUILabelSTKBuff = GetUIGameObject("stk_buff_count").GetComponent<UILabel>();
        m_pUILabelXPBuff = GetUIGameObject("xp_buff_count").GetComponent<UILabel>();
        m_pUILabelCoinBuff = GetUIGameObject("coin_buff_count").GetComponent<UILabel>();
        m_pSTKBuffParticle = GetUIGameObject("stk_buff_particle");
        m_pXPBuffParticle = GetUIGameObject("xp_buff_particle");
        m_pCoinBuffParticle = GetUIGameObject("coin_buff_particle");

        m_pResultPopup = GetUIGameObject("Result_Popup");
        m_pUIRewardBG = GetUIGameObject("Result_BG").GetComponent<UIWidget>();
        m_pUILabelExpValue = GetUIGameObject("Result_Exp").GetComponent<UILabel>();
        m_pUILabelCoinValue = GetUIGameObject("Result_Coin").GetComponent<UILabel>();
        m_pUISprite_Info1 = GetUIGameObject("Sprite_Info<");
        m_pUISprite_Info2 = GetUIGameObject("Sprite_Info>");
        m_pRetryPopup = GetUIGameObject("Retry_Popup");
        m_pLevelUpPopup = GetUIGameObject("LevelUp_Popup");
        m_pUILabelLevelUpCoin = GetUIGameObject("LevelUp_Coin").GetComponent<UILabel>();
        m_pDropItem = GetUIGameObject("Drop_item");

        m_pTutorialEnd = GetUIGameObject("TutorialEnd");
        m_pScreenShotLogo = GetUIGameObject("ScreenShot_Logo");
        m_pOneChancePopup = GetUIGameObject("OneChance_Popup");
        m_pSettingPopup = GetUIGameObject("Setting_Popup");
        m_pSidePanel = GetUIGameObject("Side_Panel");
        m_pLeftArrow = GetUIGameObject("LeftArrow");
        m_pRightArrow = GetUIGameObject("RightArrow");
    }

    // Opens the scene as saved.
    void Start()
    {
        // If the saved m_QuestID is not in Quest.json, the dictionary indexer behind GetTemplate
        // throws KeyNotFoundException here.
        m_pQuestTemplate = GlobalData.g_QuestTemplateMgr.GetTemplate(m_pMyChar.m_QuestID);

        // Every popup starts closed, whatever state the scene objects were laid out in.
        TextPopup.SetActive(false);
        CrossPromotion_Popup.SetActive(false);
        m_pMyInfo.SetActive(false);
        m_pPackagePopup.SetActive(false);
        m_pResultPopup.SetActive(false);
        m_pRetryPopup.SetActive(false);
        m_pLevelUpPopup.SetActive(false);
        m_pOneChancePopup.SetActive(false);
        m_pSettingPopup.SetActive(false);
        m_pTutorialEnd.SetActive(false);
        m_pScreenShotLogo.SetActive(false);
        // OnTutorial builds the object's name from the step number, so this call hides Tutorial_0.
        OnTutorial(false, 0);

        SetTopUI();
        SetCapsuleUI();
        // The count is shown out of a fixed 5: for example, 3 fish reads 3/5.
        m_pUILabelRewardFishCount.text = m_pMyChar.m_wRewardFishCount.ToString() + "/5";
        QuestStateCheck();
        // Called here for what it does to the two secret buttons; the returned flag is not used.
        OpenSecretCheck();
    }

    public void SetTopUI()
    {
        m_pUILabelLevel.text = m_pMyChar.m_wLevel.ToString();
        // m_biTotalExp is the exp needed at this level, so level 3 with 120 exp reads 120/300.
        m_pUILabelExp.text = m_pMyChar.m_biCurrentExp + "/" + m_pMyChar.m_biTotalExp;
        m_pUILabelMoney.text = m_pMyChar.m_dwMoney.ToString();
        m_pUILabelMultiMoney.text = m_pMyChar.m_dwMultiMoney.ToString();
    }

    public void SetMyInfo()
    {
        m_pUILabelInfoLevel.text = m_pMyChar.m_wLevel.ToString();
        m_pUILabelInfoExp.text = m_pMyChar.m_biCurrentExp + "/" + m_pMyChar.m_biTotalExp;
        m_pUILabelInfoMoney.text = m_pMyChar.m_dwMoney.ToString();
        m_pUILabelInfoMultiMoney.text = m_pMyChar.m_dwMultiMoney.ToString();
    }

    // Each capsule's count; a running one has fillAmount 0 and its particle on, one switched off 1.
    public void SetCapsuleUI()
    {
        m_pUILabelSTKBuff.text = m_pMyChar.CapsuleItemSTime.ToString();
        m_pUILabelXPBuff.text = m_pMyChar.CapsuleItemXP.ToString();
        m_pUILabelCoinBuff.text = m_pMyChar.CapsuleItemCoin.ToString();
        m_pSpriteSTKBuff.fillAmount = m_pMyChar.isShowCapsuleItemSTime ? 0 : 1;
        m_pSpriteXPBuff.fillAmount = m_pMyChar.isShowCapsuleItemXP ? 0 : 1;
        m_pSpriteCoinBuff.fillAmount = m_pMyChar.isShowCapsuleItemCoin ? 0 : 1;
        m_pSTKBuffParticle.SetActive(m_pMyChar.isShowCapsuleItemSTime);
        m_pXPBuffParticle.SetActive(m_pMyChar.isShowCapsuleItemXP);
        m_pCoinBuffParticle.SetActive(m_pMyChar.isShowCapsuleItemCoin);
    }

    public void SetQuestLabel()
    {
        // For a quest with Count 10 and 4 steps done, this reads 4/10.
        m_pUILabelQuest.text = m_pMyChar.m_QuestCount + "/" + m_pQuestTemplate.Count;
    }

    public void SetMenuNew()
    {
        // GlobalData.QuestCountUp sets this mark when the quest's last step is counted.
        m_pQuestNew.SetActive(m_pMyChar.m_QuestNewCheck);
    }

    public void QuestStateCheck()
    {
        SetQuestLabel();
        SetMenuNew();
    }

    // The next tap closes it, whatever it is.
    public void OpenTextPopup(string szTitle, string szText, int nType, bool bOpen)
    {
        // Both labels are overwritten even when bOpen is false and the popup is hidden.
        m_pUILabelTextTitle.text = szTitle;
        m_pUILabelText.text = szText;
        TextPopup.SetActive(bOpen);
    }

    // True while the secret door is open; once its time is over the door closes, saved.
    public bool OpenSecretCheck()
    {
        // Only an open door is tested against its end time. The door closes at the first check
        // made at or after the saved end, whether that check runs from Start or from a caller.
        if (m_pMyChar.m_flagOpenSecret && UnbiasedTime.Instance.Now() >= m_pMyChar.m_SecretOpenEndTimestamp)
        {
            m_pMyChar.m_flagOpenSecret = false;
            // SaveFlagOpenSecret also writes the end time, so the old end time stays in
            // PlayerPrefs.
            m_pMyChar.SaveFlagOpenSecret();
        }
        // The two buttons always take opposite states, so exactly one of them shows.
        m_pSecretBtn.SetActive(m_pMyChar.m_flagOpenSecret);
        m_pSecretOffBtn.SetActive(!m_pMyChar.m_flagOpenSecret);
        return m_pMyChar.m_flagOpenSecret;
    }

    public void SecretModeBack()
    {
        // Loading Fishing again builds this component anew, so Start reads the quest, the capsules
        // and the secret door afresh.
        GlobalData.OnNextScene("Fishing", false, string.Empty);
    }

    // The fish caught on a map between two full-screen ads.
    public int Map_Ads(ushort wMapID)
    {
        // Maps 0 and 1 give 5 fish between ads; map 2 and above give 3.
        return wMapID < 2 ? 5 : 3;
    }

    public void Button_Release()
    {
        // Release pays no coins, but CatchEnd still adds the fish's exp.
        CatchEnd(0);
    }

    public void Button_Sell()
    {
        // Selling pays m_nFishMoney, cast to uint, on top of the exp that every ending of a catch
        // gives.
        CatchEnd((uint)m_nFishMoney);
    }

    public void Button_Add()
    {
        // The aquarium gets the fish only when a catch was really ended, so a later tap with no
        // catch adds nothing.
        if (CatchEnd(0))
        {
            GlobalData.g_AquaSlotTemplateMgr.m_nFishCount++;
            // OnDataSave writes both aquarium values, so fish food is saved here too.
            GlobalData.g_AquaSlotTemplateMgr.OnDataSave();
        }
    }

    public void Button_ReleaseAd()
    {
        // The ad variant gives the same result as the plain button; no extra reward is paid.
        Button_Release();
    }

    public void Button_SellAd()
    {
        Button_Sell();
    }

    // Ends the catch result with its coins and the fish's exp; a level reached opens the level-up popup.
    // Only a catch in progress has a result to end, so an action queued behind an ad pays nothing twice.
    private bool CatchEnd(uint dwMoney)
    {
        // An m_nPhase of 0 or less means no result is showing. Returning false here tells
        // Button_Add not to touch the aquarium.
        if (m_nPhase <= 0)
            return false;

        // Money is saved before ExpUp runs, and ExpUp saves exp and level itself.
        m_pMyChar.m_dwMoney += dwMoney;
        m_pMyChar.SaveMoney();
        if (m_pMyChar.ExpUp(m_nFishExp))
        {
            // ExpUp has already raised the level, so LevelUpCoin reads the new one: reaching level
            // 4 shows 400.
            m_pUILabelLevelUpCoin.text = LevelUpCoin().ToString();
            m_pLevelUpPopup.SetActive(true);
        }
        m_pResultPopup.SetActive(false);
        // Setting the phase to 0 is what makes any later call return false.
        m_nPhase = 0;
        m_bFlagCheck = false;
        SetTopUI();
        return true;
    }

    // The coins that reaching the current level gives.
    private uint LevelUpCoin()
    {
        // The ushort level is widened to uint, so level 5 gives 500.
        return 100u * m_pMyChar.m_wLevel;
    }

    public void LevelUpReward()
    {
        GiveLevelUpCoin(LevelUpCoin());
    }

    public void DoubleMoney()
    {
        // Pays twice the coin of LevelUpReward: 1000 at level 5 instead of 500.
        GiveLevelUpCoin(2 * LevelUpCoin());
    }

    private void GiveLevelUpCoin(uint dwMoney)
    {
        m_pMyChar.m_dwMoney += dwMoney;
        m_pMyChar.SaveMoney();
        // Closes the popup that CatchEnd opened on a level-up.
        m_pLevelUpPopup.SetActive(false);
        SetTopUI();
    }

    public void GiveUp()
    {
        m_pRetryPopup.SetActive(false);
        // Gives up the catch without coins or exp. Because the phase goes to 0, a later release,
        // sell or add does nothing.
        m_nPhase = 0;
        m_bFlagCheck = false;
    }

    public void GetTreasure()
    {
        // The count rises before the popup opens, and PickUp saves it together with the pickup
        // count.
        m_pMyChar.m_nTreasureCount++;
        m_pMessageTemplate = GlobalData.g_MessageTemplateMgr.GetTemplate((ushort)MESSAGE.TREASURE);
        uiBasePopup(m_pMessageTemplate.m_szDesc[m_pMyChar.m_wLanguage], false, 0, false, false, false, false, false, false, false);
        PickUp();
    }

    public void GetNormalItem()
    {
        // A normal drop pays 100 coins through the reward popup and then counts as a pickup.
        GiveCoins(100);
        PickUp();
    }

    private void PickUp()
    {
        // Every pickup adds one here, whether it was a treasure or a normal item.
        m_pMyChar.m_rewardGetNum++;
        m_pMyChar.SaveTreasure();
        m_pDropItem.SetActive(false);
    }

    public void FreeMultiMoney()
    {
        // Adds 2 multi money, and the popup is passed the same 2.
        m_pMyChar.m_dwMultiMoney += 2;
        m_pMyChar.SaveMultiMoney();
        SetTopUI();
        m_pMessageTemplate = GlobalData.g_MessageTemplateMgr.GetTemplate((ushort)MESSAGE.REWARD_OK);
        uiBasePopup(m_pMessageTemplate.m_szDesc[m_pMyChar.m_wLanguage], true, 2, true, false, false, false, false, false, false);
    }

    public void FreeGold()
    {
        GiveCoins(500);
    }

    // Pays coins and says so in the reward popup.
    private void GiveCoins(uint dwMoney)
    {
        m_pMyChar.m_dwMoney += dwMoney;
        m_pMyChar.SaveMoney();
        SetTopUI();
        m_pMessageTemplate = GlobalData.g_MessageTemplateMgr.GetTemplate((ushort)MESSAGE.REWARD_OK);
        // The paid amount goes to the popup as an int: for example, 500 for FreeGold.
        uiBasePopup(m_pMessageTemplate.m_szDesc[m_pMyChar.m_wLanguage], true, (int)dwMoney, false, false, false, false, false, false, false);
    }

    public void ViewScreenShotLogo()
    {
        m_pScreenShotLogo.SetActive(true);
        ScreenCapture.CaptureScreenshot("Fishing.png");
        m_pScreenShotLogo.SetActive(false);
    }

    // Package n gives 10000 n coins and 10 n multi money once the store answers paid.
    public void PackageBuy(int nPackage)
    {
        // The product id is package_0 followed by the number, so package 2 is package_02 and pays
        // 20000 coins and 10 × 2 = 20 multi money.
        if (Singleton<FHBilling>.Instance.Purchase("package_0" + nPackage))
        {
            m_pMyChar.m_dwMoney += (uint)(10000 * nPackage);
            m_pMyChar.m_dwMultiMoney += (uint)(10 * nPackage);
            m_pMyChar.SaveMoney();
            m_pMyChar.SaveMultiMoney();
            SetTopUI();
        }
        else
        {
            // A failed purchase changes no values; it only shows the failure message.
            m_pMessageTemplate = GlobalData.g_MessageTemplateMgr.GetTemplate((ushort)MESSAGE.BUY_FAIL);
            uiBasePopup(m_pMessageTemplate.m_szDesc[m_pMyChar.m_wLanguage], false, 0, false, false, false, false, false, false, false);
        }
    }

    // The one-chance upgrade costs 5000 coins; short of them, the prompt offers the shop.
    public void OneChanceBuy()
    {
        // Exactly 5000 coins is enough and leaves 0. The check comes first because m_dwMoney is
        // unsigned and would wrap around below zero.
        if (m_pMyChar.m_dwMoney >= 5000)
        {
            m_pMyChar.m_dwMoney -= 5000;
            m_pMyChar.SaveMoney();
            m_pMyChar.m_flagOneChanceUpgrade = true;
            m_pMyChar.SaveOneChance();
            SetTopUI();
            CloseOpenOneChancePopup();
        }
        else
        {
            m_pMessageTemplate = GlobalData.g_MessageTemplateMgr.GetTemplate((ushort)MESSAGE.MONEY_LACK);
            // The prompt opens as type SELECT_GAME (9).
            uiBaseSelectPopup(m_pMessageTemplate.m_szDesc[m_pMyChar.m_wLanguage], FightingScene.SELECT_GAME);
        }
    }

    public void CloseOpenOneChancePopup()
    {
        m_pOneChancePopup.SetActive(false);
    }

    public void CloseSettingPopup()
    {
        m_pSettingPopup.SetActive(false);
    }

    public void CloseCsPopup()
    {
        // The flag is cleared before the shared select popup is closed.
        m_flagCsPopup = false;
        CloseSelectPopup();
    }

    public void VelrovoCS(string szScene)
    {
        Application.OpenURL(_customerServiceUrl + szScene);
    }

    public void VelrovoCs2()
    {
        Application.OpenURL(_customerService2Url);
    }

    public void CallHome()
    {
        CrossPromotion_Popup.SetActive(true);
    }

    public void ShowUI()
    {
        // Toggles the panel. A hidden panel opens along with the left arrow, and a shown panel
        // closes along with the right arrow, so exactly one arrow is always visible.
        bool bShow = !m_pSidePanel.activeSelf;
        m_pSidePanel.SetActive(bShow);
        m_pLeftArrow.SetActive(bShow);
        m_pRightArrow.SetActive(!bShow);
    }

    public void OnTutorial(bool bShow, int nStep)
    {
        // Only the one object named Tutorial_ plus the step number changes; the other steps keep
        // their state.
        GetUIGameObject("Tutorial_" + nStep).SetActive(bShow);
    }

    void OnApplicationQuit()
    {
        // Every saved field is written on quit. SaveUserID comes last because it calls
        // PlayerPrefs.Save, which writes all the values set before it to disk.
        m_pMyChar.SaveMoney();
        m_pMyChar.SaveMultiMoney();
        m_pMyChar.SaveExp();
        m_pMyChar.SaveRewardFishCount();
        m_pMyChar.SaveRewardClickNum();
        m_pMyChar.SaveFlagOpenSecret();
        m_pMyChar.SaveTutorial();
        m_pMyChar.SaveCapsuleItemSTime();
        m_pMyChar.SaveCapsuleItemXP();
        m_pMyChar.SaveCapsuleItemCoin();
        m_pMyChar.SaveFlagSmelting();
        m_pMyChar.SaveQuestNewCheck();
        m_pMyChar.SaveTreasure();
        m_pMyChar.SaveSound();
        m_pMyChar.SaveOneChance();
        GlobalData.g_AquaSlotTemplateMgr.OnDataSave();
        m_pMyChar.SaveUserID();
    }
}
