// The one MyChar, loaded from PlayerPrefs at first use.
public static class SingleTon
{
    private static MyChar m_pMyChar;

    public static MyChar MyChar
    {
        get
        {
            if (m_pMyChar == null)
                m_pMyChar = new MyChar();
            return m_pMyChar;
        }
    }
}
