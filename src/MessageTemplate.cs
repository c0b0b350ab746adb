// A message, one text for each language (0 Korean, 1 English).
public class MessageTemplate
{
    public ushort m_wID;
    public string[] m_szDesc;
}
