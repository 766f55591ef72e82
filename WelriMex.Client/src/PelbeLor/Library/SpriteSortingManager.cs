/*
 * Assigns consecutive Renderer.sortingOrder values across a stack of GameObjects, so each entry
 * draws above the ones before it, and restores the original orders when an object is removed. Each
 * entry holds a root object and the renderers found under it, together with each renderer's
 * sortingOrder as captured. PushFront and PushEnd put an object at one end of the list, moving it
 * if it is already there. They order its renderers by z or by their captured order, then sort
 * renumbers every renderer in list order. Pop restores one object's captured orders and drops it;
 * the others keep their numbers.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace PelbeLor.Library
{
    public class SpriteSortingManager : TMonoSingleton<SpriteSortingManager>
    {
        public enum SortingType
        {
            kSpriteOrder,
            kZ,
        }

        /// <summary>
        /// Each entry is a root object and a list of (renderer, sortingOrder when first captured).
        /// </summary>
        private List<Tuple<GameObject,List<Tuple<Renderer,int>>>>	m_list;

        /// <summary>
        /// Added to every order that sort assigns; Initialize sets it to 0.
        /// </summary>
        private int												m_minimumSortingOrder;

        public SpriteSortingManager()
        {

        }

        public override void Initialize()
        {
            m_list = new List<Tuple<GameObject, List<Tuple<Renderer, int>>>> ();
            SetMinimumSortingOrder (0);
        }   
        public override void Destroy()
        {
            m_list.Clear();
        }

        public void SetMinimumSortingOrder(int order)
        {
            m_minimumSortingOrder = order;
        }

        public void PushFront(GameObject go, SortingType sortingType = SortingType.kZ)
        {
            // generateSortingInfo runs first and removes any existing entry for go, so the object
            // ends up only at the front.
            m_list.Insert(0, generateSortingInfo(go, sortingType));
            sort ();
        }

        public void PushEnd(GameObject go, SortingType sortingType = SortingType.kZ)
        {
            m_list.Add (generateSortingInfo(go, sortingType));
            sort ();
        }

        private Tuple<GameObject, List<Tuple<Renderer, int>>> generateSortingInfo(GameObject go, SortingType sortingType)
        {
            // An existing entry is reused, which keeps the orders captured before any renumbering
            // instead of reading the values that sort wrote.
            var sortingInfo = m_list.Find (x => x.Item1 == go);

            if (sortingInfo == null)
            {
                sortingInfo = new Tuple<GameObject, List<Tuple<Renderer, int>>>(go, findRendererReculsive(go));
            }
            else
            {
                m_list.Remove(sortingInfo);
            }

            switch (sortingType)
            {
                case SortingType.kZ:
                    // Renderers with greater z come first.
                    sortingInfo.Item2.Sort((x, y) => y.Item1.transform.position.z.CompareTo(x.Item1.transform.position.z));
                    break;

                case SortingType.kSpriteOrder:
                    // Ascending by captured sortingOrder.
                    sortingInfo.Item2.Sort((x, y) => x.Item2 - y.Item2);
                    break;
            }

            return sortingInfo;
        }

        public void Pop(GameObject go)
        {
            var sortingInfo = m_list.Find (x => x.Item1 == go);

            if (sortingInfo == null)
            {
                return;
            }

            recoverSortingOrder (sortingInfo.Item2);
            // The remaining entries are not renumbered.
            m_list.Remove (sortingInfo);
        }

        private void sort()
        {
            if (m_list.Count == 0)
            {
                return;
            }

            // Numbering starts at the captured order of the first renderer of the first entry. For
            // example, if that order is 5, the minimum is 10 and there are three renderers in
            // total, they get 15, 16 and 17.
            int order = m_list[0].Item2[0].Item2;

            foreach (var item in m_list)
            {
                foreach (var rendererInfo in item.Item2)
                {
                    rendererInfo.Item1.sortingOrder = order + m_minimumSortingOrder;
                    ++order;
                }
            }
        }

        private List<Tuple<Renderer,int>> findRendererReculsive(GameObject go)
        {
            var renderers = new List<Tuple<Renderer, int>> ();
            var renderer = go.GetComponent<Renderer> ();
            if ( null != renderer )
            {
                renderers.Add (new Tuple<Renderer, int>(renderer, renderer.sortingOrder));
            }

            foreach (Transform child in go.transform)
            {
                // Children named "back_gr" or "effect", and everything under them, are not
                // collected, so sort never changes their orders.
                if ( child.gameObject.name != "back_gr" && child.gameObject.name != "effect" )
                {
                    renderers.AddRange (findRendererReculsive (child.gameObject));
                }                
            }

            return renderers;
        }

        private void recoverSortingOrder(List<Tuple<Renderer,int>> recover)
        {
            foreach (var pair in recover)
            {
                // Unity's overloaded == makes destroyed renderers compare equal to null, so those
                // are skipped.
                if ( null != pair.Item1 )
                {
                    pair.Item1.sortingOrder = pair.Item2;
                }
            }
        }

    };

}
