// A quest: Count steps of its QUEST_TYPE earn Amount of its QUEST_REWARD_TYPE.
public class QuestTemplate
{
    public int ID;
    public int QuestType;
    public int Count;
    public int RewardType;
    public int Amount;
    public string[] szName;
}
