using System.Collections;

namespace PelbeLor.Library
{
    /// <summary>
    /// A coroutine that can be started later and stopped, and asked whether it still runs.
    /// Finished is raised once it ends, with manual set when Stop ended it.
    /// </summary>
    public class Task
    {
        public delegate void FinishedHandler(bool manual);
        public event FinishedHandler Finished;

        private IEnumerator m_coroutine;
        private bool m_running;
        private bool m_stopped;

        public Task(IEnumerator coroutine, bool autoStart = true)
        {
            m_coroutine = coroutine;
            if (autoStart)
            {
                Start();
            }
        }

        public bool Running
        {
            get
            {
                return m_running;
            }
        }

        /// <summary>
        /// A task already running goes on as it is.
        /// </summary>
        public void Start()
        {
            if (m_running)
            {
                return;
            }
            m_running = true;
            TMonoSingleton<UpdateManager>.Instance.StartCoroutine(run());
        }

        public void Stop()
        {
            m_stopped = true;
            m_running = false;
        }

        private IEnumerator run()
        {
            while (m_running)
            {
                if (m_coroutine != null && m_coroutine.MoveNext())
                {
                    yield return m_coroutine.Current;
                }
                else
                {
                    m_running = false;
                }
            }

            if (Finished != null)
            {
                Finished(m_stopped);
            }
        }
    }
}
