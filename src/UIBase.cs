/*
 * Gives every scene UI one shared set of widgets. Awake finds each widget by its object name, then
 * hides the popups, the blur and the menu, so a scene opens with none of them up. The popup
 * methods fill their labels before showing the popup, and the buff prompt also lays the blur under
 * it. m_wSelectType and m_wBuffType record what the last prompt was opened for, so whatever
 * handles its OK can tell prompts apart. OnUIEventResult is virtual and handles only the sound
 * button and the message close here.
 */
using UnityEngine;

// The base of the scenes' UIs: the message popup, the select prompts, the buff prompt, the blur and the menu.
public class UIBase : MonoBehaviour
{
    public GameObject m_pMessagePopup;
    public UILabel m_pMessageText;
    public UILabel m_pMessageValue;
    public UISprite m_pMessageIcon;
    public GameObject m_pSelectPopup;
    public UILabel m_pSelectText;
    public GameObject m_pBuffSelectPopup;
    public UILabel m_pBuffSelectText;
    public UILabel m_pBuffSelectTitle;
    public UILabel m_pBuffBuyPrice;
    public UISprite m_pBuffOk;
    public UISprite m_pBlur;
    public GameObject m_pMenu;

    public ushort m_wSelectType;
    public ushort m_wBuffType;
    public int uiBaseChangeSceneNumber;
    public bool uiBaseSyncSave;

    protected virtual void Awake()
    {
        // All look-ups come before the hiding below, since Unity's GameObject.Find finds only
        // active objects. A name missing from the scene gives null, and the GetComponent call on
        // it then throws.
        m_pMessagePopup = GetUIGameObject("MessagePopup");
        m_pMessageText = GetUIGameObject("MessagePopup_Text").GetComponent<UILabel>();
        m_pMessageValue = GetUIGameObject("MessagePopup_Value").GetComponent<UILabel>();
        m_pMessageIcon = GetUIGameObject("MessagePopup_Icon").GetComponent<UISprite>();
        m_pSelectPopup = GetUIGameObject("SelectPopup");
        m_pSelectText = GetUIGameObject("SelectPopup_Text").GetComponent<UILabel>();
        m_pBuffSelectPopup = GetUIGameObject("BuffSelectPopup");
        m_pBuffSelectText = GetUIGameObject("BuffSelectPopup_Text").GetComponent<UILabel>();
        m_pBuffSelectTitle = GetUIGameObject("BuffSelectPopup_Title").GetComponent<UILabel>();
        m_pBuffBuyPrice = GetUIGameObject("BuffSelectPopup_Price").GetComponent<UILabel>();
        m_pBuffOk = GetUIGameObject("Select_OK_btn").GetComponent<UISprite>();
        m_pBlur = GetUIGameObject("Blur").GetComponent<UISprite>();
        m_pMenu = GetUIGameObject("Menu");

        m_pMessagePopup.SetActive(false);
        m_pSelectPopup.SetActive(false);
        m_pBuffSelectPopup.SetActive(false);
        m_pBlur.gameObject.SetActive(false);
        m_pMenu.SetActive(false);
    }

    public virtual void OnUIEventResult(GameObject pGameObject)
    {
        switch (pGameObject.name)
        {
            case "SoundOffBtn":
                // The flag is flipped and saved together, then the sprite is named for the new
                // state: with sound on, a tap sets m_flagSoundOff true and shows sound_off.
                SingleTon.MyChar.m_flagSoundOff = !SingleTon.MyChar.m_flagSoundOff;
                SingleTon.MyChar.SaveSound();
                pGameObject.GetComponent<UISprite>().spriteName = SingleTon.MyChar.m_flagSoundOff ? "sound_off" : "sound_on";
                break;
            case "MessagePopup_Close":
                m_pMessagePopup.SetActive(false);
                break;
        }
    }

    public GameObject GetUIGameObject(string szName)
    {
        return GameObject.Find(szName);
    }

    // The message popup, with the value and the icon that its flag names (coins when no flag is set).
    public void uiBasePopup(string szText, bool bShowValue, int nValue, bool bMultiMoney, bool bExp, bool bCrystal,
        bool bFood, bool bGoldenKey, bool bGoldenHook, bool bReserved)
    {
        // The first set flag wins, in the order below: with both bExp and bCrystal true, the icon
        // is crystal.
        string szIcon = "coin";
        if (bGoldenKey)
            szIcon = "golden_key";
        else if (bGoldenHook)
            szIcon = "golden_hook";
        else if (bFood)
            szIcon = "food";
        else if (bCrystal)
            szIcon = "crystal";
        else if (bExp)
            szIcon = "exp";
        else if (bMultiMoney)
            szIcon = "multi_money";

        m_pMessageText.text = szText;
        m_pMessageValue.text = nValue.ToString();
        m_pMessageValue.gameObject.SetActive(bShowValue);
        m_pMessageIcon.spriteName = szIcon;
        // The icon shows with the value, or alone for any icon but coin, so a text-only message
        // (bShowValue false, no flag) shows neither.
        m_pMessageIcon.gameObject.SetActive(bShowValue || szIcon != "coin");
        m_pMessagePopup.SetActive(true);
    }

    public void uiBaseSelectPopup(string szText, int nSelectType)
    {
        // Stored as ushort, so a negative type wraps: -1 becomes 65535.
        m_wSelectType = (ushort)nSelectType;
        m_pSelectText.text = szText;
        m_pSelectPopup.SetActive(true);
    }

    // The capsule buff prompt. Buying costs 8 multi money: the price and the OK button are white when the
    // player has it, grey when not.
    public void uibaseBuffSelectPopup(string szText, string szTitle, int nBuffType, int nSelectType)
    {
        m_wBuffType = (ushort)nBuffType;
        m_wSelectType = (ushort)nSelectType;
        m_pBuffSelectText.text = szText;
        m_pBuffSelectTitle.text = szTitle;
        m_pBuffBuyPrice.gameObject.SetActive(nSelectType == FightingScene.SELECT_BUFF_BUY);
        if (nSelectType == FightingScene.SELECT_BUFF_BUY)
        {
            m_pBuffBuyPrice.text = "8";
            // With 8 multi money or more the price and OK are white; with 7 or less they are grey.
            // Prompts of other types leave both colours as they were last set.
            m_pBuffBuyPrice.color = SingleTon.MyChar.m_dwMultiMoney >= 8 ? Color.white : Color.gray;
            m_pBuffOk.color = m_pBuffBuyPrice.color;
        }
        m_pBuffSelectPopup.SetActive(true);
        // Nothing in this class hides the blur again except uiBaseOffBlur.
        uiBaseOnBlur(2);
    }

    public void CloseSelectPopup()
    {
        m_pSelectPopup.SetActive(false);
    }

    public void uiBaseOnBlur(int nDepth)
    {
        // Depth sets the blur's place in NGUI's draw order among the widgets.
        m_pBlur.depth = nDepth;
        m_pBlur.gameObject.SetActive(true);
    }

    public void uiBaseOffBlur()
    {
        m_pBlur.gameObject.SetActive(false);
    }

    public void uiBaseOnMenu()
    {
        m_pMenu.SetActive(true);
    }

    public void uiBaseOffMenu()
    {
        m_pMenu.SetActive(false);
    }
}
