using System.Collections.Generic;
using UnityEngine;

namespace PelbeLor.Library
{
    /// <summary>
    /// Calls Update(dt) on every registered IUpdatable once a frame. Objects may add or remove
    /// themselves or others while being updated; a removed one is not called again that frame.
    /// Updating begins with Start (called by the engine on the first frame, or by the dungeon).
    /// What a scene registered stops with it: a scene loaded drops the objects of the one left.
    /// </summary>
    public class UpdateManager : TMonoSingleton<UpdateManager>
    {
        private List<IUpdatable> m_updatables;
        private List<IUpdatable> m_updating;
        private bool m_isRunning;

        public override void Initialize()
        {
            m_updatables = new List<IUpdatable>();
            m_updating = new List<IUpdatable>();
        }

        public override void Destroy()
        {
            m_updatables.Clear();
        }

        public void Start()
        {
            m_isRunning = true;
        }

        public void AddUpdate(IUpdatable updatable)
        {
            if (m_updatables.Contains(updatable) == false)
            {
                m_updatables.Add(updatable);
            }
        }

        public void RemoveUpdate(IUpdatable updatable)
        {
            m_updatables.Remove(updatable);
        }

        private void OnLevelWasLoaded()
        {
            m_updatables.Clear();
        }

        private void Update()
        {
            if (m_isRunning == false)
            {
                return;
            }

            float dt = Time.deltaTime;
            m_updating.Clear();
            m_updating.AddRange(m_updatables);

            foreach (IUpdatable updatable in m_updating)
            {
                if (m_updatables.Contains(updatable))
                {
                    updatable.Update(dt);
                }
            }
        }
    }
}
