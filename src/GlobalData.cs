using UnityEngine;
using UnityEngine.SceneManagement;

public static class GlobalData
{
    public static MessageTemplateMgr g_MessageTemplateMgr = new MessageTemplateMgr();
    public static UITemplateMgr g_UITemplateMgr = new UITemplateMgr();
    public static QuestTemplateMgr g_QuestTemplateMgr = new QuestTemplateMgr();
    public static AquaSlotTemplateMgr g_AquaSlotTemplateMgr = new AquaSlotTemplateMgr();

    public static bool g_IsOnMenu;
    public static bool g_IsLobbyMenu;
    public static bool ADRetry;
    public static bool ADRetry_complete;
    public static bool isAdShopNeedle;
    // Fish caught since the last full-screen ad; the catch counts it.
    public static int g_SuccessFish;
    // The scene to come back to from the scene loaded last.
    public static string g_szBackScene = string.Empty;

    public static void OnNextScene(string szScene, bool bLoading, string szBackScene)
    {
        g_szBackScene = szBackScene;
        SceneManager.LoadScene(szScene);
    }

    public static void OnFXSoundPlay(int nSound, GameObject pGameObject, float fVolume)
    {
        if (SingleTon.MyChar.m_flagSoundOff)
            return;
        pGameObject.GetComponent<AudioSource>().PlayOneShot(Resources.Load<AudioClip>("Sound/" + (SOUND_LIST)nSound), fVolume);
    }

    // Counts one step of the current quest when its type matches, never past its Count.
    public static void QuestCountUp(int nQuestType, int nValue)
    {
        MyChar pMyChar = SingleTon.MyChar;
        QuestTemplate pQuestTemplate = g_QuestTemplateMgr.GetTemplate(pMyChar.m_QuestID);
        if (pQuestTemplate.QuestType != nQuestType || pMyChar.m_QuestCount >= pQuestTemplate.Count)
            return;

        pMyChar.m_QuestCount++;
        if (pMyChar.m_QuestCount == pQuestTemplate.Count)
        {
            pMyChar.m_finishQuest = true;
            pMyChar.m_QuestNewCheck = true;
            pMyChar.SaveQuestNewCheck();
        }
    }
}
