/// <summary>
/// Creates one shared T with its parameterless constructor on the first Instance read. A null
/// check, a lock, then a second null check keep concurrent first reads from building two instances.
/// </summary>
public class MySingleton<T> where T : new()
{
    protected static T instance = default(T);

    private static readonly object lockHelper = new object();

    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                lock (lockHelper)
                {
                    if (instance == null)
                    {
                        instance = new T();
                    }
                }
            }
            return instance;
        }
    }
}
