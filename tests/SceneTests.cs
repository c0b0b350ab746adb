using System;
using UnityEngine;
using Xunit;

// The scene's start and the taps of the core jobs: info, buffs, capsules, the gift, the door, quests, pause,
// scenes, multiplayer, sound and the one-punch paths.
public class SceneTests : SceneTest
{
    [Fact]
    public void SceneOpensWithTheSavedPlayer()
    {
        m_pMyChar.m_dwMoney = 1234;
        m_pMyChar.SaveMoney();
        m_pMyChar.CapsuleItemXP = 3;
        m_pMyChar.isShowCapsuleItemXP = true;
        m_pMyChar.SaveCapsuleItemXP();
        m_pMyChar.m_wRewardFishCount = 4;
        m_pMyChar.SaveRewardFishCount();
        m_pMyChar.m_QuestNewCheck = true;
        m_pMyChar.SaveQuestNewCheck();
        m_pMyChar.m_flagOpenSecret = true;
        m_pMyChar.m_SecretOpenEndTimestamp = DateTime.Now.AddSeconds(600);
        m_pMyChar.SaveFlagOpenSecret();
        // Pause shows the menu now, so the hidden menu asserted after Reopen proves the new
        // scene's start hides the same Menu object again.
        Tap("Pause_btn");

        Reopen();

        Assert.Equal("1234", Label("Top_Money"));
        Assert.Equal("3", Label("xp_buff_count"));
        // An owned capsule that is switched on shows an empty fill and its particle: 3 capsules,
        // fill 0.
        Assert.Equal(0, GameObject.Find("xp_buff").GetComponent<UISprite>().fillAmount);
        Assert.True(Shown("xp_buff_particle"));
        // Four of the five fish the gift needs; quest 1 has a count of one, none done yet.
        Assert.Equal("4/5", Label("reward_count"));
        Assert.Equal("0/1", Label("Quest_Count"));
        Assert.True(Shown("Quest_New"));
        // Ten minutes are left on the open door, so the open button shows and the locked one
        // hides.
        Assert.True(Shown("Secret_btn"));
        Assert.False(Shown("Secret_off_btn"));
        Assert.False(Shown("Menu"));
    }

    [Fact]
    public void SavesAreReadBackByANewMyChar()
    {
        // A new player starts at level 1, language 1 (English in the UI texts) and quest 1.
        Assert.Equal((1, 1, 1), (m_pMyChar.m_wLevel, m_pMyChar.m_wLanguage, m_pMyChar.m_QuestID));
        m_pMyChar.m_dwMoney = 10;
        m_pMyChar.SaveMoney();
        m_pMyChar.m_dwMultiMoney = 11;
        m_pMyChar.SaveMultiMoney();
        // 150 exp from level 1 (100 to go) reaches level 2 with 50 of its 200.
        Assert.True(m_pMyChar.ExpUp(150));
        m_pMyChar.m_wRewardFishCount = 3;
        m_pMyChar.SaveRewardFishCount();
        m_pMyChar.m_rewardClickNum = 2;
        m_pMyChar.SaveRewardClickNum();
        m_pMyChar.m_flagOpenSecret = true;
        m_pMyChar.m_SecretOpenEndTimestamp = new DateTime(2030, 1, 2);
        m_pMyChar.SaveFlagOpenSecret();
        m_pMyChar.m_flagTutorial = true;
        m_pMyChar.SaveTutorial();
        m_pMyChar.CapsuleItemSTime = 4;
        m_pMyChar.isShowCapsuleItemSTime = true;
        m_pMyChar.SaveCapsuleItemSTime();
        m_pMyChar.CapsuleItemCoin = 6;
        m_pMyChar.SaveCapsuleItemCoin();
        m_pMyChar.m_flagSmelting = 3;
        m_pMyChar.SaveFlagSmelting();
        m_pMyChar.m_QuestID = 3;
        m_pMyChar.m_QuestCount = 1;
        // SaveQuestNewCheck is expected to save the quest ID and count as well; they read back as
        // 3 and 1.
        m_pMyChar.SaveQuestNewCheck();
        m_pMyChar.m_rewardGetNum = 7;
        m_pMyChar.m_nTreasureCount = 2;
        m_pMyChar.SaveTreasure();

        MyChar pSaved = new MyChar();
        Assert.Equal((10u, 11u), (pSaved.m_dwMoney, pSaved.m_dwMultiMoney));
        Assert.Equal((2, 50L, 200L), (pSaved.m_wLevel, pSaved.m_biCurrentExp, pSaved.m_biTotalExp));
        Assert.Equal((3, 2), (pSaved.m_wRewardFishCount, pSaved.m_rewardClickNum));
        Assert.Equal((true, new DateTime(2030, 1, 2), true), (pSaved.m_flagOpenSecret, pSaved.m_SecretOpenEndTimestamp, pSaved.m_flagTutorial));
        // Only the time capsule was saved switched on, so the coin capsule reads back switched
        // off.
        Assert.Equal((4, true, 6, false), (pSaved.CapsuleItemSTime, pSaved.isShowCapsuleItemSTime, pSaved.CapsuleItemCoin, pSaved.isShowCapsuleItemCoin));
        Assert.Equal((3, 3, 1), (pSaved.m_flagSmelting, pSaved.m_QuestID, pSaved.m_QuestCount));
        Assert.Equal((7, 2), (pSaved.m_rewardGetNum, pSaved.m_nTreasureCount));
    }

