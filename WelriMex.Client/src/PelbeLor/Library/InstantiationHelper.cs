/*
 * Instantiates prefabs and attaches GameObjects under a parent, resetting the local transform and
 * copying the parent's layer. The parenting overloads chain Instantiate into SetParent.
 * Instantiate and SetParent return null for a null input.
 */
using UnityEngine;

namespace PelbeLor.Library
{
    public static class InstantiationHelper
    {
        /**
         * @brief prefabからGameObjectをインスタンシエートする
         */
        public static GameObject Instantiate(GameObject prefab)
        {
            if (null == prefab)
            {
                return null;
            }
            
            var instance = GameObject.Instantiate(prefab) as GameObject;
            // Unity names clones "<name>(Clone)". Copying the prefab name keeps the instance named
            // exactly like its prefab.
            instance.name = prefab.name;

            return instance;
        }

        /**
         * @brief prefabからGameObjectをインスタンシエートして親にいれる。
         */
        public static GameObject Instantiate(GameObject prefab,
                                             Transform parent,
                                             bool applyChildrenLayer = false)
        {
            return SetParent(Instantiate(prefab), parent, applyChildrenLayer);
        }

        public static T Instantiate<T>(this GameObject prefab,
                                       Transform parent,
                                       bool applyChildrenLayer = false)
        {
            return
                SetParent(Instantiate(prefab), parent, applyChildrenLayer)
                .GetComponent<T>();
        }
        
        /**
         * @brief 親をセットするだけ
         */
        public static GameObject SetParent(this GameObject go,
                                           Transform      parent,
                                           bool           applyChildrenLayer = false)
        {
            if (null == go)
            {
                return null;
            }
            
            // With worldPositionStays false, and the resets below, the object sits at the parent's
            // origin with no rotation and unit local scale, whatever the prefab's own transform
            // held.
            go.transform.SetParent(parent, worldPositionStays: false);
            go.transform.localScale = Vector3.one;
            go.transform.localPosition = Vector3.zero;
            go.transform.localEulerAngles = Vector3.zero;

            // Reads parent.gameObject, so parent must be non-null here. The parent's layer goes
            // either to the whole subtree or to the root object only, in which case children keep
            // their own layers.
            if (applyChildrenLayer)
            {
                SetLayerRecursively(go, parent.gameObject.layer);
            }
            else
            {
                go.layer = parent.gameObject.layer;
            }

            return go;
        }
        
        /**
         * @brief 再帰的にレイヤーを設定する
         */
        public static void SetLayerRecursively(GameObject go, int newLayer)
        {
            if (null == go)
            {
                return;
            }

            go.layer = newLayer;

            // Depth first: each child is handled, with its whole subtree, before the next sibling.
            foreach (Transform child in go.transform)
            {
                if (null == child)
                {
                    continue;
                }
                
                SetLayerRecursively(child.gameObject, newLayer);
            }
        }
    }
}
