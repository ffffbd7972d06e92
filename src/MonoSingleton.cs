using UnityEngine;

public class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T>
{
    public static T Instance;

    /// <summary>
    /// The last one awake is the Instance; none is destroyed, so each can set itself up through it.
    /// </summary>
    protected virtual void Awake()
    {
        Instance = (T)this;
    }

    protected virtual void OnSingletonInit()
    {
    }
}
