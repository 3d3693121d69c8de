/*
 * The first read of Instance creates the instance with new T(). DestorySingleton runs the
 * OnDestroy hook and clears the instance, so the next read builds a fresh one.
 */
using System;
using UnityEngine;

public class Singleton<T> where T : new()
{
    private static T instance;

    public static T Instance
    {
        get
        {
            if (object.Equals(instance, default(T)))
            {
                instance = new T();
            }
            return instance;
        }
    }

    public void DestorySingleton()
    {
        OnDestroy();
        instance = default(T);
    }

    protected virtual void OnDestroy()
    { }
}
