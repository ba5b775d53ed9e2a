using UnityEngine;

/// <summary>
/// Base of every manager. Instance is the one live component of T. Nothing else in the client calls
/// IManager.Init, so the component runs its own Init when it is created (Awake). A manager that no
/// scene holds and no code adds (AllSDKManager) is made on first use: Instance creates a GameObject
/// named after T with the component on it.
/// </summary>
public class UnitySingleton<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T instance;

    public static T Instance
    {
        get
        {
            // Unity's == also treats a destroyed component as null, so a manager lost with its
            // scene is made again.
            if (instance == null)
            {
                GameObject obj = new GameObject(typeof(T).Name);
                T comp = obj.AddComponent<T>();
                // Awake normally sets instance; this covers an object created inactive.
                if (instance == null)
                {
                    instance = comp;
                }
            }
            return instance;
        }
    }

    public static T GetInstance()
    {
        return Instance;
    }

    /// <summary>
    /// The first component of T becomes Instance and runs Init. A second one added later (for
    /// example after Instance made one on demand) is removed again, so only one of each manager
    /// ever exists.
    /// </summary>
    protected virtual void Awake()
    {
        if (instance != null && instance != this)
        {
            Destroy(this);
            return;
        }
        instance = this as T;
        IManager manager = this as IManager;
        if (manager != null && !manager.Init())
        {
            Helper.LogError(typeof(T).Name + " Init failed");
        }
    }
}