    [Fact]
    public void MyInfoShowsThePlayerAndCloses()
    {
        m_pMyChar.m_dwMoney = 77;
        Tap("HP");
        Assert.True(Shown("MyInfo_Popup"));
        // Money is shown from the live field; 77 was never saved.
        Assert.Equal("77", Label("MyInfo_Money"));
        Tap("info_back_btn");
        Assert.False(Shown("MyInfo_Popup"));
    }

    [Fact]
    public void BuffIconsShowTheLineInMetresOrYardsUntilTheNextTap()
    {
        m_pMyChar.m_SpecialBuffType = eSpecialBuff.Line;
        m_pMyChar.m_SpecialBuffItem[3] = 100;
        Tap("Buff_hook");
        Assert.Equal("Line length: 100m", Label("TextPopup_Title"));
        m_pMyChar.m_flagUSAUnit = true;
        Tap("Buff_line");
        Assert.True(Shown("TextPopup"));
        // The 100 m line in yards is 100 / 0.9144 = 109.36, which the label shows as 109.
        Assert.Equal("Line length: 109yd", Label("TextPopup_Title"));
        // Tapping TweenSprite closes the text popup.
        Tap("TweenSprite");
        Assert.False(Shown("TextPopup"));
    }

    [Fact]
    public void LureBuffShowsItsMinutesOrUnderAMinute()
    {
        m_pMyChar.m_flagLureEffect = true;
        m_pMyChar.m_wLureEffectTime = 150;
        Tap("LureBuffBtn");
        Assert.Equal("Lure effect 50%", Label("TextPopup_Title"));
        // 150 gives 2 (150 / 60 = 2.5, rest dropped); 59 gives under a minute.
        Assert.Equal("Time left : 2 min", Label("TextPopup_Text"));
        m_pMyChar.m_wLureEffectTime = 59;
        Tap("LureBuffBtn");
        Assert.Equal("Time left : under a minute", Label("TextPopup_Text"));
    }

