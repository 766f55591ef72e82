using System;

namespace PelbeLor.Library
{
    /// <summary>
    /// One-shot timer ticked by UpdateManager: Start(time, callback) calls back once time
    /// seconds have passed. Starting again restarts it; Stop cancels it.
    /// </summary>
    public class UpdateTimer : IUpdatable
    {
        private float m_remainTime;
        private Action m_callback;
        private float m_time;
        private bool m_isUnscaled;
        private Action<float, float> m_update;

        public float RemainTime
        {
            get
            {
                return m_remainTime;
            }
        }

        public void Start(float time, Action callback)
        {
            Start(time, callback, false, null);
        }

        public void Start(float time, Action callback, Action<float, float> update)
        {
            Start(time, callback, false, update);
        }

        /// <summary>
        /// update is called every frame with the whole time and the time left. An unscaled timer
        /// counts real time, so it keeps running while the game is paused.
        /// </summary>
        public void Start(float time, Action callback, bool isUnscaled, Action<float, float> update)
        {
            m_time = time;
            m_remainTime = time;
            m_callback = callback;
            m_isUnscaled = isUnscaled;
            m_update = update;
            TMonoSingleton<UpdateManager>.Instance.AddUpdate(this);
        }

        public void Stop()
        {
            m_remainTime = 0.0f;
            m_callback = null;
            m_update = null;
            TMonoSingleton<UpdateManager>.Instance.RemoveUpdate(this);
        }

        public void Update(float dt)
        {
            m_remainTime -= m_isUnscaled ? UnityEngine.Time.unscaledDeltaTime : dt;

            if (m_remainTime > 0.0f)
            {
                if (m_update != null)
                {
                    m_update(m_time, m_remainTime);
                }
                return;
            }

            // Removed before the callback, so the callback may start this timer again.
            Action callback = m_callback;
            m_callback = null;
            m_remainTime = 0.0f;
            TMonoSingleton<UpdateManager>.Instance.RemoveUpdate(this);

            if (callback != null)
            {
                callback();
            }
        }
    }
}
