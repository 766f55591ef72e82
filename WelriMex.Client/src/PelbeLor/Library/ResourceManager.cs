/*
 * Caches assets loaded from Unity Resources, keyed by the hash code of the path string. Load
 * returns the cached asset, or loads it synchronously and caches it first. LoadAsync starts a
 * Resources.LoadAsync request and keeps it in a pending table; every frame, Update moves finished
 * requests into the cache. Initialize must run before Update or any load, because it creates both
 * tables.
 */
using System.Collections.Generic;

using UnityEngine;

namespace PelbeLor.Library
{
    public class ResourceManager : TMonoSingleton<ResourceManager>
    {

    private Dictionary<int, object>						m_cachePool;
    private Dictionary<int, ResourceRequest>			m_asyncPool;
	
        public ResourceManager()
    {
    }
    /// <summary>
    /// Finished keys are collected and removed after the loop, because removing from a Dictionary
    /// while enumerating it throws.
    /// </summary>
    private void Update()
    {
        var keys = new List<int>();
        foreach (var pair in m_asyncPool)
        {
            if (pair.Value.isDone == true)
            {
                addPool(pair.Key, pair.Value.asset);
                keys.Add(pair.Key);
            }
        }

        foreach (var key in keys)
        {
            m_asyncPool.Remove(key);
        }
    }


        public override void	Initialize()
    {
        m_cachePool			= new Dictionary<int, object>();
        m_asyncPool			= new Dictionary<int, ResourceRequest>();
    }
        public override void	Destroy()
    {
    }

        /// <summary>
        /// Becomes true only after the asset reaches the cache; a pending async load still reports
        /// false.
        /// </summary>
        public bool IsLoaded(string path)
    {
        return m_cachePool.ContainsKey(path.GetHashCode());
    }

        public T	Load<T>(string path) where T : UnityEngine.Object
    {
        int hashCode = path.GetHashCode();

        if ( m_cachePool.ContainsKey(hashCode) == false )
        {
            load<T>(path);
        }        

        return (T)m_cachePool[hashCode];
    }
	
    private void load<T>(string path) where T : UnityEngine.Object
    {
        addPool(path.GetHashCode(), Resources.Load<T>(path));
    }

    private void addPool(int hashCode, object obj)
    {
        // Dictionary.Add throws if the key is already present.
        m_cachePool.Add(hashCode, obj);
    }

        public ResourceRequest	LoadAsync(string path)
    {
        int hashCode = path.GetHashCode();

        // A null return here means the asset is already cached and can be fetched with Load; it
        // does not mean the load failed.
        if ( m_cachePool.ContainsKey(hashCode) == true )
        {
            return null;
        }

        // A pending request is handed back again, so the same path is not requested twice.
        if (m_asyncPool.ContainsKey(hashCode) == true)
        {
            return m_asyncPool[hashCode];
        }

        return loadAsync(path);
    }
    private ResourceRequest	loadAsync(string path)
    {
        ResourceRequest request = Resources.LoadAsync(path);
        m_asyncPool.Add (path.GetHashCode(), request);

        return request;
    }
    };
}
