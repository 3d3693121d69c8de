/*
 * Caches one component of type T for each closed generic type. It is looked up or created under a
 * lock on the first read of Instance, and again whenever the cached object or its GameObject reads
 * as null.
 */
using UnityEngine;

public class MonoSingleton<T> : MonoBehaviour where T : MonoBehaviour
{
    static object _lock = new object();

    static T _instance;

    public static T Instance
    {
        get
        {
            lock (_lock)
            {
                if (_instance == null || _instance.gameObject == null)
                {
                    _instance = (T)FindObjectOfType(typeof(T));

                    if (_instance != null || FindObjectsOfType(typeof(T)).Length > 1)
                    {
                        return _instance;
                    }

                    GameObject gb = new GameObject();
                    _instance = gb.AddComponent<T>();
                    gb.name = "(singleton) " + typeof(T);
                }
                return _instance;
            }
        }
    }

    /// <summary>
    /// Unity calls this when the component is destroyed; clearing the cache makes the next read
    /// search again.
    /// </summary>
    public virtual void OnDestroy()
    {
        DestorySingleton();
    }

    public void DestorySingleton()
    {
        _instance = null;
    }
}
