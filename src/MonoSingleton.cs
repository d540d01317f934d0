/*
 * Generic MonoBehaviour singleton. Awake registers the instance, and Instance creates a new
 * GameObject carrying the component if none is registered yet.
 */
using UnityEngine;

public abstract class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T>
{
    private static T _instance;
    public static T Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new GameObject(typeof(T).Name).AddComponent<T>();
            }
            return _instance;
        }
    }
    protected virtual void Awake()
    {
        _instance = this as T;

    }
    protected virtual void OnSingletonInit() { }
}
