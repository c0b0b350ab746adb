// The one instance of T, made at first use.
public class Singleton<T> where T : class, new()
{
    private static T m_pInstance;

    public static T Instance
    {
        get
        {
            if (m_pInstance == null)
                m_pInstance = new T();
            return m_pInstance;
        }
    }
}
