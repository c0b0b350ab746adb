using UnityEngine;

// The platform user's id and name, kept in PlayerPrefs.
public static class SecurityPlayerPrefs
{
    public static string UserID
    {
        get { return PlayerPrefs.GetString("UserID", string.Empty); }
        set { PlayerPrefs.SetString("UserID", value); }
    }

    public static string UserName
    {
        get { return PlayerPrefs.GetString("UserName", string.Empty); }
        set { PlayerPrefs.SetString("UserName", value); }
    }
}