    [Fact]
    public void CapsuleIsBoughtTurnedOnAndTurnedOff()
    {
        UISprite pSprite = GameObject.Find("stk_buff").GetComponent<UISprite>();
        m_pMyChar.m_dwMultiMoney = 8;
        Tap("stk_buff");
        Assert.Equal(FightingScene.SELECT_BUFF_BUY, m_pUI.m_wSelectType);
        Tap("Select_OK_btn");
        // Buying spends all 8 multi money, gives CapsuleItemSTime 10 and closes the prompt.
        Assert.Equal((0u, 10, false), (m_pMyChar.m_dwMultiMoney, m_pMyChar.CapsuleItemSTime, Shown("BuffSelectPopup")));

        Tap("stk_buff");
        // With capsules owned and switched off, the tap offers switching on (SELECT); once
        // switched on, it offers switching off (ING).
        Assert.Equal(FightingScene.SELECT_BUFF_SELECT, m_pUI.m_wSelectType);
        Tap("Select_OK_btn");
        // Switching on empties the fill, shows the particle and saves the switched-on flag.
        Assert.Equal((0f, true), (pSprite.fillAmount, Shown("stk_buff_particle")));
        Assert.True(new MyChar().isShowCapsuleItemSTime);

        Tap("stk_buff");
        Assert.Equal(FightingScene.SELECT_BUFF_ING, m_pUI.m_wSelectType);
        Tap("Select_OK_btn");
        // Switching off fills it back to 1 and hides the particle.
        Assert.Equal((1f, false), (pSprite.fillAmount, Shown("stk_buff_particle")));
    }

    [Fact]
    public void CapsuleIsNotBoughtShortOfMultiMoneyAndCancelRestoresTheOkColour()
    {
        UISprite pOk = GameObject.Find("Select_OK_btn").GetComponent<UISprite>();
        m_pMyChar.m_dwMultiMoney = 7;
        Tap("xp_buff");
        // 7 multi money is one short of the 8 price, so OK is grey and buying does nothing.
        Assert.Equal(Color.gray, pOk.color);
        Tap("Select_OK_btn");
        Assert.Equal((7u, 0), (m_pMyChar.m_dwMultiMoney, m_pMyChar.CapsuleItemXP));

        Tap("coin_buff");
        Assert.Equal(Color.gray, pOk.color);
        Tap("Select_Cancel_btn");
        // Cancel is expected to set OK back to white and hide both the prompt and the blur under
        // it.
        Assert.Equal((true, false, false), (pOk.color == Color.white, Shown("BuffSelectPopup"), Shown("Blur")));
    }

    [Fact]
    public void GiftOpensOnlyAtFiveFishAndGivesCoinsOrFood()
    {
        m_pMyChar.m_QuestID = 2;
        m_pMyChar.m_wRewardFishCount = 4;
        Tap("reward_btn");
        // At 4 fish the gift stays shut and the click count stays 0.
        Assert.Equal(0, m_pMyChar.m_rewardClickNum);

        int nFood = GlobalData.g_AquaSlotTemplateMgr.m_FishFood;
        m_pMyChar.m_wRewardFishCount = 5;
        Tap("reward_btn");
        int nFoodGiven = GlobalData.g_AquaSlotTemplateMgr.m_FishFood - nFood;
        // A gift is either 200 to 500 coins and no food, or 1 to 3 fish food.
        Assert.True(m_pMyChar.m_dwMoney >= 200 && m_pMyChar.m_dwMoney <= 500 ? nFoodGiven == 0 : nFoodGiven >= 1 && nFoodGiven <= 3);
        // The fish count restarts at 0 and is saved, and quest 2 counts the gift.
        Assert.Equal((0, "0/5", 1), (new MyChar().m_wRewardFishCount, Label("reward_count"), m_pMyChar.m_QuestCount));
        Assert.True(Shown("MessagePopup"));
        Assert.Contains("ad: BANNER FULL True", Printed());
    }

