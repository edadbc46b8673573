// Plain stand-in for a service helper that is not rebuilt: the generic singleton base the ad
// services derive from. A plain class: Instance makes the one instance on first use.
public class Singleton<T> where T : class, new()
{
    private static T instance;

    public static T Instance
    {
        get
        {
            if (instance == null) instance = new T();
            return instance;
        }
    }
}
