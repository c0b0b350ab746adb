// Stand-in for NGUI, the UI library, which is not served here: only the widget members the game's code calls.
// A label's new text and a sprite's new picture are printed, as a player would see them.
using System;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public Color color = Color.white;
    public int depth;
    public int width;
    public int height;

    public void SetDimensions(int w, int h)
    {
        width = w;
        height = h;
    }
}

public class UISprite : UIWidget
{
    public float alpha = 1f;
    public float fillAmount = 1f;
    private string m_szSpriteName;

    public string spriteName
    {
        get { return m_szSpriteName; }
        set
        {
            if (m_szSpriteName != value)
                Console.WriteLine("sprite " + name + ": " + value);
            m_szSpriteName = value;
        }
    }
}

public class UILabel : UIWidget
{
    private string m_szText;

    public string text
    {
        get { return m_szText; }
        set
        {
            if (m_szText != value)
                Console.WriteLine("label " + name + ": " + value);
            m_szText = value;
        }
    }
}

public class UIButtonScale : MonoBehaviour
{
}

public class TweenAlpha : MonoBehaviour
{
}

public class TweenScale : MonoBehaviour
{
}
