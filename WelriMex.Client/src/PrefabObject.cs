/*
 * Wraps a prefab instance under an empty root GameObject that carries a MonoBehaviourScipt
 * component. The root's transform, position, scale, parent and active state are exposed.
 * Subclasses load the prefab through loadPrefabObject, which uses ResourceManager, or through
 * loadPrefabObjectForAssetBundle, which uses AssetBundleDownLoader. Both pass it to
 * setPrefabObject, which instantiates, scales, parents and offsets a copy and then calls the
 * initializeComponent hook. addPrefabObject attaches more Resources prefabs under that instance.
 * Dispose destroys the root, and its children with it, only on the first call.
 */
using UnityEngine;
using System;
using PelbeLor.Library;

public class PrefabObject : System.IDisposable
{
    /// <summary>
    /// Created in the constructor. The position, scale and parent setters act on this root, not on
    /// the prefab instance.
    /// </summary>
    protected GameObject	m_rootObject;
    protected GameObject	m_prefabObject;
    protected MonoBehaviourScipt		m_monoBehaviour;
    protected  bool			m_isDisposed;

    public PrefabObject()
    {
        m_rootObject = new GameObject();
        m_monoBehaviour = m_rootObject.AddComponent<MonoBehaviourScipt>();
        m_isDisposed = false;
    }

    /// <summary>
    /// Uses as, so it returns null when this object is not a T instead of throwing.
    /// </summary>
    public T	Casting<T>() where T : PrefabObject
    {
        return this as T;
    }

    public virtual void	Dispose()
    {        
        // Repeated calls return here, so the root is destroyed only once.
        if (m_isDisposed)
        {
            return;
        }

        // Object.Destroy takes effect at the end of the frame and also removes the prefab instance
        // parented under the root.
        UnityEngine.Object.Destroy(m_rootObject);

        m_isDisposed = true;
    }

    public GameObject	GetRootObject()
    {
        return m_rootObject;
    }

    public Vector3		GetPosition()
    {
        return m_rootObject.transform.position;
    }

    public void 			SetPosition(Vector3 position)
    {
        m_rootObject.transform.position = position;
    }

    public void 			SetLocalPosition(Vector3 position)
    {
        m_rootObject.transform.localPosition = position;
    }

    public Vector3		GetScale()
    {
        return m_rootObject.transform.localScale;
    }

    public Transform		GetTransform()
    {
        return m_rootObject.transform;
    }

    public GameObject GetPrefabObject()
    {
        return m_prefabObject;
    }

    public void		SetScale(Vector3 scale)
    {
        m_rootObject.transform.localScale = scale;
    }

    public void 	SetParent(Transform parent)
    {
        m_rootObject.transform.SetParent(parent);
    }

    public void		SetActive(bool value)
    {
        m_rootObject.SetActive(value);
    }

    protected virtual void	loadPrefabObject(string path, Vector3 scale, float z = 0.0f, bool isScale = true)
    {
        GameObject	prefab = TMonoSingleton<ResourceManager>.Instance.Load<GameObject>(path);		
        setPrefabObject(prefab, isScale, scale, z);
    }

    protected virtual void	loadPrefabObjectForAssetBundle(string bundleName, string path, Vector3 scale, float z = 0.0f, bool isScale = true)
    {	
        GameObject prefab = null;
        // In PvP mode the asset named path + "_PVP" is tried first; if it is missing, the plain
        // path is used. For example, "Hero" tries "Hero_PVP", then "Hero".
        if (TMonoSingleton<DungeonManager>.Instance.playType == WelriMex.Logic.PlayType.kPvP)
        {
            prefab = TMonoSingleton<AssetBundleDownLoader>.Instance.GetAsset<GameObject>(bundleName, path + "_PVP");
            if (prefab == null)
            {
                prefab = TMonoSingleton<AssetBundleDownLoader>.Instance.GetAsset<GameObject>(bundleName, path);
            }
        }
        else
        {
            prefab = TMonoSingleton<AssetBundleDownLoader>.Instance.GetAsset<GameObject>(bundleName, path);
        }
        setPrefabObject(prefab, isScale, scale, z);
    }

    protected void		setPrefabObject(GameObject prefab, bool isScale, Vector3 scale, float z)
    {
        m_prefabObject = UnityEngine.Object.Instantiate(prefab) as GameObject;

        if (isScale)
        {
            // x and y are multiplied, while z is replaced. For example, base (2,2,2) with scale
            // (0.5,3,4) gives (1,6,4).
            Vector3	baseScale = m_prefabObject.transform.localScale;
            baseScale.x *= scale.x;
            baseScale.y *= scale.y;
            baseScale.z = scale.z;
            m_prefabObject.transform.localScale = baseScale;
        }

        // Assigning Transform.parent keeps the world pose, so the instance stays where Instantiate
        // placed it.
        m_prefabObject.transform.parent = m_rootObject.transform;

        // The offset is added to the world z after parenting; a z of 0 means no offset.
        if (z != 0.0f)
        {
            Vector3 position = m_prefabObject.transform.position;
            position.z += z;
            m_prefabObject.transform.position = position;
        }

        // Called last, so overrides see the instance already scaled, parented and moved.
        initializeComponent();
    }

    protected GameObject	addPrefabObject(string path, Vector3 position, Vector3 scale, bool isActive, float z = 0.0f)
    {
        // Needs m_prefabObject, so this must follow one of the load methods.
        GameObject	prefab = UnityEngine.Object.Instantiate(TMonoSingleton<ResourceManager>.Instance.Load<UnityEngine.Object>(path)) as GameObject;
        prefab.transform.parent = m_prefabObject.transform;
        prefab.transform.localPosition = position;
        // Scale is set directly here, not multiplied with the prefab's own scale.
        prefab.transform.localScale = scale;

        if (!isActive)
        {
            prefab.SetActive(false);
        }

        if (z != 0.0f)
        {
            Vector3 modelPosition = m_prefabObject.transform.position;
            modelPosition.z += z;
            m_prefabObject.transform.position = modelPosition;
        }

        return prefab;
    }

    protected virtual void initializeComponent()
    {
    }
}
