using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

// The scene, the player and the stand-ins are shared by all tests, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts with a new player, online and signed out, and the Fishing scene opened as the start
// opens it; what the scene prints is recorded.
public abstract class SceneTest
{
    private readonly StringWriter m_pOutput = new StringWriter();
    protected FightingUI m_pUI;
    protected MyChar m_pMyChar;

    protected SceneTest()
    {
        PlayerPrefs.DeleteAll();
        Singleton<FHPlatform>.Instance.SignOut();
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        GlobalData.g_SuccessFish = 0;
        Console.SetOut(m_pOutput);
        Reopen();
    }

    // A new MyChar reads what was saved, and the scene opens again with it.
    protected void Reopen()
    {
        typeof(SingleTon).GetField("m_pMyChar", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        m_pMyChar = SingleTon.MyChar;
        m_pUI = new GameObject("UI Root").AddComponent<FightingUI>();
    }

    protected void Tap(string szName)
    {
        m_pUI.OnUIEventResult(GameObject.Find(szName));
    }

    // What was printed since the last call.
    protected string Printed()
    {
        string szPrinted = m_pOutput.ToString();
        m_pOutput.GetStringBuilder().Clear();
        return szPrinted;
    }

    protected static bool Shown(string szName)
    {
        return GameObject.Find(szName).activeSelf;
    }

    protected static string Label(string szName)
    {
        return GameObject.Find(szName).GetComponent<UILabel>().text;
    }

    protected static string Message(MESSAGE eMessage)
    {
        return GlobalData.g_MessageTemplateMgr.GetTemplate((ushort)eMessage).m_szDesc[1];
    }
}
