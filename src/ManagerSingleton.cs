/// <summary>
/// Process-wide instance of a plain (non-MonoBehaviour) manager, created on first use.
/// </summary>
public class ManagerSingleton<T> where T : class, new()
{
    private static T _instance;

    public static T Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new T();
            }
            return _instance;
        }
    }
}
