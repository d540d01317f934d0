/*
 * Generic lazy singleton for plain classes. Instance creates a T with its parameterless
 * constructor on first access, and Dispose does nothing unless overridden.
 */
using UnityEngine;
/// <summary>
/// 泛型:可以随意指定一种类型
/// 泛型单例：只能有一个类型是唯一的实例
/// </summary>
/// <typeparam name="T"></typeparam>
public abstract class Singleton<T> : System.IDisposable where T : new()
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

    public virtual void Dispose()
    {
    }
}
