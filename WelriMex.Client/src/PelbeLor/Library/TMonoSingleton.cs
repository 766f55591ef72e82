using UnityEngine;

namespace PelbeLor.Library
{
    /// <summary>
    /// Base of every manager. The one instance is either the component already placed in a scene
    /// (taken in its Awake) or made on first use on a new GameObject named after the type; it
    /// lives across scenes. Initialize runs once when the instance is taken; Destroy is the
    /// manager's own clean-up hook and runs when the object goes away.
    /// </summary>
    public abstract class TMonoSingleton<T> : MonoBehaviour where T : TMonoSingleton<T>
    {
        private static T ms_instance;

        public static T Instance
        {
            get
            {
                if (ms_instance == null)
                {
                    Create();
                }

                return ms_instance;
            }
        }

        public static void Create()
        {
            if (ms_instance != null)
            {
                return;
            }

            GameObject gameObject = new GameObject(typeof(T).Name);
            T instance = gameObject.AddComponent<T>();
            // AddComponent normally runs Awake, which takes the instance; this covers the case it
            // did not.
            if (ms_instance == null)
            {
                instance.takeInstance();
            }
        }

        public virtual void Initialize()
        {
        }

        public virtual void Destroy()
        {
        }

        protected virtual void Awake()
        {
            if (ms_instance == null)
            {
                takeInstance();
            }
            else if (ms_instance != this)
            {
                // A second copy (a scene loaded again) gives way to the one already running.
                Destroy(gameObject);
            }
        }

        protected virtual void OnDestroy()
        {
            if (ms_instance == this)
            {
                Destroy();
                ms_instance = null;
            }
        }

        private void takeInstance()
        {
            ms_instance = (T)this;
            // Only a root object can be kept across scenes; a manager placed under another
            // object is kept by whoever keeps its root.
            if (transform.parent == null)
            {
                DontDestroyOnLoad(gameObject);
            }
            Initialize();
        }
    }
}
