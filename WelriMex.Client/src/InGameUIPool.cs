/*
 * Keeps named pools of UI GameObjects. Intialize must run before AddPool, each key can be added
 * only once (Dictionary.Add throws on a duplicate), and NextFreeObject pops an object from the
 * keyed pool and returns the requested component from it.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using PelbeLor.Library;

public class InGameUIPool : MonoBehaviour 
{

    private Dictionary<string, ObjectPool<GameObject>> m_inGameUIPool;

    public void Intialize()
    {
        m_inGameUIPool = new Dictionary<string, ObjectPool<GameObject>>();
    }

    public void AddPool(string key, int defaultCount, Func<GameObject, bool> Reuser, Func<GameObject> CreateFunc, Action<GameObject> InitializeFunc, Action<GameObject> Destroyer)
    {
        m_inGameUIPool.Add(key, new ObjectPool<GameObject>(defaultCount, Reuser, CreateFunc, InitializeFunc, Destroyer));
    }

    public T NextFreeObject<T>(string key)
    {
        return m_inGameUIPool[key].PopObject().GetComponent<T>();
    }
}
