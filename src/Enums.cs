// Message template ids that have a name; they stay clear of the ids that the code uses as plain numbers.
public enum MESSAGE
{
    REWARD_OK = 100,
    FOOD,
    SECRET_OPEN,
    GIVEUP,
    NETWORK,
    MULTI_LOCK,
    ADDIES_NETWORK,
    REWARD_OPEN,
    TREASURE,
    BUY_FAIL,
    MONEY_LACK,
}

public enum QUEST_TYPE
{
    SCR = 1,
    GIFT,
    DOOR,
}

public enum QUEST_REWARD_TYPE
{
    MONEY,
    EXP,
    MMONEY,
    CRYSTAL,
    FOOD,
    GOLDENKEY,
    HOOKOFGOLD,
}

// Named as the sound files in Resources/Sound.
public enum SOUND_LIST
{
    SFX_CLICK = 4,
    SFX_Coin,
}

// The index of each buff in MyChar.m_SpecialBuffItem; UI template 50 + the value is its title.
public enum eSpecialBuff
{
    None,
    Speed,
    Power,
    Line = 3,
    Hook,
}
