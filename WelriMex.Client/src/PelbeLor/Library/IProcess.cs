using System;

namespace PelbeLor.Library
{
    /// <summary>
    /// A piece of work run by ProcessManager or BatchProcessSet; it calls the callback when done.
    /// </summary>
    public interface IProcess
    {
        void Process(Action callback = null);
        void Stop();
        void Pause(float time);
    }

    /// <summary>
    /// Marks an object that is kept in a pool.
    /// </summary>
    public interface IObjectPool
    {
    }
}
