/*
 * Keeps every object it creates in one list and hands them out again. PopObject returns the first
 * listed object the reuser predicate accepts, or creates and appends a new one, and runs the
 * initializer on whichever it returns. Objects stay in the list when popped, so the reuser alone
 * decides which are free. Clear runs the destroyer on each non-null object and empties the list.
 */
using System;
using System.Collections.Generic;

namespace PelbeLor.Library
{
    /// <summary>
    /// オブジェクトプール.
    /// アクティブじゃないUnityオブジェクトをストック
    /// </summary>
    public class ObjectPool<T>
    {
        public List<T> m_objectPoolList;
        private Func<T> m_creator;
        private Action<T> m_initilizer;
        private Action<T> m_destroyer;
        private Func<T, bool> m_reuser;

        /// <summary>
        /// Initializes a new instance of the <see cref="ObjectPool{T}"/> class.
        /// </summary>
        /// <param name="initializeCount">Initialize count.</param>
        /// <param name="CreateFunc">Create func.</param>
        /// <param name="InitializeFunc">Initialize func.</param>
        /// <param name="Destroyer">Destroyer.</param>
        public ObjectPool(int initializeCount, Func<T, bool> Reuser, Func<T> CreateFunc,
            Action<T> InitializeFunc, Action<T> Destroyer)
        {
            m_objectPoolList = new List<T>();
            m_creator = CreateFunc;
            m_initilizer = InitializeFunc;
            m_destroyer = Destroyer;
            m_reuser = Reuser;

            // Pre-fills the pool. A count of zero or less creates nothing, and objects are then
            // made on demand by PopObject.
            CreatePoolObject(initializeCount);
        }

        /// <summary>
        /// Creates the pool object.
        /// </summary>
        /// <param name="count">Count.</param>
        public void CreatePoolObject(int count)
        {
            for (int i = 0; i < count; i++)
            {
                createPoolObject();
            }
        }

        private T createPoolObject()
        {
            T t = m_creator();
            m_objectPoolList.Add(t);
            return t;
        }

        public T PopObject()
        {
            foreach (var t in m_objectPoolList)
            {
                // Objects are checked in creation order, so the earliest reusable one wins.
                if (this.m_reuser(t))
                {
                    this.m_initilizer(t);
                    return t;
                }
            }
            // The new object is added to the list before it is initialized, so once the reuser
            // accepts it, it can be handed out again.
            var newT = createPoolObject();
            this.m_initilizer(newT);
            return newT;
        }

        /// <summary>
        /// Clear the pool list.
        /// </summary>
        public void Clear()
        {
            foreach (var obj in m_objectPoolList)
            {
                if (obj != null)
                {
                    m_destroyer(obj);
                }
            }
            // Objects that were null were skipped by the destroyer but are still dropped here
            // along with the rest.
            m_objectPoolList.Clear();
        }
    }
}
