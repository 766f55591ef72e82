using System;
using System.Collections.Generic;

namespace PelbeLor.Library
{
    /// <summary>
    /// Runs one IStateProcessor per state. ChangeState may be called from inside a processor's
    /// own Update; a state without a processor is simply current with nothing to run.
    /// </summary>
    public class TStateController<T> : IDisposable
    {
        private Dictionary<T, IStateProcessor> m_processors;
        private T m_currentState;
        private IStateProcessor m_currentProcessor;

        public TStateController()
        {
            m_processors = new Dictionary<T, IStateProcessor>();
        }

        public T CurrentState
        {
            get
            {
                return m_currentState;
            }
        }

        public void AddState(T state, IStateProcessor processor)
        {
            m_processors[state] = processor;
        }

        /// <summary>
        /// Returns the processor running after the call; a current processor that is not
        /// interruptable keeps running unless isForce is set.
        /// </summary>
        public IStateProcessor ChangeState(T state, bool isForce = false)
        {
            if (m_currentProcessor != null)
            {
                if (isForce == false && m_currentProcessor.IsInterruptable() == false)
                {
                    return m_currentProcessor;
                }

                m_currentProcessor.End();
            }

            IStateProcessor processor;
            m_processors.TryGetValue(state, out processor);

            m_currentState = state;
            m_currentProcessor = processor;

            if (processor != null)
            {
                processor.Begin();
            }

            return m_currentProcessor;
        }

        public void Update(float dt)
        {
            if (m_currentProcessor != null)
            {
                m_currentProcessor.Update(dt);
            }
        }

        public void Dispose()
        {
            m_processors.Clear();
            m_currentProcessor = null;
        }
    }
}
