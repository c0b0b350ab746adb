/*
 * Holds the player's progress in memory and keeps part of it in PlayerPrefs. The constructor reads
 * each saved key with a default, and each SaveX writes its fields back under the same keys. Money
 * and exp are kept as strings, so they can hold uint and long values outside int's range; flags
 * are kept as 0 or 1. Level and exp change together in ExpUp, which keeps m_biTotalExp equal to
 * TotalExp of the current level. SaveUserID is the one method here that calls PlayerPrefs.Save.
 */
using System;
using UnityEngine;

// The player's data. Each SaveX() writes what X names to PlayerPrefs, and a new MyChar reads it all back.
public class MyChar
{
    public ushort m_wLevel;
    /// <summary>
    /// Defaults to 1, which is English in MessageTemplate's order. It is the index into m_szDesc in
    /// the message lookups and is not read from PlayerPrefs.
    /// </summary>
    public ushort m_wLanguage = 1;
    public ushort m_wMapID;
    public ushort m_wRewardFishCount;
    public ushort m_wChallengeCount = 1;
    public ushort m_wLureEffectTime;
    public ushort m_wAdBoatTime;
    public ushort m_wAdNeedleTime;
    public uint m_dwMoney;
    public uint m_dwMultiMoney;
    public long m_biCurrentExp;
    public long m_biTotalExp;
    /// <summary>
    /// Kept in PlayerPrefs as its Ticks. A missing key gives 0 ticks, the earliest DateTime, so any
    /// current time is already past it.
    /// </summary>
    public DateTime m_SecretOpenEndTimestamp;

    public bool SecretMode;
    public bool m_flagLureEffect;
    public bool m_flagAdBoat;
    public bool m_flagOnePunch;
    public bool m_flagOpenSecret;
    public bool m_flagRetry;
    public bool m_flagTutorial;
    public bool m_flagUSAUnit;
    public bool m_flagViewShopAD;
    public bool m_flagCheckCoin;
    public bool m_flagBackNoNeedle;
    public bool m_flagChallenge;
    public bool m_flagFightingCameraAni;
    public bool m_flagSoundOff;
    public bool m_flagOneChanceUpgrade;
    public bool OneChanceBuyCoin;
    public bool BigSaleShopMove;
    public int m_flagSmelting;
    public int OneChanceOpenCount;
    public string MultiBackScene = string.Empty;
    public string m_szSceneName = string.Empty;

    public int m_rewardClickNum;
    public int m_rewardGetNum;
    public int m_nTreasureCount;
    // The two pickup numbers at which a drop is a treasure: always at the first, 1 in 16 at the second.
    public int[] m_wRewardTreasureNum = new int[2];

    public eSpecialBuff m_SpecialBuffType;
    // One value for each eSpecialBuff; the Line value is the line length in metres.
    public int[] m_SpecialBuffItem = new int[5];

    public int m_QuestID;
    public int m_QuestCount;
    public bool m_finishQuest;
    public bool m_QuestNewCheck;

    public int CapsuleItemSTime;
    public int CapsuleItemXP;
    public int CapsuleItemCoin;
    public bool isShowCapsuleItemSTime;
    public bool isShowCapsuleItemXP;
    public bool isShowCapsuleItemCoin;

    public MyChar()
    {
        // The level defaults to 1, so a new player's m_biTotalExp is 100.
        m_wLevel = (ushort)PlayerPrefs.GetInt("Level", 1);
        // A saved value that is not a whole number makes long.Parse throw FormatException.
        m_biCurrentExp = long.Parse(PlayerPrefs.GetString("Exp", "0"));
        // This value is never saved; it is always worked out from the level.
        m_biTotalExp = TotalExp(m_wLevel);
        m_dwMoney = uint.Parse(PlayerPrefs.GetString("Money", "0"));
        m_dwMultiMoney = uint.Parse(PlayerPrefs.GetString("MultiMoney", "0"));
        m_wRewardFishCount = (ushort)PlayerPrefs.GetInt("RewardFishCount", 0);
        m_rewardClickNum = PlayerPrefs.GetInt("RewardClickNum", 0);
        m_flagOpenSecret = PlayerPrefs.GetInt("FlagOpenSecret", 0) == 1;
        m_SecretOpenEndTimestamp = new DateTime(long.Parse(PlayerPrefs.GetString("SecretOpenEnd", "0")));
        m_flagTutorial = PlayerPrefs.GetInt("Tutorial", 0) == 1;
        CapsuleItemSTime = PlayerPrefs.GetInt("CapsuleItemSTime", 0);
        isShowCapsuleItemSTime = PlayerPrefs.GetInt("ShowCapsuleItemSTime", 0) == 1;
        CapsuleItemXP = PlayerPrefs.GetInt("CapsuleItemXP", 0);
        isShowCapsuleItemXP = PlayerPrefs.GetInt("ShowCapsuleItemXP", 0) == 1;
        CapsuleItemCoin = PlayerPrefs.GetInt("CapsuleItemCoin", 0);
        isShowCapsuleItemCoin = PlayerPrefs.GetInt("ShowCapsuleItemCoin", 0) == 1;
        m_flagSmelting = PlayerPrefs.GetInt("FlagSmelting", 0);
        // Quest id 1 is where a new player starts, so Quest.json needs an entry with that ID.
        m_QuestID = PlayerPrefs.GetInt("QuestID", 1);
        m_QuestCount = PlayerPrefs.GetInt("QuestCount", 0);
        m_finishQuest = PlayerPrefs.GetInt("FinishQuest", 0) == 1;
        m_QuestNewCheck = PlayerPrefs.GetInt("QuestNewCheck", 0) == 1;
        m_rewardGetNum = PlayerPrefs.GetInt("RewardGetNum", 0);
        m_nTreasureCount = PlayerPrefs.GetInt("TreasureCount", 0);
        m_flagSoundOff = PlayerPrefs.GetInt("SoundOff", 0) == 1;
        m_flagOneChanceUpgrade = PlayerPrefs.GetInt("OneChanceUpgrade", 0) == 1;
    }