    [Fact]
    public void GiftOpensTheDoorAtEachClickWithRisingOddsAndAlwaysAtTheThird()
    {
        // Level 10 clears the door's level lock seen in the locked-door test.
        m_pMyChar.m_wLevel = 10;
        for (int nClick = 0; nClick < 3; nClick++)
        {
            for (int nSeed = 0; nSeed < 20; nSeed++)
            {
                UnityEngine.Random.InitState(nSeed);
                // The door opens when Range(0, 90) is at most 30 × (clicks + 1). That is 31 of 90
                // draws at click 0 and 61 at click 1; at click 2 the limit of 90 is above the top
                // draw of 89, so every draw opens it.
                bool bDoor = UnityEngine.Random.Range(0, 90) <= 30 * (nClick + 1);
                UnityEngine.Random.InitState(nSeed);
                m_pMyChar.m_flagOpenSecret = false;
                m_pMyChar.m_rewardClickNum = nClick;
                m_pMyChar.m_wRewardFishCount = 5;
                Tap("reward_btn");
                Assert.Equal(bDoor, m_pMyChar.m_flagOpenSecret);
                // An opened door restarts the saved click count at 0; otherwise the count moves on
                // by one.
                Assert.Equal(bDoor ? 0 : nClick + 1, new MyChar().m_rewardClickNum);
            }
        }
    }

    [Fact]
    public void GiftOpensTheSecretDoorWhoseOkEntersSecretFishing()
    {
        m_pMyChar.m_QuestID = 3;
        m_pMyChar.m_wLevel = 10;
        // Two earlier clicks make the door certain, as the odds test works out.
        m_pMyChar.m_rewardClickNum = 2;
        m_pMyChar.m_wRewardFishCount = 5;
        Tap("reward_btn");
        Assert.Equal((true, false), (Shown("Secret_btn"), Shown("Secret_off_btn")));
        // The SELECT_SUCCESS prompt's OK is expected to enter secret mode and reload Fishing;
        // quest 3 also counts this gift.
        Assert.Equal((FightingScene.SELECT_SUCCESS, 1), (m_pUI.m_wSelectType, m_pMyChar.m_QuestCount));
        Assert.True(new MyChar().m_flagOpenSecret);

        Tap("Select_OK_btn");
        Assert.True(m_pMyChar.SecretMode);
        Assert.Contains("scene loaded: Fishing", Printed());
    }

    [Fact]
    public void LockedDoorExplainsItselfAndTheOpenDoorClosesWhenItsTimeIsOver()
    {
        Tap("Secret_off_btn");
        // At level 1 the locked door shows UI text 71 in English; at level 10 it shows the
        // REWARD_OPEN message.
        Assert.Equal(GlobalData.g_MessageTemplateMgr.GetTemplate(71, 1), Label("MessagePopup_Text"));
        m_pMyChar.m_wLevel = 10;
        Tap("Secret_off_btn");
        Assert.Equal(Message(MESSAGE.REWARD_OPEN), Label("MessagePopup_Text"));

        Tap("MessagePopup_Close");
        m_pMyChar.m_flagOpenSecret = true;
        m_pMyChar.m_SecretOpenEndTimestamp = DateTime.Now.AddSeconds(600);
        Tap("Secret_off_btn");
        // With time left on an open door, the tap shows no message.
        Assert.False(Shown("MessagePopup"));

        m_pMyChar.m_SecretOpenEndTimestamp = DateTime.Now.AddSeconds(-1);
        m_pMyChar.SaveFlagOpenSecret();
        Tap("Secret_off_btn");
        // Past its end time the door closes: the flag is cleared and saved, the buttons swap back
        // and a message shows.
        Assert.Equal((false, false), (m_pMyChar.m_flagOpenSecret, new MyChar().m_flagOpenSecret));
        Assert.Equal((false, true, true), (Shown("Secret_btn"), Shown("Secret_off_btn"), Shown("MessagePopup")));
    }

