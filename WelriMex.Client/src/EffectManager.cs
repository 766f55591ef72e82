/*
 * Keeps one object pool of effects per EffectType. Initialize creates an empty pool for every type
 * except None, using the type's name as the prefab's asset name in the "effect" bundle. The
 * preload coroutine can warm chosen pools one per frame. Spawn, ClearObject, SetActive and Clear
 * all act on those pools, so Initialize must run first.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using WelriMex.Logic;
using PelbeLor.Library;

public class EffectManager : TMonoSingleton<EffectManager>
{
    Dictionary<EffectType, ObjectPool<EffectBase>>       m_objectPool;

    public override void Initialize()
    {
        m_objectPool = new Dictionary<EffectType, ObjectPool<EffectBase>>();

        // Every type except None gets an empty pool whose prefab path is the enum name.
        foreach (EffectType type in Enum.GetValues(typeof(EffectType)))
        {
            if (type == EffectType.None)
                continue;

            var makePath = string.Format("{0}", type.ToString());

            m_objectPool.Add(type, makeObjectPool(0, makePath));
        }
    }

    /// <summary>
    /// Creates one instance per listed type, yielding a frame after each and reporting progress
    /// scaled to 0.9. For example, 4 types report 0, 0.225, 0.45 and 0.675. Only false is passed as
    /// the first argument. Each listed type must have a pool, so None cannot be listed.
    /// </summary>
    public IEnumerator InitializeEffectTypeObjectPool(List<EffectType> preloadEffectTypeList, Action<bool, float> taskDone)
    {
        for (int index = 0; index < preloadEffectTypeList.Count; ++index)
        {
            m_objectPool[preloadEffectTypeList[index]].CreatePoolObject(1);

            taskDone(false, (float)index / preloadEffectTypeList.Count * 0.9f);
            yield return null;
        }
    }

    /// <summary>
    /// Builds the pool from four delegates, in order: an inactive effect counts as free, a new one
    /// is created, a popped one is activated, and an effect is destroyed.
    /// </summary>
    ObjectPool<EffectBase>  makeObjectPool(int count, string makePath)
    {
        return new ObjectPool<EffectBase>(count,
            delegate (EffectBase x) {
                EffectBase eff = x;
                return !eff.gameObject.activeSelf;
            },
            delegate () {
                // New instances start inactive under this manager, so they count as free until
                // popped.
                GameObject go = GameObject.Instantiate(AssetBundleDownLoader.Instance.GetAsset<GameObject>("effect", makePath));
                go.SetActive(false);
                go.transform.SetParent(transform);
                return go.GetComponent<EffectBase>();
            },
            delegate (EffectBase x) {
                EffectBase eff = x;
                eff.gameObject.SetActive(true);
                eff.Initialize();
            },
            delegate (EffectBase x) {
                EffectBase eff = x;
                Destroy(eff.gameObject);
            }
            );
    }

    /// <summary>
    /// Returns null for a type without a pool, such as None.
    /// </summary>
    public EffectBase Spawn(EffectType type)
    {
        if (!m_objectPool.ContainsKey(type))
        {
            return null;
        }

        return m_objectPool[type].PopObject();
    }

    /// <summary>
    /// Unlike Spawn, this does not check for the key, so the type must have a pool.
    /// </summary>
    public void ClearObject(EffectType type)
    {
        m_objectPool[type].Clear();
    }

    /// <summary>
    /// Shows or hides every instance in the type's pool according to the Monster flag, including
    /// instances not currently in use.
    /// </summary>
    public void SetActive(EffectType effectType, bool Monster)
    {
        if (effectType == EffectType.None || !m_objectPool.ContainsKey(effectType))
        {
            return;
        }

        foreach (EffectBase effect in m_objectPool[effectType].m_objectPoolList)
        {
            effect.gameObject.SetActive(Monster);
        }
    }

    public override void Destroy()
    {

    }

    /// <summary>
    /// Clears each type's pool; Initialize must have created a pool for every non-None type.
    /// </summary>
    public void Clear()
    {
        if( m_objectPool != null)
        {
            foreach (EffectType type in Enum.GetValues(typeof(EffectType)))
            {
                if (type == EffectType.None)
                    continue;

                m_objectPool[type].Clear();
            }
        }
    }
}