    // The exp that a level takes to reach the next one.
    private static long TotalExp(ushort wLevel)
    {
        // The L suffix makes the multiply happen in long: level 1 needs 100 and level 7 needs 700.
        return wLevel * 100L;
    }

    // Adds exp; each time it reaches m_biTotalExp the level rises. Returns whether a level was reached.
    public bool ExpUp(long biExp)
    {
        ushort wLevel = m_wLevel;
        m_biCurrentExp += biExp;
        // One large gain can cross several levels. Start at level 1 with 50 exp and gain 300: 350
        // − 100 = 250 at level 2, then 250 − 200 = 50 at level 3, which needs 300, so the loop
        // stops.
        while (m_biCurrentExp >= m_biTotalExp)
        {
            m_biCurrentExp -= m_biTotalExp;
            m_wLevel++;
            m_biTotalExp = TotalExp(m_wLevel);
        }
        // Saved on every call, even when no level is reached.
        SaveExp();
        return m_wLevel != wLevel;
    }

    public void SaveExp()
    {
        PlayerPrefs.SetInt("Level", m_wLevel);
        PlayerPrefs.SetString("Exp", m_biCurrentExp.ToString());
    }

    public void SaveMoney()
    {
        PlayerPrefs.SetString("Money", m_dwMoney.ToString());
    }

    public void SaveMultiMoney()
    {
        PlayerPrefs.SetString("MultiMoney", m_dwMultiMoney.ToString());
    }

    public void SaveRewardFishCount()
    {
        PlayerPrefs.SetInt("RewardFishCount", m_wRewardFishCount);
    }

    public void SaveRewardClickNum()
    {
        PlayerPrefs.SetInt("RewardClickNum", m_rewardClickNum);
    }

    public void SaveFlagOpenSecret()
    {
        PlayerPrefs.SetInt("FlagOpenSecret", m_flagOpenSecret ? 1 : 0);
        // The end time is written along with the flag, whichever of the two changed.
        PlayerPrefs.SetString("SecretOpenEnd", m_SecretOpenEndTimestamp.Ticks.ToString());
    }

    public void SaveTutorial()
    {
        PlayerPrefs.SetInt("Tutorial", m_flagTutorial ? 1 : 0);
    }

    public void SaveCapsuleItemSTime()
    {
        PlayerPrefs.SetInt("CapsuleItemSTime", CapsuleItemSTime);
        PlayerPrefs.SetInt("ShowCapsuleItemSTime", isShowCapsuleItemSTime ? 1 : 0);
    }

    public void SaveCapsuleItemXP()
    {
        PlayerPrefs.SetInt("CapsuleItemXP", CapsuleItemXP);
        PlayerPrefs.SetInt("ShowCapsuleItemXP", isShowCapsuleItemXP ? 1 : 0);
    }

    public void SaveCapsuleItemCoin()
    {
        PlayerPrefs.SetInt("CapsuleItemCoin", CapsuleItemCoin);
        PlayerPrefs.SetInt("ShowCapsuleItemCoin", isShowCapsuleItemCoin ? 1 : 0);
    }

    // The platform user's id and name are kept by SecurityPlayerPrefs; this writes PlayerPrefs out.
    public void SaveUserID()
    {
        PlayerPrefs.Save();
    }

    public void SaveFlagSmelting()
    {
        PlayerPrefs.SetInt("FlagSmelting", m_flagSmelting);
    }

    // The quest's state, saved with its "new" mark.
    public void SaveQuestNewCheck()
    {
        // The quest id and count are saved along with the mark, so progress that QuestCountUp
        // counted is kept on this call.
        PlayerPrefs.SetInt("QuestID", m_QuestID);
        PlayerPrefs.SetInt("QuestCount", m_QuestCount);
        PlayerPrefs.SetInt("FinishQuest", m_finishQuest ? 1 : 0);
        PlayerPrefs.SetInt("QuestNewCheck", m_QuestNewCheck ? 1 : 0);
    }

    // The pickups counted and the treasures found for the treasure book.
    public void SaveTreasure()
    {
        PlayerPrefs.SetInt("RewardGetNum", m_rewardGetNum);
        PlayerPrefs.SetInt("TreasureCount", m_nTreasureCount);
    }

    public void SaveSound()
    {
        PlayerPrefs.SetInt("SoundOff", m_flagSoundOff ? 1 : 0);
    }

    public void SaveOneChance()
    {
        PlayerPrefs.SetInt("OneChanceUpgrade", m_flagOneChanceUpgrade ? 1 : 0);
    }
}
