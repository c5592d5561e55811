using UnityEngine;

/// <summary>
/// A MonoBehaviour reachable through instance once it has awoken.
/// </summary>
public class SingletonMono<T> : MonoBehaviour where T : SingletonMono<T>
{
    public static T instance;

    protected void Awake()
    {
        instance = (T)this;
    }
}
