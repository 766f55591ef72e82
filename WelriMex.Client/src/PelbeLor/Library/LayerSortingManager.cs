/*
 * Keeps a registry of GameObjects, each paired with the Renderers found beneath it, and switches
 * their sorting layer by name. SetLayer registers an object on first use and then sets every
 * cached Renderer of that entry to the sorting layer named after the SortingType value. The
 * renderer list is collected once, at first registration. Registering again moves the existing
 * entry, with its old list, to the end. m_list is created in Initialize and emptied in Destroy.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace PelbeLor.Library
{
    /// <summary>
    /// 対象ゲームオブジェクトのレイヤーをブラックのようにスロットのイメージで並び変える。
    /// </summary>
    public class LayerSortingManager : TMonoSingleton<LayerSortingManager>
    {
        private List<Tuple<GameObject, List<Renderer>>> m_list;

        public override void Initialize()
        {
            m_list = new List<Tuple<GameObject, List<Renderer>>>();
        }

        public override void Destroy()
        {
            m_list.Clear();
        }

        /// <summary>
        /// GameオブジェクトにAttachしたRenderer一覧を管理リストに追加する。
        /// </summary>
        /// <param name="go"></param>
        public void Regist(GameObject go)
        {
            // generateSortingInfo has already removed any existing entry for go, so this Add
            // leaves exactly one entry for it, at the end of the list.
            m_list.Add(generateSortingInfo(go));
        }

        private Tuple<GameObject, List<Renderer>> generateSortingInfo(GameObject go)
        {
            // 探索対象オブジェクトが、登録済みか確認
            Tuple<GameObject, List<Renderer>> newInfo =
                m_list.Find(x => x.Item1 == go);

            // リストに存在しない場合は、新規生成
            if (newInfo == null)
            {
                // Only a first-time registration walks the hierarchy. Renderers added to the
                // object later are not picked up by a repeat Regist.
                newInfo = new Tuple<GameObject, List<Renderer>>(go, findRendererReculsive(go));
            }
            else
            {
                // リストから、対象の登録情報を削除
                m_list.Remove(newInfo);
            }

            // 対象の差込位置は常に一番最後
            // ゲーム側で、有効・無効化することにより必ず(?)最後に差し込まれる
            return newInfo;
        }

        /// <summary>
        /// 登録情報から指定のものを削除
        /// </summary>
        /// <param name="go"></param>
        public void Delete(GameObject go)
        {
            var info = m_list.Find(x => x.Item1 == go);
            if (info == null) return;
            m_list.Remove(info);
        }

        private void sort(GameObject go, SortingType sortingType)
        {
            // With nothing registered there is nothing to change.
            if (m_list.Count == 0) return;

            foreach (var info in m_list)
            {
                foreach (var ren in info.Item2)
                {
                    if (info.Item1 == go)
                    {
                        // The enum name becomes the layer name, so SortingType.Attacker sets
                        // "Attacker" on each cached renderer of the matching entry.
                        ren.sortingLayerName = sortingType.ToString();
                    }
                }
            }
        }

        /// <summary>
        /// 対象のゲームオブジェクトレイヤーを設定
        /// </summary>
        /// <param name="go"></param>
        /// <param name="sortingType"></param>
        public void SetLayer(GameObject go, SortingType sortingType = SortingType.Attacker)
        {
            // 対象が登録済みかを確認
            Tuple<GameObject, List<Renderer>> newInfo =
                m_list.Find(x => x.Item1 == go);

            // リストに存在しない場合は、新規生成 設定
            if (newInfo == null)
            {
                // A first-time object has to be registered before sort can find its renderers.
                Regist(go);
                sort(go, sortingType);
            }
            else
            {
                // リストに存在する場合は、設定だけ行っておく
                sort(go, sortingType);
            }
        }

        private List<Renderer> findRendererReculsive(GameObject go)
        {
            List<Renderer> renderers = new List<Renderer>();

            // 本体のrendererを取得
            var ownRenderer = go.GetComponent<Renderer>();
            if (null != ownRenderer)
            {
                renderers.Add(ownRenderer);
            }
            
            // 下層の要素をrenderersに追加
            foreach (Transform child in go.transform)
            {
                // Children named "back_gr" or "effect" are skipped along with their whole
                // subtrees, so their renderers keep whatever sorting layer they had.
                if (child.gameObject.name != "back_gr" &&
                    child.gameObject.name != "effect")
                {
                    renderers.AddRange(findRendererReculsive(child.gameObject));
                }
            }

            return renderers;
        }

        public enum SortingType
        {
            Default,
            Attacker
        }
    }
}
