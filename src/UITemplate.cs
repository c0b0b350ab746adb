// A text of the UI, one for each language (0 Korean, 1 English).
public class UITemplate
{
    public ushort m_wID;
    public string[] m_szDesc;
}
