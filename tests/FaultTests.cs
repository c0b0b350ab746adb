/*
 * Each test checks one path through FightingUI's taps. Confirming the give-up that Main asks for
 * goes to Lobby, and a sign-out prompt acts on OK only. Retry works online after an offline
 * refusal, and closing My Info hides its blur.
 */
using UnityEngine;
using Xunit;

// The four faults mended in FightingUI.cs; each test failed before its mend.
public class FaultTests : SceneTest
{
    [Fact]
    public void ConfirmingTheGiveUpThatMainAskedGoesToTheLobby()
    {
        // Phase 1 means a catch is under way, so Main asks before leaving.
        m_pUI.m_nPhase = 1;
        Tap("Main");
        Tap("Select_OK_btn");
        Assert.Contains("scene loaded: Lobby", Printed());
    }

    [Fact]
    public void ConfirmingTheSignOutSignsOutAndCancellingDoesNot()
    {
        Singleton<FHPlatform>.Instance.Login();
        m_pUI.uiBaseSelectPopup(string.Empty, FightingScene.SELECT_SIGN_OUT);
        Tap("Select_Cancel_btn");
        Assert.True(Social.localUser.authenticated);

        m_pUI.uiBaseSelectPopup(string.Empty, FightingScene.SELECT_SIGN_OUT);
        Tap("Select_OK_btn");
        // OK clears the sign-in and the saved user ID and name, then loads the Logo scene.
        Assert.Equal((false, string.Empty, string.Empty), (Social.localUser.authenticated, SecurityPlayerPrefs.UserID, SecurityPlayerPrefs.UserName));
        Assert.Contains("scene loaded: Logo", Printed());
    }

    [Fact]
    public void RetryWorksOnlineAfterTheOfflineMessage()
    {
        GlobalData.ADRetry_complete = false;
        Application.internetReachability = NetworkReachability.NotReachable;
        Tap("Button_Retry");
        Assert.Equal(Message(MESSAGE.ADDIES_NETWORK), Label("MessagePopup_Text"));
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        Tap("Button_Retry");
        Assert.True(GlobalData.ADRetry_complete);
    }

    [Fact]
    public void ClosingMyInfoLiftsItsBlur()
    {
        Tap("My_info_btn");
        Assert.True(Shown("Blur"));
        Tap("info_back_btn");
        Assert.False(Shown("Blur"));
    }
}