    [Fact]
    public void ShareCountsTheQuestAndQuestButtonShowsTheNextWithItsReward()
    {
        Tap("Button_Share");
        // Sharing completes quest 1, whose count is one, and flags a new quest.
        Assert.Equal(("1/1", true, true), (Label("Quest_Count"), m_pMyChar.m_finishQuest, Shown("Quest_New")));

        Tap("Quest_btn");
        Assert.Equal(2, m_pMyChar.m_QuestID);
        Assert.StartsWith("Open gifts", Label("MessagePopup_Text"));
        Assert.Equal("exp", GameObject.Find("MessagePopup_Icon").GetComponent<UISprite>().spriteName);
        // Quest_btn moves on to quest 2, shows its reward message with the exp icon and clears the
        // new-quest mark, saved.
        Assert.Equal((false, false), (Shown("Quest_New"), new MyChar().m_QuestNewCheck));
    }

    [Fact]
    public void QuestButtonShowsEachRewardTypeWithItsIcon()
    {
        // Quests 2 to 7 each give one reward type, in the order of these icons, whose names are
        // the ones uiBasePopup picks from its flags.
        string[] szIcons = { "exp", "multi_money", "crystal", "food", "golden_key", "golden_hook" };
        for (int nQuest = 2; nQuest <= 7; nQuest++)
        {
            m_pMyChar.m_QuestID = nQuest;
            Tap("Quest_btn");
            Assert.Equal(szIcons[nQuest - 2], GameObject.Find("MessagePopup_Icon").GetComponent<UISprite>().spriteName);
        }
    }

    [Fact]
    public void QuestCountsOnlyItsOwnTypeAndStopsAtItsCount()
    {
        m_pMyChar.m_QuestID = 2;
        // Quest 2 counts gifts only: an SCR count leaves it at 0, and three gifts stop at its
        // count of 2, finishing it.
        GlobalData.QuestCountUp((int)QUEST_TYPE.SCR, 0);
        Assert.Equal(0, m_pMyChar.m_QuestCount);
        for (int i = 0; i < 3; i++)
            GlobalData.QuestCountUp((int)QUEST_TYPE.GIFT, 0);
        Assert.Equal((2, true, true), (m_pMyChar.m_QuestCount, m_pMyChar.m_finishQuest, m_pMyChar.m_QuestNewCheck));
    }

    [Fact]
    public void PauseOpensTheMenuTogglesItInSecretModeAndLeavesSecretModeWithNoCatch()
    {
        Tap("Pause_btn");
        Assert.True(Shown("Menu"));
        m_pMyChar.SecretMode = true;
        m_pUI.m_nPhase = 1;
        // In secret mode with a catch on (phase 1), Pause toggles the menu instead of leaving.
        Tap("Pause_btn");
        Assert.False(Shown("Menu"));
        Tap("Pause_btn");
        Assert.True(Shown("Menu"));

        m_pUI.m_nPhase = 0;
        Printed();
        // With no catch (phase 0), Pause leaves secret mode at once but loads Fishing only between
        // 0.3 and 0.5 seconds later, with no click sound.
        Tap("Pause_btn");
        Time.Pass(0.3f);
        Assert.False(m_pMyChar.SecretMode);
        Assert.DoesNotContain("scene loaded", Printed());
        Time.Pass(0.2f);
        string szPrinted = Printed();
        Assert.Contains("scene loaded: Fishing", szPrinted);
        Assert.DoesNotContain("sound played", szPrinted);
    }

    [Fact]
    public void SceneButtonsLoadTheirScenes()
    {
        string[] szTaps = { "Fish_Book_btn", "Shop_btn", "Ad_shop_btn", "Aqua_btn", "aqua", "Treasure", "Main",
            "map_select_btn", "Smelting_Btn", "Smelting_Tutorial", "Secret_btn" };
        string[] szScenes = { "FishBook", "Shop", "Shop", "Aqua_select", "Aqua_select", "Treasure_Book", "Lobby",
            "MapSelect", "Smelting", "Smelting", "Fishing" };
        for (int i = 0; i < szTaps.Length; i++)
        {
            Printed();
            Tap(szTaps[i]);
            Assert.Contains("scene loaded: " + szScenes[i], Printed());
        }
        // The taps are expected to leave the smelting flag saved as 3 and secret mode on.
        Assert.Equal((3, true), (new MyChar().m_flagSmelting, m_pMyChar.SecretMode));
    }

