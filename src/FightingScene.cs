// The Fishing scene's prompt types (m_wSelectType) and the scenes a give-up prompt can lead to
// (uiBaseChangeSceneNumber). Prompt type 6 is the customer-service prompt.
public class FightingScene
{
    public const int SELECT_Machine = 1;
    public const int SELECT_Game_Escape = 2;
    public const int SELECT_GOOGLE_PLAY = 3;
    public const int SELECT_USER_LOAD = 4;
    public const int SELECT_SIGN_OUT = 5;
    public const int SELECT_SUCCESS = 7;
    public const int SELECT_BOAT_SHOP = 8;
    public const int SELECT_GAME = 9;
    public const int SELECT_GAME_EXIT = 10;
    public const int SELECT_BUFF_ING = 11;
    public const int SELECT_BUFF_SELECT = 12;
    public const int SELECT_BUFF_BUY = 13;
    public const int SELECT_BIG_SALE = 14;
    public const int GOTO_PROJEK = 15;

    public const int MOVE_MAP = 20;
    public const int MOVE_SHOP = 21;
    public const int MOVE_BOOK = 22;
    public const int MOVE_AQUA = 23;
    public const int MOVE_SMELT = 24;
    public const int MOVE_TREASUREBOOK = 25;
    public const int MOVE_Language = 26;
    public const int MOVE_Main = 27;
}
