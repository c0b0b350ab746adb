/*
 * Routes every UI tap in the fishing scene by matching the tapped GameObject's name in one switch,
 * then plays the click sound and hands the object to UIBase.OnUIEventResult. Most cases do one of
 * three things: change scene through GlobalData.OnNextScene, open a popup, or change the shared
 * player state in m_pMyChar or SingleTon.MyChar and persist it with the matching Save call.
 * Confirmations take two taps: a button opens a select popup, and the later Select_OK_btn tap
 * branches on m_wSelectType, whose values match the select types those popups are opened with.
 * Ad-gated actions set m_bFlagCheck, show an ad, and run the real action later through Invoke with
 * a method name string.
 */
using System;
using UnityEngine;

public partial class FightingUI : UIBase
{
    public override void OnUIEventResult(GameObject pGameObject)
    {
        // A null object is ignored before anything else, so no popup is closed and neither the
        // click sound nor the base handler runs for it.
        if (pGameObject == null)
            return;

        // Any tap closes an open text popup before its own action runs, so LureBuffBtn and the
        // Buff_ buttons can reopen it with new text within the same call.
        if (TextPopup.activeSelf)
        {
            TextPopup.SetActive(false);
        }

        switch (pGameObject.name)
        {
            // Both button names lead to the same market URL, so either name can be used in the
            // layout without changing this handler.
            case "GoBass":
            case "Button_GoBASS":
                Application.OpenURL(_bassMarketUrl);
                break;

            // The fish book is opened as a normal scene change: the menu flag is cleared, the
            // scene visit is logged, and Fishing is passed as the scene to come back to.
            case "Fish_Book_btn":
                {
                    GlobalData.g_IsOnMenu = false;
                    Singleton<FHAdblix>.Instance.ActivityUserRetentionScene("FishBook_Select");
                    GlobalData.OnNextScene("FishBook", false, "Fishing");
                }
                break;
            case "google_play_btn":
                {
                    GlobalData.g_IsOnMenu = true;

                    // Login and the button toggle happen only when some network is reachable.
                    // Offline, message template 9 in the player's language is shown and both
                    // buttons keep their current state.
                    if (Application.internetReachability != NetworkReachability.NotReachable)
                    {
                        Singleton<FHPlatform>.Instance.Login();

                        // The ranking and achievement buttons are switched together, based only on
                        // the ranking button's current state, so they stay in step. A visible
                        // ranking button means both are hidden.
                        if (m_pRankingButton.activeSelf)
                        {
                            m_pRankingButton.SetActive(false);
                            m_pAchieveButton.SetActive(false);
                        }
                        else
                        {
                            m_pRankingButton.SetActive(true);
                            m_pAchieveButton.SetActive(true);
                        }
                    }
                    else
                    {
                        uiBasePopup(GlobalData.g_MessageTemplateMgr.GetTemplate(9, SingleTon.MyChar.m_wLanguage), false, 0,
                            false, false, false, false, false, false, false);
                    }
                }
                break;
            case "google_rank_btn":
                {
                    // The leaderboard opens only for an authenticated local user. Otherwise the
                    // tap does nothing here beyond the trailing click sound and base call.
                    if (Social.localUser.authenticated)
                    {
                        GlobalData.g_IsOnMenu = true;
                        Singleton<FHPlatform>.Instance.ShowLeaderboard();
                    }
                }
                break;
            case "google_achievements_btn":
                {
                    if (Social.localUser.authenticated)
                    {
                        GlobalData.g_IsOnMenu = true;
                        Singleton<FHPlatform>.Instance.ShowAchievements();
                    }
                }
                break;
            case "Moregame_btn":
                {
                    GlobalData.g_IsOnMenu = true;
                    CallHome();
                }
                break;
            case "Button_CallShop":
                {
                    Singleton<FHADs>.Instance.m_AdCombine.Combine_Show(AD_TYPE.BANNER, ADMOB_TYPE.MIDDLE, false);
                    CallHome();
                }
                break;
            case "CrossPromotion_Exit":
                {
                    // The exit button also calls SetCapsuleUI after closing the cross-promotion
                    // popup. CrossPromotion_FreeDownLoad below only closes it.
                    CrossPromotion_Popup.SetActive(false);
                    SetCapsuleUI();
                }
                break;
            case "CrossPromotion_FreeDownLoad":
                {
                    CrossPromotion_Popup.SetActive(false);
                }
                break;
            case "HP":
            case "My_info_btn":
            case "MyInfoBtn":
                {
                    // SetMyInfo fills the info panel before it is shown, so the labels are current
                    // when the panel appears. The blur applied here is removed by info_back_btn.
                    SetMyInfo();
                    m_pMyInfo.SetActive(true);
                    uiBaseOnBlur(2);
                }
                break;
            case "info_back_btn":
                {
                    m_pMyInfo.SetActive(false);
                    // Closing the info panel removes the blur and requests the band banner again.
                    uiBaseOffBlur();
                    Singleton<FHADs>.Instance.m_AdCombine.Combine_Show(AD_TYPE.BANNER, ADMOB_TYPE.BAND, false);
                }
                break;
            case "Button_RandomAds":
                {
                    // FreeMultiMoney is passed as the callback for the video ad, so anything that
                    // follows the ad happens in that method and not in this handler.
                    CytarenSdk.ShowVideoAd(FreeMultiMoney);
                }
                break;
            case "CoolingOff_Btn":
                Application.OpenURL(_coolingOffUrl);
                break;

            case "Pack_item_btn":
                m_pPackagePopup.SetActive(true);
                // The cooling-off button is hidden first and shown again only for language 0.
                // Reopening the package popup after a language change therefore always matches the
                // current language.
                GetUIGameObject("CoolingOff_Btn").SetActive(false);

                if (SingleTon.MyChar.m_wLanguage == 0)
                {
                    GetUIGameObject("CoolingOff_Btn").SetActive(true);
                }
                uiBaseOnBlur(2);
                break;
            // Each Package_0N_Buy button passes its number, 1 to 3, to PackageBuy.
            case "Package_01_Buy":
                PackageBuy(1);
                break;
            case "Package_02_Buy":
                PackageBuy(2);
                break;
            case "Package_03_Buy":
                PackageBuy(3);
                break;
            case "Button_Close":
                m_pPackagePopup.SetActive(false);
                uiBaseOffBlur();
                break;

            case "Button_Release":
                {
                    // Map_Ads for the current map is the threshold compared with g_SuccessFish. At
                    // or above it, the tap shows an ad and the release runs 0.4 s later through
                    // Invoke. Below it, Button_Release runs at once. Example: if Map_Ads returns 3
                    // and g_SuccessFish is 3, the ad path runs and the counter drops to 0.
                    if (Map_Ads(m_pMyChar.m_wMapID) <= GlobalData.g_SuccessFish)
                    {
                        // m_bFlagCheck blocks repeat taps while the ad is pending. While it is set
                        // and the threshold is met, a tap releases nothing from either branch.
                        if (!m_bFlagCheck)
                        {
                            Singleton<FHAdblix>.Instance.ActivityUserRetentionAdView("AdMob_FishRelease");
                            Singleton<FHADs>.Instance.m_AdCombine.Combine_Show(AD_TYPE.BANNER, ADMOB_TYPE.FULL, true);
                            // Invoke looks the method up by this string, so renaming
                            // Button_ReleaseAd without changing the string means the delayed call
                            // never reaches it.
                            Invoke("Button_ReleaseAd", 0.4f);
                            m_bFlagCheck = true;
                            // The success counter is reset only on the ad path, so the next ad
                            // needs a full new run of successes up to the threshold.
                            GlobalData.g_SuccessFish = 0;
                        }
                    }
                    else
                        Button_Release();
                }
                break;
            case "Button_Sell":
                {
                    // Sell uses the same ad gate as Button_Release, with the delayed call going to
                    // Button_SellAd.
                    if (Map_Ads(m_pMyChar.m_wMapID) <= GlobalData.g_SuccessFish)
                    {
                        if (!m_bFlagCheck)
                        {
                            Singleton<FHAdblix>.Instance.ActivityUserRetentionAdView("AdMob_FishSell");
                            Singleton<FHADs>.Instance.m_AdCombine.Combine_Show(AD_TYPE.BANNER, ADMOB_TYPE.FULL, true);
                            Invoke("Button_SellAd", 0.4f);
                            m_bFlagCheck = true;
                            GlobalData.g_SuccessFish = 0;
                        }

                    }
                    else
                    {
                        Button_Sell();
                    }
                }
                break;
            case "Button_add":
                {
                    // Add uses the same gate again, but both paths end in Button_Add. The ad path
                    // only delays it by 0.4 s and resets the counter.
                    if (Map_Ads(m_pMyChar.m_wMapID) <= GlobalData.g_SuccessFish)
                    {
                        if (!m_bFlagCheck)
                        {
                            Singleton<FHAdblix>.Instance.ActivityUserRetentionAdView("AdMob_FishAdd");
                            Singleton<FHADs>.Instance.m_AdCombine.Combine_Show(AD_TYPE.BANNER, ADMOB_TYPE.FULL, true);
                            Invoke("Button_Add", 0.4f);
                            m_bFlagCheck = true;
                            GlobalData.g_SuccessFish = 0;
                        }
                    }
                    else
                    {
                        Button_Add();
                    }
                }
                break;
            case "Button_Share":
                {
                    // The screenshot is taken first. Then the screenshot quest counter goes up and
                    // QuestStateCheck refreshes the quest state from the new count.
                    ViewScreenShotLogo();
                    GlobalData.QuestCountUp((int)QUEST_TYPE.SCR, 0);
                    QuestStateCheck();
                }
                break;
            case "Pause_btn":
                {
                    // An interstitial is requested on every pause tap, before the branch on secret
                    // mode.
                    CytarenSdk.Instance.ShowInterstitial();

                    // Outside secret mode the menu always opens. In secret mode, a phase above 0
                    // makes the tap toggle the menu, and phase 0 makes it leave secret mode.
                    if (m_pMyChar.SecretMode == false)
                    {
                        GlobalData.g_IsOnMenu = true;
                        uiBaseOnMenu();
                    }
                    else
                    {
                        if (m_nPhase > 0)
                        {
                            if (m_pMenu.activeSelf)
                            {
                                uiBaseOffMenu();
                            }
                            else
                            { 
                                GlobalData.g_IsOnMenu = true;
                                uiBaseOnMenu();
                            }
                        }
                        else
                        {
                            // Leaving secret mode shows a full ad and clears the secret, retry and
                            // menu flags. SecretModeBack then runs 0.4 s later through Invoke,
                            // found by its string name.
                            Singleton<FHAdblix>.Instance.ActivityUserRetentionAdView("AdMob_SecretExit");
                            Singleton<FHADs>.Instance.m_AdCombine.Combine_Show(AD_TYPE.BANNER, ADMOB_TYPE.FULL, true);

                            m_pMyChar.SecretMode = false;
                            m_pMyChar.m_flagRetry = false;
                            GlobalData.g_IsOnMenu = false;
                            Invoke("SecretModeBack", 0.4f);
                            // This return skips the trailing click sound and the
                            // base.OnUIEventResult call, but only for this exit from secret mode.
                            return;
                        }
                    }
                }
                break;
            case "reward_btn":
                {
                    // Two entry paths share the same reward roll. With m_flagOnePunch set, every
                    // tap rolls a reward without needing fish. Otherwise the roll happens only
                    // when exactly 5 reward fish are collected, and those 5 are spent. Only the
                    // fish path logs the ad view and shows the full ad afterwards.
                    if (m_pMyChar.m_flagOnePunch == true)
                    {
                        // m_rewardClickNum is raised before the roll, so the secret chance below
                        // is always computed with a value of at least 1.
                        m_pMyChar.m_rewardClickNum++;
                        m_pUILabelRewardFishCount.text = m_pMyChar.m_wRewardFishCount.ToString() + "/5";

                        // Alpha 0 and the disabled tweens stop the reward-ready animation, and the
                        // count label returns to unit scale.
                        m_pTweenRewardIcon.GetComponent<UISprite>().alpha = 0;
                        m_pTweenRewardIcon.enabled = false;
                        m_pTweenRewardCount.transform.localScale = Vector3.one;
                        m_pTweenRewardCount.enabled = false;

                        GlobalData.QuestCountUp((int)QUEST_TYPE.GIFT, 0);
                        QuestStateCheck();

                        // Players who already have the secret open, or who are below level 10, can
                        // only win money or fish food. The secret roll is skipped for them.
                        if (m_pMyChar.m_flagOpenSecret || m_pMyChar.m_wLevel < 10)
                        {
                            // Range(0, 100) < 50 is true for results 0 to 49, which is half of the
                            // 100 possible results.
                            if (UnityEngine.Random.Range(0, 100) < 50)
                            {
                                // Integer Range excludes its maximum, so the amount is 200 to 500
                                // inclusive. It fits in a ushort before being added to m_dwMoney
                                // and saved.
                                ushort wMoney = (ushort)UnityEngine.Random.Range(200, 501);
                                m_pMyChar.m_dwMoney += wMoney;
                                m_pMyChar.SaveMoney();

                                SetTopUI();
                                m_pMessageTemplate = GlobalData.g_MessageTemplateMgr.GetTemplate((ushort)MESSAGE.REWARD_OK);
                                uiBasePopup(m_pMessageTemplate.m_szDesc[m_pMyChar.m_wLanguage], true, wMoney, false, false, false, false, false, false, false);
                            }
                            else
                            {
                                // The food amount comes from one roll of 0 to 99. Results 0 to 59
                                // give 1 (60%), 60 to 94 give 2 (35%), and 95 to 99 give 3 (5%).
                                // The roll variable is reused to hold the amount.
                                ushort wCount = (ushort)UnityEngine.Random.Range(0, 100);

                                if (wCount < 60)
                                    wCount = 1;
                                else if (wCount < 95)
                                    wCount = 2;
                                else
                                    wCount = 3;

                                // The fish food count lives on the aqua slot manager and is saved
                                // there through OnDataSave, not through the player's save calls.
                                GlobalData.g_AquaSlotTemplateMgr.m_FishFood += wCount;
                                GlobalData.g_AquaSlotTemplateMgr.OnDataSave();
                                m_pMessageTemplate = GlobalData.g_MessageTemplateMgr.GetTemplate((ushort)MESSAGE.FOOD);
                                uiBasePopup(m_pMessageTemplate.m_szDesc[m_pMyChar.m_wLanguage], true, wCount, true, false, false, false, false, false, false);
                            }
                        }
                        else
                        {
                            // The secret chance grows with m_rewardClickNum. Range(0, 90) gives 0
                            // to 89, and a normal reward needs a result above 30 times the clicks.
                            // With 1 click that is 31 to 89 (59 of 90); with 2 clicks it is 61 to
                            // 89 (29 of 90). With 3 or more clicks no result qualifies, so the
                            // secret always opens.
                            if (UnityEngine.Random.Range(0, 90) > 30 * m_pMyChar.m_rewardClickNum)
                            {
                                if (UnityEngine.Random.Range(0, 100) < 50)
                                {
                                    ushort wMoney = (ushort)UnityEngine.Random.Range(200, 501);
                                    m_pMyChar.m_dwMoney += wMoney;
                                    m_pMyChar.SaveMoney();

                                    SetTopUI();
                                    m_pMessageTemplate = GlobalData.g_MessageTemplateMgr.GetTemplate((ushort)MESSAGE.REWARD_OK);
                                    uiBasePopup(m_pMessageTemplate.m_szDesc[m_pMyChar.m_wLanguage], true, wMoney, false, false, false, false, false, false, false);
                                }
                                else
                                {
                                    ushort wCount = (ushort)UnityEngine.Random.Range(0, 100);

                                    if (wCount < 60)
                                        wCount = 1;
                                    else if (wCount < 95)
                                        wCount = 2;
                                    else
                                        wCount = 3;

                                    GlobalData.g_AquaSlotTemplateMgr.m_FishFood += wCount;
                                    GlobalData.g_AquaSlotTemplateMgr.OnDataSave();
                                    m_pMessageTemplate = GlobalData.g_MessageTemplateMgr.GetTemplate((ushort)MESSAGE.FOOD);
                                    uiBasePopup(m_pMessageTemplate.m_szDesc[m_pMyChar.m_wLanguage], true, wCount, true, false, false, false, false, false, false);
                                }
                            }
                            else
                            {
                                // Opening the secret resets the click count to 0 and sets the open
                                // flag. It also sets an end time 600 seconds after UnbiasedTime's
                                // current time, then calls SaveFlagOpenSecret.
                                m_pMyChar.m_rewardClickNum = 0;
                                m_pMyChar.m_flagOpenSecret = true;
                                m_pMyChar.m_SecretOpenEndTimestamp = UnbiasedTime.Instance.Now().AddSeconds(600d);
                                m_pMyChar.SaveFlagOpenSecret();

                                // The secret button is shown and its off version hidden. The popup
                                // uses SELECT_SUCCESS, so confirming it in Select_OK_btn enters
                                // secret mode and reloads the Fishing scene.
                                m_pSecretBtn.SetActive(true);
                                m_pSecretOffBtn.SetActive(false);
                                m_pMessageTemplate = GlobalData.g_MessageTemplateMgr.GetTemplate((ushort)MESSAGE.SECRET_OPEN);
                                uiBaseSelectPopup(m_pMessageTemplate.m_szDesc[m_pMyChar.m_wLanguage], FightingScene.SELECT_SUCCESS);

                                GlobalData.QuestCountUp((int)QUEST_TYPE.DOOR, 0);
                                QuestStateCheck();
                            }
                        }

                        // Whatever was won, the reward button switches to its off look, its scale
                        // effect is disabled, and m_flagOnFullBanner is set. The click count is
                        // saved last, so a reset to 0 on the secret path is what gets stored.
                        m_pRewardButtonOff.SetActive(true);
                        m_pRewardButtonSpriteCoin.SetActive(false);
                        m_pRewardButton.GetComponent<UIButtonScale>().enabled = false;
                        m_flagOnFullBanner = true;
                        m_pMyChar.SaveRewardClickNum();
                    }
                    else
                    {
                        // Exactly 5 fish are required; any other count gives no reward for this
                        // tap.
                        if (m_pMyChar.m_wRewardFishCount == 5)
                        {
                            m_pMyChar.m_rewardClickNum++;
                            // Subtracting 5 from exactly 5 leaves 0, which is saved and then shown
                            // as 0/5.
                            m_pMyChar.m_wRewardFishCount -= 5;
                            m_pMyChar.SaveRewardFishCount();
                            m_pUILabelRewardFishCount.text = m_pMyChar.m_wRewardFishCount.ToString() + "/5";

                            m_pTweenRewardIcon.GetComponent<UISprite>().alpha = 0;
                            m_pTweenRewardIcon.enabled = false;
                            m_pTweenRewardCount.transform.localScale = Vector3.one;
                            m_pTweenRewardCount.enabled = false;

                            GlobalData.QuestCountUp((int)QUEST_TYPE.GIFT, 0);
                            QuestStateCheck();

                            // This is the same level and open-secret test as the m_flagOnePunch
                            // path, with the same money, food and secret odds below.
                            if (m_pMyChar.m_flagOpenSecret || m_pMyChar.m_wLevel < 10)
                            {
                                if (UnityEngine.Random.Range(0, 100) < 50)
                                {
                                    ushort wMoney = (ushort)UnityEngine.Random.Range(200, 501);
                                    m_pMyChar.m_dwMoney += wMoney;
                                    m_pMyChar.SaveMoney();

                                    SetTopUI();
                                    m_pMessageTemplate = GlobalData.g_MessageTemplateMgr.GetTemplate((ushort)MESSAGE.REWARD_OK);
                                    uiBasePopup(m_pMessageTemplate.m_szDesc[m_pMyChar.m_wLanguage], true, wMoney, false, false, false, false, false, false, false);
                                }
                                else
                                {
                                    ushort wCount = (ushort)UnityEngine.Random.Range(0, 100);

                                    if (wCount < 60)
                                        wCount = 1;
                                    else if (wCount < 95)
                                        wCount = 2;
                                    else
                                        wCount = 3;

                                    GlobalData.g_AquaSlotTemplateMgr.m_FishFood += wCount;
                                    GlobalData.g_AquaSlotTemplateMgr.OnDataSave();
                                    m_pMessageTemplate = GlobalData.g_MessageTemplateMgr.GetTemplate((ushort)MESSAGE.FOOD);
                                    uiBasePopup(m_pMessageTemplate.m_szDesc[m_pMyChar.m_wLanguage], true, wCount, true, false, false, false, false, false, false);
                                }
                            }
                            else
                            {

                                // The secret odds are the same as above: above 30 times the clicks
                                // on a 0 to 89 roll keeps a normal reward, so 3 or more clicks
                                // always open the secret.
                                if (UnityEngine.Random.Range(0, 90) > 30 * m_pMyChar.m_rewardClickNum)
                                {
                                    if (UnityEngine.Random.Range(0, 100) < 50)
                                    {
                                        ushort wMoney = (ushort)UnityEngine.Random.Range(200, 501);
                                        m_pMyChar.m_dwMoney += wMoney;
                                        m_pMyChar.SaveMoney();

                                        SetTopUI();
                                        m_pMessageTemplate = GlobalData.g_MessageTemplateMgr.GetTemplate((ushort)MESSAGE.REWARD_OK);
                                        uiBasePopup(m_pMessageTemplate.m_szDesc[m_pMyChar.m_wLanguage], true, wMoney, false, false, false, false, false, false, false);
                                    }
                                    else
                                    {
                                        ushort wCount = (ushort)UnityEngine.Random.Range(0, 100);

                                        if (wCount < 60)
                                            wCount = 1;
                                        else if (wCount < 95)
                                            wCount = 2;
                                        else
                                            wCount = 3;

                                        GlobalData.g_AquaSlotTemplateMgr.m_FishFood += wCount;
                                        GlobalData.g_AquaSlotTemplateMgr.OnDataSave();
                                        m_pMessageTemplate = GlobalData.g_MessageTemplateMgr.GetTemplate((ushort)MESSAGE.FOOD);
                                        uiBasePopup(m_pMessageTemplate.m_szDesc[m_pMyChar.m_wLanguage], true, wCount, true, false, false, false, false, false, false);
                                    }
                                }
                                else
                                {
                                    m_pMyChar.m_rewardClickNum = 0;
                                    m_pMyChar.m_flagOpenSecret = true;
                                    m_pMyChar.m_SecretOpenEndTimestamp = UnbiasedTime.Instance.Now().AddSeconds(600d);
                                    m_pMyChar.SaveFlagOpenSecret();

                                    m_pSecretBtn.SetActive(true);
                                    m_pSecretOffBtn.SetActive(false);
                                    m_pMessageTemplate = GlobalData.g_MessageTemplateMgr.GetTemplate((ushort)MESSAGE.SECRET_OPEN);
                                    uiBaseSelectPopup(m_pMessageTemplate.m_szDesc[m_pMyChar.m_wLanguage], FightingScene.SELECT_SUCCESS);

                                    GlobalData.QuestCountUp((int)QUEST_TYPE.DOOR, 0);
                                    QuestStateCheck();
                                }
                            }

                            m_pRewardButtonOff.SetActive(true);
                            m_pRewardButtonSpriteCoin.SetActive(false);
                            m_pRewardButton.GetComponent<UIButtonScale>().enabled = false;
                            m_flagOnFullBanner = true;

                            // Only this fish-count path logs the view and shows the full ad, after
                            // the reward popup has already been opened.
                            Singleton<FHAdblix>.Instance.ActivityUserRetentionAdView("AdMob_Get5Fish");
                            Singleton<FHADs>.Instance.m_AdCombine.Combine_Show(AD_TYPE.BANNER, ADMOB_TYPE.FULL, true);

                            m_pMyChar.SaveRewardClickNum();
                        }
                    }
                }
                break;
            case "Ad_shop_btn":
                {
                    SingleTon.MyChar.m_flagViewShopAD = true;
                    GlobalData.OnFXSoundPlay((int)SOUND_LIST.SFX_CLICK, gameObject, 1f);
                    SingleTon.MyChar.m_szSceneName = "Fishing";
                    GlobalData.OnNextScene("Shop", false, "Fishing");
                }
                break;
            case "Shop_btn":
                {
                    GlobalData.OnFXSoundPlay((int)SOUND_LIST.SFX_CLICK, gameObject, 1f);
                    if (pGameObject.name == "Shop_btn")
                    {
                        GlobalData.g_IsOnMenu = false;
                    }
                    // uiBaseChangeSceneNumber is set before the phase check because the
                    // SELECT_Machine branch of Select_OK_btn reads it to pick the scene once the
                    // player confirms giving up.
                    uiBaseChangeSceneNumber = FightingScene.MOVE_SHOP;
                    // While a round is running (m_nPhase above 0), the move needs the give-up
                    // confirmation. At phase 0 the shop opens at once, after the band banner call
                    // and the scene log.
                    if (m_nPhase > 0)
                    {
                        m_pMessageTemplate = GlobalData.g_MessageTemplateMgr.GetTemplate((ushort)MESSAGE.GIVEUP);
                        uiBaseSelectPopup(m_pMessageTemplate.m_szDesc[m_pMyChar.m_wLanguage], FightingScene.SELECT_Machine);
                    }
                    else
                    {
                        Singleton<FHADs>.Instance.m_AdCombine.Combine_Show(AD_TYPE.BANNER, ADMOB_TYPE.BAND, false);
                        Singleton<FHAdblix>.Instance.ActivityUserRetentionScene("Shop_Select");
                        GlobalData.OnNextScene("Shop", false, "Fishing");
                    }
                }
                break;
            case "Aqua_btn":
                {
                    GlobalData.OnFXSoundPlay((int)SOUND_LIST.SFX_CLICK, gameObject, 1f);
                    GlobalData.g_IsOnMenu = false;
                    GlobalData.OnNextScene("Aqua_select", false, "Fishing");
                }
                break;
            case "aqua":
                {
                    // This follows the same pattern as Shop_btn with MOVE_AQUA, and a confirmed
                    // move lands on Aqua_select.
                    uiBaseChangeSceneNumber = FightingScene.MOVE_AQUA;
                    if (m_nPhase > 0)
                    {
                        m_pMessageTemplate = GlobalData.g_MessageTemplateMgr.GetTemplate((ushort)MESSAGE.GIVEUP);
                        uiBaseSelectPopup(m_pMessageTemplate.m_szDesc[m_pMyChar.m_wLanguage], FightingScene.SELECT_Machine);
                    }
                    else
                    {
                        GlobalData.OnFXSoundPlay((int)SOUND_LIST.SFX_CLICK, gameObject, 1f);
                        Singleton<FHADs>.Instance.m_AdCombine.Combine_Show(AD_TYPE.BANNER, ADMOB_TYPE.BAND, false);

                        GlobalData.OnNextScene("Aqua_select", false, "Fishing");
                    }
                }
                break;

            case "Button_Retry":
                {
                    // m_bFlagCheck is set on the online path only, so further retry taps are
                    // ignored while the ad runs, but not after the offline message.
                    if (!m_bFlagCheck)
                    {
                        if (Application.internetReachability != NetworkReachability.NotReachable)
                        {
                            m_bFlagCheck = true;
                            Singleton<FHPlatform>.Instance.AnalyticsLogScreen("ADRetry_Click");
                            Singleton<FHAdblix>.Instance.ActivityUserRetentionAdView("AdMob_Retry");
                            Singleton<FHADs>.Instance.m_AdCombine.Combine_Show(AD_TYPE.BANNER, ADMOB_TYPE.FULL, true);
                            // ADRetry_complete is set right after the full ad is requested. The
                            // retry itself is not started in this handler.
                            GlobalData.ADRetry_complete = true;
                        }
                        else
                        {
                            m_pMessageTemplate = GlobalData.g_MessageTemplateMgr.GetTemplate((ushort)MESSAGE.ADDIES_NETWORK);
                            uiBasePopup(m_pMessageTemplate.m_szDesc[m_pMyChar.m_wLanguage], false, 0, false, false, false, false, false, false, false);
                        }
                    }
                }
                break;
            case "Button_GiveUp":
                {
                    // ADRetry is cleared before GiveUp, so the give-up path runs with retry turned
                    // off.
                    GlobalData.ADRetry = false;
                    GiveUp();
                }
                break;
            case "Select_OK_btn":
                {
                    // Each branch below handles one select type, and only the branch equal to
                    // m_wSelectType runs. An unmatched type does nothing here.
                    if (m_wSelectType == FightingScene.SELECT_Machine)
                    {
                        Singleton<FHADs>.Instance.m_AdCombine.Combine_Show(AD_TYPE.BANNER, ADMOB_TYPE.BAND, false);
                        // Secret mode is switched off for every confirmed move, whichever scene it
                        // leads to.
                        m_pMyChar.SecretMode = false;

                        // Each MOVE_ value maps to one scene; the challenge state below is reset
                        // after it.
                        switch (uiBaseChangeSceneNumber)
                        {
                            case FightingScene.MOVE_MAP:
                                GlobalData.OnNextScene("MapSelect", false, "Fishing");
                                break;
                            case FightingScene.MOVE_SHOP:
                                GlobalData.OnNextScene("Shop", false, "Fishing");
                                break;
                            case FightingScene.MOVE_BOOK:
                                GlobalData.OnNextScene("FishBook", false, "Fishing");
                                break;
                            case FightingScene.MOVE_AQUA:
                                GlobalData.OnNextScene("Aqua_select", false, "Fishing");
                                break;
                            case FightingScene.MOVE_SMELT:
                                // MOVE_SMELT leads to the Shop scene, the same target as
                                // MOVE_SHOP.
                                GlobalData.OnNextScene("Shop", false, "Fishing");
                                break;
                            case FightingScene.MOVE_TREASUREBOOK:
                                GlobalData.OnNextScene("Treasure_Book", false, "Fishing");
                                break;
                            case FightingScene.MOVE_Language:
                                GlobalData.OnNextScene("Language", false, "Fishing");
                                break;
                            case FightingScene.MOVE_Main:
                                GlobalData.OnNextScene("Lobby", false, string.Empty);
                                break;
                        }
                        m_pMyChar.m_flagChallenge = false;
                        m_pMyChar.m_wChallengeCount = 1;
                    }
                    else if (m_wSelectType == FightingScene.SELECT_Game_Escape)
                    {
                        // The band banner call runs only while m_isShowBandBanner is set.
                        if (Singleton<FHADs>.Instance.m_AdCombine.m_isShowBandBanner)
                        {
                            Singleton<FHADs>.Instance.m_AdCombine.Combine_Show(AD_TYPE.BANNER, ADMOB_TYPE.BAND, false);
                        }
                        // OnApplicationQuit is called directly before Process.Kill, because Kill
                        // ends the process at once and Unity's normal quit sequence would not call
                        // it.
                        OnApplicationQuit();
                        System.Diagnostics.Process.GetCurrentProcess().Kill();
                    }
                    else if (m_wSelectType == FightingScene.SELECT_GOOGLE_PLAY)
                    {
                        CloseSelectPopup();
                        Application.OpenURL(_appMarketUrl);
                    }
                    else if (m_wSelectType == FightingScene.SELECT_USER_LOAD)
                    {
                        CloseSelectPopup();
                        // uiBaseSyncSave is cleared before AutoLoad is started, after the select
                        // popup has closed.
                        uiBaseSyncSave = false;
                        Singleton<FHPlatform>.Instance.AutoLoad();
                    }
                    else if (m_wSelectType == FightingScene.SELECT_SIGN_OUT)
                    {
                        CloseSelectPopup();
                        // Signing out comes first, so the platform user id and name stored are
                        // those left after it. Menu, challenge, retry and camera flags are reset
                        // so the next session starts clean.
                        Singleton<FHPlatform>.Instance.SignOut();
                        SecurityPlayerPrefs.UserID = Social.Active.localUser.id;
                        SecurityPlayerPrefs.UserName = Social.Active.localUser.userName;
                        m_pMyChar.SaveUserID();

                        uiBaseOffMenu();
                        m_pMyChar.m_flagChallenge = false;
                        m_pMyChar.m_wChallengeCount = 1;
                        m_pMyChar.m_flagRetry = false;
                        m_pMyChar.m_flagFightingCameraAni = true;
                        GlobalData.g_IsOnMenu = false;
                        UnityEngine.SceneManagement.SceneManager.LoadScene("Logo");
                    }
                    else if (m_wSelectType == 6)
                    {
                        CloseCsPopup();
                        VelrovoCS("Fishing");
                    }
                    else if (m_wSelectType == FightingScene.SELECT_SUCCESS)
                    {
                        // Entering secret mode sets the flag, clears the retry and menu flags, and
                        // reloads Fishing with an empty back target. These are the same steps
                        // Secret_btn takes, minus the analytics call.
                        GlobalData.g_IsOnMenu = false;
                        m_pMyChar.SecretMode = true;
                        m_pMyChar.m_flagRetry = false;
                        GlobalData.OnNextScene("Fishing", false, string.Empty);
                    }
                    else if (m_wSelectType == FightingScene.SELECT_BOAT_SHOP)
                    {
                        // Online, a video ad is requested and the select popup stays open.
                        // Offline, the popup is closed first and the network message is shown.
                        if (Application.internetReachability != NetworkReachability.NotReachable)
                        {
                            Singleton<FHPlatform>.Instance.AnalyticsLogScreen("ADBoat_Click");
                            Singleton<FHADs>.Instance.m_AdCombine.Combine_Show(AD_TYPE.VIDEO, ADMOB_TYPE.BAND, false);
                        }
                        else
                        {
                            CloseSelectPopup();
                            m_pMessageTemplate = GlobalData.g_MessageTemplateMgr.GetTemplate((ushort)MESSAGE.NETWORK);
                            uiBasePopup(m_pMessageTemplate.m_szDesc[m_pMyChar.m_wLanguage], false, 0, false, false, false, false, false, false, false);
                        }
                    }
                    else if (m_wSelectType == FightingScene.SELECT_GAME)
                    {
                        // Both popups close, then the player is flagged for a coin check and a
                        // one-chance coin purchase before the Shop scene loads with Fishing as the
                        // scene to return to.
                        CloseOpenOneChancePopup();
                        CloseSelectPopup();
                        SingleTon.MyChar.m_szSceneName = "Fishing";
                        m_pMyChar.m_flagCheckCoin = true;
                        m_pMyChar.OneChanceBuyCoin = true;
                        GlobalData.OnNextScene("Shop", false, "Fishing");
                    }
                    else if (m_wSelectType == FightingScene.SELECT_GAME_EXIT)
                    {
                        CloseSelectPopup();
                        CloseOpenOneChancePopup();
                    }
                    else if (m_wSelectType == FightingScene.SELECT_BUFF_ING)
                    {
                        // Confirming an active buff turns it off: the fill goes back to 1, the
                        // particle is hidden, and its show flag is saved as false. Codes 101, 102
                        // and 103 match the codes that stk_buff, xp_buff and coin_buff pass.
                        switch (m_wBuffType)
                        {
                            case 101:
                                m_pSpriteSTKBuff.fillAmount = 1;
                                m_pSTKBuffParticle.SetActive(false);
                                m_pMyChar.isShowCapsuleItemSTime = false;
                                m_pMyChar.SaveCapsuleItemSTime();
                                break;
                            case 102:
                                m_pSpriteXPBuff.fillAmount = 1;
                                m_pXPBuffParticle.SetActive(false);
                                m_pMyChar.isShowCapsuleItemXP = false;
                                m_pMyChar.SaveCapsuleItemXP();
                                break;
                            case 103:
                                m_pSpriteCoinBuff.fillAmount = 1;
                                m_pCoinBuffParticle.SetActive(false);
                                m_pMyChar.isShowCapsuleItemCoin = false;
                                m_pMyChar.SaveCapsuleItemCoin();
                                break;
                        }
                        if (m_pBuffSelectPopup.activeSelf)
                        {
                            m_pBuffSelectPopup.SetActive(false);
                            uiBaseOffBlur();
                        }
                    }
                    else if (m_wSelectType == FightingScene.SELECT_BUFF_SELECT)
                    {
                        // This reverses the branch above. A fill of 0 marks the buff as in use,
                        // which is exactly what the buff buttons test to choose between the ING
                        // and SELECT popups.
                        switch (m_wBuffType)
                        {
                            case 101:
                                m_pSpriteSTKBuff.fillAmount = 0;
                                m_pSTKBuffParticle.SetActive(true);
                                m_pMyChar.isShowCapsuleItemSTime = true;
                                m_pMyChar.SaveCapsuleItemSTime();
                                break;
                            case 102:
                                m_pSpriteXPBuff.fillAmount = 0;
                                m_pXPBuffParticle.SetActive(true);
                                m_pMyChar.isShowCapsuleItemXP = true;
                                m_pMyChar.SaveCapsuleItemXP();
                                break;
                            case 103:
                                m_pSpriteCoinBuff.fillAmount = 0;
                                m_pCoinBuffParticle.SetActive(true);
                                m_pMyChar.isShowCapsuleItemCoin = true;
                                m_pMyChar.SaveCapsuleItemCoin();
                                break;
                        }

                        if (m_pBuffSelectPopup.activeSelf)
                        {
                            m_pBuffSelectPopup.SetActive(false);
                            uiBaseOffBlur();
                        }
                    }
                    else if (m_wSelectType == FightingScene.SELECT_BUFF_BUY)
                    {
                        // A purchase needs both a white price label and at least 8 multi money. It
                        // costs 8 and sets the buff's count to 10 in the off state. Example: 20
                        // multi money leaves 12, and the label shows 10. If either check fails,
                        // nothing is bought, but the popup still closes.
                        if (m_pBuffBuyPrice.color == Color.white && m_pMyChar.m_dwMultiMoney >= 8)
                        {
                            m_pMyChar.m_dwMultiMoney -= 8;
                            m_pMyChar.SaveMultiMoney();
                            SetTopUI();

                            switch (m_wBuffType)
                            {
                                case 101:
                                    m_pMyChar.CapsuleItemSTime = 10;
                                    m_pUILabelSTKBuff.text = m_pMyChar.CapsuleItemSTime.ToString();
                                    m_pMyChar.isShowCapsuleItemSTime = false;
                                    m_pMyChar.SaveCapsuleItemSTime();
                                    break;
                                case 102:
                                    m_pMyChar.CapsuleItemXP = 10;
                                    m_pUILabelXPBuff.text = m_pMyChar.CapsuleItemXP.ToString();
                                    m_pMyChar.isShowCapsuleItemXP = false;
                                    m_pMyChar.SaveCapsuleItemXP();
                                    break;
                                case 103:
                                    m_pMyChar.CapsuleItemCoin = 10;
                                    m_pUILabelCoinBuff.text = m_pMyChar.CapsuleItemCoin.ToString();
                                    m_pMyChar.isShowCapsuleItemCoin = false;
                                    m_pMyChar.SaveCapsuleItemCoin();
                                    break;
                            }
                        }
                        // The OK color is reset to white whether or not the purchase went through.
                        m_pBuffOk.color = Color.white;
                        if (m_pBuffSelectPopup.activeSelf)
                        {
                            m_pBuffSelectPopup.SetActive(false);
                            uiBaseOffBlur();
                        }

                    }
                    else if (m_wSelectType == FightingScene.SELECT_BIG_SALE)
                    {
                        CloseSelectPopup();
                        SingleTon.MyChar.BigSaleShopMove = true;
                        SingleTon.MyChar.m_szSceneName = "Fishing";
                        GlobalData.OnNextScene("Shop", false, "Fishing");
                    }
                    else if (m_wSelectType == FightingScene.GOTO_PROJEK)
                    {
                        CloseSettingPopup();
                    }
                }
                break;
            case "Select_OK2_btn":
                {
                    // Select_OK2_btn acts only while the CS popup flag is set. At other times the
                    // tap just reaches the click sound and base call.
                    if (m_flagCsPopup)
                    {
                        CloseCsPopup();
                        GlobalData.OnFXSoundPlay((int)SOUND_LIST.SFX_CLICK, gameObject, 1f);
                        VelrovoCs2();
                    }
                }
                break;
            case "Select_Cancel_btn":
                {
                    // The CS popup takes priority: if its flag is set, Cancel only closes it.
                    // Otherwise the buff popup is closed for the three buff select types, and the
                    // select popup is always closed.
                    if (m_flagCsPopup)
                    {
                        CloseCsPopup();
                        GlobalData.OnFXSoundPlay((int)SOUND_LIST.SFX_CLICK, gameObject, 1f);
                    }
                    else
                    {
                        if (m_wSelectType == FightingScene.SELECT_BUFF_SELECT ||
                            m_wSelectType == FightingScene.SELECT_BUFF_BUY ||
                            m_wSelectType == FightingScene.SELECT_BUFF_ING)
                        {
                            if (m_pBuffSelectPopup.activeSelf)
                            {
                                m_pBuffSelectPopup.SetActive(false);
                                uiBaseOffBlur();
                            }
                            m_pBuffOk.color = Color.white;
                        }

                        CloseSelectPopup();
                        GlobalData.OnFXSoundPlay((int)SOUND_LIST.SFX_CLICK, gameObject, 1f);
                    }
                }
                break;
            case "stk_buff":
                {
                    // With m_flagOnePunch set, each tap also adds 100000 money and saves it before
                    // the buff popup logic runs.
                    if (SingleTon.MyChar.m_flagOnePunch)
                    {
                        m_pMyChar.m_dwMoney += 100000;
                        m_pMyChar.SaveMoney();
                        SetTopUI();
                    }

                    // The popup is chosen as follows. With no count left, message 2 opens with
                    // SELECT_BUFF_BUY. With a count and a fill of 0 (buff in use), message 79
                    // opens with SELECT_BUFF_ING. Any other fill gives message 80 with
                    // SELECT_BUFF_SELECT.
                    if (m_pMyChar.CapsuleItemSTime > 0)
                    {
                        if (m_pSpriteSTKBuff.fillAmount == 0)
                        {
                            uibaseBuffSelectPopup(GlobalData.g_MessageTemplateMgr.GetTemplate(79, m_pMyChar.m_wLanguage),
                       GlobalData.g_UITemplateMgr.GetTemplate(101, m_pMyChar.m_wLanguage), 101, FightingScene.SELECT_BUFF_ING);
                        }
                        else
                        {
                            uibaseBuffSelectPopup(GlobalData.g_MessageTemplateMgr.GetTemplate(80, m_pMyChar.m_wLanguage),
                        GlobalData.g_UITemplateMgr.GetTemplate(101, m_pMyChar.m_wLanguage), 101, FightingScene.SELECT_BUFF_SELECT);
                        }
                    }
                    else
                    {
                        uibaseBuffSelectPopup(GlobalData.g_MessageTemplateMgr.GetTemplate(2, m_pMyChar.m_wLanguage),
                        GlobalData.g_UITemplateMgr.GetTemplate(101, m_pMyChar.m_wLanguage), 101, FightingScene.SELECT_BUFF_BUY);
                    }
                } break;
            case "xp_buff":
                {
                    if (SingleTon.MyChar.m_flagOnePunch)
                    {
                        // The XP button's m_flagOnePunch extra is 1000000 multi money, saved
                        // before the same three-way popup choice as stk_buff.
                        m_pMyChar.m_dwMultiMoney += 1000000;
                        m_pMyChar.SaveMultiMoney();
                        SetTopUI();
                    }

                    if (m_pMyChar.CapsuleItemXP > 0)
                    {
                        if (m_pSpriteXPBuff.fillAmount == 0)
                        {
                            uibaseBuffSelectPopup(GlobalData.g_MessageTemplateMgr.GetTemplate(79, m_pMyChar.m_wLanguage),
                       GlobalData.g_UITemplateMgr.GetTemplate(102, m_pMyChar.m_wLanguage), 102, FightingScene.SELECT_BUFF_ING);
                        }
                        else
                        {
                            uibaseBuffSelectPopup(GlobalData.g_MessageTemplateMgr.GetTemplate(80, m_pMyChar.m_wLanguage),
                        GlobalData.g_UITemplateMgr.GetTemplate(102, m_pMyChar.m_wLanguage), 102, FightingScene.SELECT_BUFF_SELECT);
                        }
                    }
                    else
                    {
                        uibaseBuffSelectPopup(GlobalData.g_MessageTemplateMgr.GetTemplate(2, m_pMyChar.m_wLanguage),
                        GlobalData.g_UITemplateMgr.GetTemplate(102, m_pMyChar.m_wLanguage), 102, FightingScene.SELECT_BUFF_BUY);
                    }
                } break;
            case "coin_buff":
                {
                    if (SingleTon.MyChar.m_flagOnePunch)
                    {
                        // Current exp is set one below m_biTotalExp and then raised by 1 through
                        // ExpUp, so it reaches the total exactly. Example: for a total of 500, exp
                        // goes to 499 and ExpUp(1) takes it to 500.
                        m_pMyChar.m_biCurrentExp = m_pMyChar.m_biTotalExp - 1;
                        m_pMyChar.SaveExp();
                        m_pMyChar.ExpUp(1);
                        SetTopUI();
                    }

                    if (m_pMyChar.CapsuleItemCoin > 0)
                    {
                        if (m_pSpriteCoinBuff.fillAmount == 0)
                        {
                            uibaseBuffSelectPopup(GlobalData.g_MessageTemplateMgr.GetTemplate(79, m_pMyChar.m_wLanguage),
                       GlobalData.g_UITemplateMgr.GetTemplate(103, m_pMyChar.m_wLanguage), 103, FightingScene.SELECT_BUFF_ING);
                        }
                        else
                        {
                            uibaseBuffSelectPopup(GlobalData.g_MessageTemplateMgr.GetTemplate(80, m_pMyChar.m_wLanguage),
                        GlobalData.g_UITemplateMgr.GetTemplate(103, m_pMyChar.m_wLanguage), 103, FightingScene.SELECT_BUFF_SELECT);
                        }
                    }
                    else
                    {
                        uibaseBuffSelectPopup(GlobalData.g_MessageTemplateMgr.GetTemplate(2, m_pMyChar.m_wLanguage),
                        GlobalData.g_UITemplateMgr.GetTemplate(103, m_pMyChar.m_wLanguage), 103, FightingScene.SELECT_BUFF_BUY);
                    }
                }
                break;
            case "LureBuffBtn":
                {
                    if (m_pMyChar.m_flagLureEffect)
                    {
                        // The remaining lure time is shown in whole minutes. 150 seconds gives
                        // 2.5, and the int cast passes 2 as the format argument for template 147.
                        // Under 60 seconds, template 148 is used without a number. Both popups
                        // start with template 58 and 50%.
                        float fMinutes = m_pMyChar.m_wLureEffectTime / 60f;
                        if (fMinutes < 1)
                        {
                            OpenTextPopup(GlobalData.g_UITemplateMgr.GetTemplate(58, m_pMyChar.m_wLanguage) + "50%",
                            GlobalData.g_UITemplateMgr.GetTemplate(146, m_pMyChar.m_wLanguage) + " : " + GlobalData.g_UITemplateMgr.GetTemplate(148, m_pMyChar.m_wLanguage), 0, true);
                        }
                        else
                        {
                            OpenTextPopup(GlobalData.g_UITemplateMgr.GetTemplate(58, m_pMyChar.m_wLanguage) + "50%",
                            string.Format(GlobalData.g_UITemplateMgr.GetTemplate(146, m_pMyChar.m_wLanguage) + " : " + GlobalData.g_UITemplateMgr.GetTemplate(147, m_pMyChar.m_wLanguage), (int)fMinutes), 0, true);
                        }
                    }
                }
                break;
            case "Hot_item_btn":
                {
                    // m_wAdBoatTime is zeroed only while m_flagAdBoat is false. With the flag set,
                    // the tap changes nothing here.
                    if (!m_pMyChar.m_flagAdBoat)
                    {
                        m_pMyChar.m_wAdBoatTime = 0;
                    }
                }
                break;
            case "Quest_btn":
                {
                    questpopup = true;
                    // With m_flagOnePunch set, the quest count advances by one per tap, capped at
                    // the template's Count, and m_finishQuest is set when it reaches that Count.
                    // This check uses m_pQuestTemplate as it stood before the reload below.
                    if (SingleTon.MyChar.m_flagOnePunch)
                    {
                        if (SingleTon.MyChar.m_QuestCount < m_pQuestTemplate.Count)
                        {
                            SingleTon.MyChar.m_QuestCount++;

                            if (SingleTon.MyChar.m_QuestCount == m_pQuestTemplate.Count)
                            {
                                SingleTon.MyChar.m_finishQuest = true;
                            }
                        }

                        SetQuestLabel();
                    }

                    // These ten IDs are moved forward by one before the template is loaded, so for
                    // them the popup shows the next quest. Example: ID 14 becomes 15 and loads
                    // template 15.
                    if (m_pMyChar.m_QuestID == 1 || m_pMyChar.m_QuestID == 14 || m_pMyChar.m_QuestID == 28 || m_pMyChar.m_QuestID == 42 || m_pMyChar.m_QuestID == 10 ||
                        m_pMyChar.m_QuestID == 19 || m_pMyChar.m_QuestID == 40 || m_pMyChar.m_QuestID == 60 || m_pMyChar.m_QuestID == 12 || m_pMyChar.m_QuestID == 50)
                    {
                        m_pMyChar.m_QuestID++;
                    }

                    m_pQuestTemplate = GlobalData.g_QuestTemplateMgr.GetTemplate(m_pMyChar.m_QuestID);
                    int rewardType = m_pQuestTemplate.RewardType;
                    int amount = m_pQuestTemplate.Amount;   
                    // isQuest is true only for the duration of the reward popup call and is
                    // cleared right after it.
                    isQuest = true;
                    Debug.Log(rewardType);
                    // The reward type decides which flag arguments of uiBasePopup are set. The
                    // title is the quest name plus progress, such as the name followed by (3/10).
                    // FOOD, GOLDENKEY and HOOKOFGOLD pass false as the second argument; the other
                    // types pass true. Unknown types show no popup.
                    switch (rewardType)
                    {
                        case (int)QUEST_REWARD_TYPE.MONEY:
                            {
                                this.uiBasePopup(m_pQuestTemplate.szName[m_pMyChar.m_wLanguage] + " " + "(" + 
                                m_pMyChar.m_QuestCount+"/"+
                                m_pQuestTemplate.Count+")", true, amount,
                                false, false, false, false, false, false, false);
                            }
                            break;
                        case (int)QUEST_REWARD_TYPE.EXP:
                            {
                                this.uiBasePopup(m_pQuestTemplate.szName[m_pMyChar.m_wLanguage] + " " + "(" +
                                m_pMyChar.m_QuestCount + "/" +
                                m_pQuestTemplate.Count + ")", true, amount,
                                false, true, false, false, false, false, false);
                            }
                            break;
                        case (int)QUEST_REWARD_TYPE.MMONEY:
                            {
                                this.uiBasePopup(m_pQuestTemplate.szName[m_pMyChar.m_wLanguage] + " " + "(" +
                                m_pMyChar.m_QuestCount + "/" +
                                m_pQuestTemplate.Count + ")", true, amount,
                                true, false, false, false, false, false, false);
                            }
                            break;
                        case (int)QUEST_REWARD_TYPE.CRYSTAL:
                            {
                                this.uiBasePopup(m_pQuestTemplate.szName[m_pMyChar.m_wLanguage] + " " + "(" +
                                m_pMyChar.m_QuestCount + "/" +
                                m_pQuestTemplate.Count + ")", true, amount,
                                false, false, true, false, false, false, false);
                            }
                            break;
                        case (int)QUEST_REWARD_TYPE.FOOD:
                            {
                                this.uiBasePopup(m_pQuestTemplate.szName[m_pMyChar.m_wLanguage] + " " + "(" +
                                m_pMyChar.m_QuestCount + "/" +
                                m_pQuestTemplate.Count + ")", false, amount,
                                false, false, false, true, false, false, false);
                            }
                            break;
                        case (int)QUEST_REWARD_TYPE.GOLDENKEY:
                            {
                                this.uiBasePopup(m_pQuestTemplate.szName[m_pMyChar.m_wLanguage] + " " + "(" +
                                m_pMyChar.m_QuestCount + "/" +
                                m_pQuestTemplate.Count + ")", false, amount,
                                false, false, false, true, true, false, false);
                            }
                            break;
                        case (int)QUEST_REWARD_TYPE.HOOKOFGOLD:
                            {
                                this.uiBasePopup(m_pQuestTemplate.szName[m_pMyChar.m_wLanguage] + " " + "(" +
                                m_pMyChar.m_QuestCount + "/" +
                                m_pQuestTemplate.Count + ")", false, amount,
                                false, false, false, true, false, true, false);
                            }
                            break;
                    }
                    isQuest = false;
                    // After the popup, the quest's new mark is cleared and saved. SetMenuNew and
                    // QuestStateCheck then refresh the menu and quest state.
                    m_pMyChar.m_QuestNewCheck = false;
                    m_pMyChar.SaveQuestNewCheck();
                    SetMenuNew();
                    QuestStateCheck();
                }
                break;
            case "MultiBtn":
                {
                    // Multiplayer needs level 5 or more, a reachable network and an authenticated
                    // local user. Without authentication, Login starts and no scene change
                    // happens. MultiBackScene is set to Fishing whenever the network is reachable,
                    // even on the login path.
                    if (SingleTon.MyChar.m_wLevel >= 5)
                    {
                        if (Application.internetReachability != NetworkReachability.NotReachable)
                        {
                            if (Social.localUser.authenticated)
                            {
                                GlobalData.OnFXSoundPlay((int)SOUND_LIST.SFX_CLICK, gameObject, 1f);
                                GlobalData.g_IsOnMenu = false;
                                GlobalData.OnNextScene("Multi_ready", false, "Fishing");
                            }
                            else
                            {
                                Singleton<FHPlatform>.Instance.Login();
                            }

                            SingleTon.MyChar.MultiBackScene = "Fishing";
                        }
                        else
                        {
                            m_pMessageTemplate = GlobalData.g_MessageTemplateMgr.GetTemplate((ushort)MESSAGE.NETWORK);
                            uiBasePopup(m_pMessageTemplate.m_szDesc[SingleTon.MyChar.m_wLanguage], false, 0, false, false, false, false, false, false, false);
                        }
                    }
                    else
                    {
                        m_pMessageTemplate = GlobalData.g_MessageTemplateMgr.GetTemplate((ushort)MESSAGE.MULTI_LOCK);
                        uiBasePopup(m_pMessageTemplate.m_szDesc[SingleTon.MyChar.m_wLanguage], false, 0, false, false, false, false, false, false, false);
                    }
                }
                break;
            case "Secret_btn":
                {
                    Singleton<FHPlatform>.Instance.AnalyticsLogScreen("SecretFishingScene");

                    // Secret mode is entered by setting the flag and reloading the Fishing scene
                    // itself with an empty back target, after clearing the menu and retry flags.
                    m_pMyChar.SecretMode = true;
                    GlobalData.g_IsOnMenu = false;
                    m_pMyChar.m_flagRetry = false;
                    GlobalData.OnNextScene("Fishing", false, string.Empty);
                }
                break;
            case "Secret_off_btn":
                {
                    // When OpenSecretCheck returns false, players below level 10 get message 71
                    // and others get REWARD_OPEN. This matches reward_btn, where only level 10 and
                    // above can roll the secret.
                    if (!OpenSecretCheck())
                    {
                        if (SingleTon.MyChar.m_wLevel < 10)
                        {
                            m_pMessageTemplate = GlobalData.g_MessageTemplateMgr.GetTemplate(71);
                        }
                        else
                        {
                            m_pMessageTemplate = GlobalData.g_MessageTemplateMgr.GetTemplate((ushort)MESSAGE.REWARD_OPEN);
                        }
                        uiBasePopup(m_pMessageTemplate.m_szDesc[m_pMyChar.m_wLanguage], false, 0, false, false, false, false, false, false, false);
                    }
                }
                break;
            case "Main":
                {
                    // Main follows the same confirm pattern with MOVE_Main, whose confirmed move
                    // loads Lobby. g_IsLobbyMenu is cleared on both paths.
                    uiBaseChangeSceneNumber = FightingScene.MOVE_Main;
                    if (m_nPhase > 0)
                    {
                        m_pMessageTemplate = GlobalData.g_MessageTemplateMgr.GetTemplate((ushort)MESSAGE.GIVEUP);
                        uiBaseSelectPopup(m_pMessageTemplate.m_szDesc[m_pMyChar.m_wLanguage], FightingScene.SELECT_Machine);
                        GlobalData.g_IsLobbyMenu = false;
                    }
                    else
                    {
                        // Retry is cleared only when leaving from secret mode, and secret mode is
                        // then switched off in either case before Lobby loads.
                        if (m_pMyChar.SecretMode)
                         m_pMyChar.m_flagRetry = false;

                        m_pMyChar.SecretMode = false;
                        GlobalData.g_IsOnMenu = false;
                        GlobalData.g_IsLobbyMenu = false;
                        GlobalData.OnNextScene("Lobby", false, string.Empty);
                    }
                }
                break;
            case "Treasure":
                {
                    uiBaseChangeSceneNumber = FightingScene.MOVE_TREASUREBOOK;
                    if (m_nPhase > 0)
                    {
                        m_pMessageTemplate = GlobalData.g_MessageTemplateMgr.GetTemplate((ushort)MESSAGE.GIVEUP);
                        uiBaseSelectPopup(m_pMessageTemplate.m_szDesc[m_pMyChar.m_wLanguage], FightingScene.SELECT_Machine);
                    }
                    else
                    {
                        GlobalData.g_IsOnMenu = false;
                        GlobalData.OnNextScene("Treasure_Book", false, "Fishing");
                    }
                }
                break;
            case "Drop_item":
                {
                    // m_rewardGetNum is compared with the two entries of m_wRewardTreasureNum.
                    // Equal to the first always gives treasure. Equal to the second gives treasure
                    // with a 1 in 16 chance, since Range(0, 16) yields 0 to 15 and only 0 wins.
                    // Any other value gives a normal item. If both entries are equal, the first
                    // check wins.
                    if (m_pMyChar.m_rewardGetNum == m_pMyChar.m_wRewardTreasureNum[0])
                    {
                        GetTreasure();
                    }
                    else if (m_pMyChar.m_rewardGetNum == m_pMyChar.m_wRewardTreasureNum[1])
                    {
                        treasureRand = UnityEngine.Random.Range(0, 16);

                        if (treasureRand == 0)
                        {
                            GetTreasure();
                        }
                        else
                        {
                            GetNormalItem();
                        }
                    }
                    else
                    {
                        GetNormalItem();
                    }
                }
                break;
            case "AdBoat_Btn":
                {
                    // FreeGold is the callback passed to PlayVideo, so what follows the video is
                    // up to that method.
                    CytarenSdk.PlayVideo(FreeGold);
                }
                break;
            case "map_select_btn":
                {
                    GlobalData.OnNextScene("MapSelect", false, "Fishing");
                }
                break;
            case "PopupUpgradeBtn":
                {
                    OneChanceBuy();
                }
                break;
            case "PopupCloseBtn":
                {
                    // Five or more one-chance openings switch the closing message from template 70
                    // to 76. Both use SELECT_GAME_EXIT, whose confirm closes the select and
                    // one-chance popups.
                    if (SingleTon.MyChar.OneChanceOpenCount >= 5)
                    {
                        uiBaseSelectPopup(GlobalData.g_MessageTemplateMgr.GetTemplate(76, SingleTon.MyChar.m_wLanguage), FightingScene.SELECT_GAME_EXIT);
                    }
                    else
                    {
                        uiBaseSelectPopup(GlobalData.g_MessageTemplateMgr.GetTemplate(70, SingleTon.MyChar.m_wLanguage), FightingScene.SELECT_GAME_EXIT);
                    }
                }
                break;

            case "Buff_line":
            case "Buff_speed":
            case "Buff_power":
            case "Buff_hook":
                {
                    // The title template id is 50 plus the numeric value of m_SpecialBuffType; for
                    // example, a buff value of 2 reads template 52. All four buff buttons show the
                    // current buff type, not one tied to the button.
                    string szString = GlobalData.g_UITemplateMgr.GetTemplate((ushort)(50 + (int)m_pMyChar.m_SpecialBuffType), SingleTon.MyChar.m_wLanguage);

                    if (m_pMyChar.m_SpecialBuffType == eSpecialBuff.Line)
                    {
                        // The line value in m_SpecialBuffItem[3] is shown with an m suffix. For US
                        // units it is multiplied by 1.093613 and truncated, so 30 becomes 32.808
                        // and shows as 32yd.
                        if (m_pMyChar.m_flagUSAUnit)
                            szString += ((int)(m_pMyChar.m_SpecialBuffItem[3] * 1.093613f)) + "yd";
                        else
                            szString += (m_pMyChar.m_SpecialBuffItem[3].ToString()) + "m";
                    }

                    OpenTextPopup(szString, string.Empty, 0, true);
                }
                break;
            case "Button_HookAds":
                {
                    // The tutorial is closed on every tap. The needle ad is requested only when
                    // m_wAdNeedleTime is 0; otherwise nothing further happens.
                    OnTutorial(false, 0);
                    if (m_pMyChar.m_wAdNeedleTime == 0)
                    {
                        if (Application.internetReachability != NetworkReachability.NotReachable)
                        {
                            Singleton<FHPlatform>.Instance.AnalyticsLogScreen("ADNeedle_Click");
                            // isAdShopNeedle is set before the video request, so it is already
                            // true when the ad is shown.
                            GlobalData.isAdShopNeedle = true;
                            Singleton<FHADs>.Instance.m_AdCombine.Combine_Show(AD_TYPE.VIDEO, ADMOB_TYPE.BAND, false);
                        }
                        else
                        {
                            m_pMessageTemplate = GlobalData.g_MessageTemplateMgr.GetTemplate((ushort)MESSAGE.ADDIES_NETWORK);
                            uiBasePopup(m_pMessageTemplate.m_szDesc[m_pMyChar.m_wLanguage], false, 0, false, false, false, false, false, false, false);
                        }
                    }
                }
                break;
            case "Button_CoinReward":
                {
                    LevelUpReward();
                }
                break;
            case "Button_CoinAds":
                {
                    CytarenSdk.ShowVideoAd(DoubleMoney);
                }
                break;
            case "Button_HookShop":
                {
                    OnTutorial(false, 0);
                    m_pMyChar.m_flagBackNoNeedle = true;
                    GlobalData.OnNextScene("Shop", false, "Fishing");
                }
                break;
            case "Button_TutorialReward":
                {
                    // The tutorial reward adds 1000 money, saves it, and plays the coin sound
                    // before the top UI refreshes.
                    m_pMyChar.m_dwMoney += 1000;
                    m_pMyChar.SaveMoney();
                    GlobalData.OnFXSoundPlay((int)SOUND_LIST.SFX_Coin, gameObject, 1f);

                    SetTopUI();
                    m_pTutorialEnd.SetActive(false);

                    // The tutorial is marked done and saved before OnTutorial closes it, so the
                    // finished state is stored even if the scene changes afterwards.
                    m_pMyChar.m_flagTutorial = true;
                    m_pMyChar.SaveTutorial();
                    OnTutorial(false, 0);
                }
                break;
            case "LeftArrow":
            case "RightArrow":
                ShowUI();
                break;
            case "TweenSprite":
            case "Sprite2":
                Debug.Log("Click");
                break;
            case "Sprite_Info<":
                {
                    m_pUISprite_Info1.SetActive(false);
                    // The expanded view widens the background to 600 and shows the stored info
                    // strings. Sprite_Info> returns it to 311 and shows the raw fish exp and money
                    // numbers.
                    m_pUIRewardBG.SetDimensions(600, 114);
                    m_pUILabelExpValue.text = m_pInfoExpString;

                    m_pUILabelCoinValue.text = m_pInfoCoinString;
                    m_pUISprite_Info2.SetActive(true);
                }
                break;
            case "Sprite_Info>":
                {
                    m_pUISprite_Info2.SetActive(false);
                    m_pUIRewardBG.SetDimensions(311, 114);
                    m_pUILabelExpValue.text = m_nFishExp.ToString();

                    m_pUILabelCoinValue.text = m_nFishMoney.ToString();
                    m_pUISprite_Info1.SetActive(true);
                }
                break;
            case "Smelting_Btn":
                {
                    Singleton<FHAdblix>.Instance.ActivityUserRetentionScene("Smelting_Scene");
                    GlobalData.OnNextScene("Smelting", false, "Fishing");
                }
                break;
            case "Smelting_Tutorial":
                {
                    // m_flagSmelting is set to 3 and saved first. Then the tutorial closes and the
                    // Smelting scene loads with the same log call as Smelting_Btn.
                    SingleTon.MyChar.m_flagSmelting = 3;
                    SingleTon.MyChar.SaveFlagSmelting();
                    OnTutorial(false, 0);
                    Singleton<FHAdblix>.Instance.ActivityUserRetentionScene("Smelting_Scene");
                    GlobalData.OnNextScene("Smelting", false, "Fishing");
                }
                break;
        }

        // Every tap that reaches this point plays the click sound, except the sound toggle itself,
        // so the toggle stays silent when muting.
        if (pGameObject.name != "SoundOffBtn")
            GlobalData.OnFXSoundPlay((int)SOUND_LIST.SFX_CLICK, gameObject, 1.0f);

        // The base handler runs after the scene-specific action and the click sound, for every tap
        // except the secret-mode exit that returns early.
        base.OnUIEventResult(pGameObject);
    }
}