    [Fact]
    public void LeavingDuringACatchAsksToGiveUpFirst()
    {
        string[] szTaps = { "Shop_btn", "aqua", "Treasure" };
        string[] szScenes = { "Shop", "Aqua_select", "Treasure_Book" };
        for (int i = 0; i < szTaps.Length; i++)
        {
            m_pUI.m_nPhase = 1;
            Printed();
            Tap(szTaps[i]);
            Assert.DoesNotContain("scene loaded", Printed());
            // During a catch (phase 1), each of these taps asks with the SELECT_Machine prompt,
            // and only its OK loads the scene.
            Assert.Equal(FightingScene.SELECT_Machine, m_pUI.m_wSelectType);
            Tap("Select_OK_btn");
            Assert.Contains("scene loaded: " + szScenes[i], Printed());
        }
    }

    [Fact]
    public void MultiplayerNeedsLevelFiveTheNetworkAndSignIn()
    {
        Tap("MultiBtn");
        // Level 1 is below the level 5 needed.
        Assert.Equal(Message(MESSAGE.MULTI_LOCK), Label("MessagePopup_Text"));
        m_pMyChar.m_wLevel = 5;
        Application.internetReachability = NetworkReachability.NotReachable;
        Tap("MultiBtn");
        Assert.Equal(Message(MESSAGE.NETWORK), Label("MessagePopup_Text"));

        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        Printed();
        Tap("MultiBtn");
        // Online at level 5, the first tap signs the player in and stays in the scene; the next
        // tap, signed in, loads Multi_ready.
        Assert.True(Social.localUser.authenticated);
        Assert.DoesNotContain("scene loaded", Printed());
        Tap("MultiBtn");
        Assert.Contains("scene loaded: Multi_ready", Printed());
    }

    [Fact]
    public void SoundButtonMutesAndUnmutesSilentlyAndOtherTapsClick()
    {
        Printed();
        // A null tap must do nothing at all, not even print.
        m_pUI.OnUIEventResult(null);
        Assert.Equal(string.Empty, Printed());

        Tap("SoundOffBtn");
        Tap("TweenSprite");
        Assert.DoesNotContain("sound played", Printed());
        // With sound off, taps play nothing and the setting is saved; once sound is back on, a
        // plain tap clicks.
        Assert.True(new MyChar().m_flagSoundOff);
        Tap("SoundOffBtn");
        Assert.DoesNotContain("sound played", Printed());
        Tap("TweenSprite");
        Assert.Contains("sound played: SFX_CLICK", Printed());
    }

    [Fact]
    public void OnePunchPaysTheBuffsLevelsUpAndOpensTheGiftAndQuest()
    {
        m_pMyChar.m_flagOnePunch = true;
        Tap("stk_buff");
        Tap("xp_buff");
        Tap("coin_buff");
        // With one punch on, the capsule taps are expected to pay 100000 coins and 1000000 multi
        // money and raise the player to level 2.
        Assert.Equal((100000u, 1000000u, 2), (m_pMyChar.m_dwMoney, m_pMyChar.m_dwMultiMoney, m_pMyChar.m_wLevel));

        Printed();
        Tap("reward_btn");
        // The gift opens at once with no full ad, counting one click and leaving the fish count at
        // 0.
        Assert.Equal((1, 0), (m_pMyChar.m_rewardClickNum, m_pMyChar.m_wRewardFishCount));
        Assert.DoesNotContain("ad: BANNER FULL", Printed());

        Tap("Quest_btn");
        // The quest button then counts quest 1 and finishes it.
        Assert.Equal((1, true), (m_pMyChar.m_QuestCount, m_pMyChar.m_finishQuest));
    }
}
