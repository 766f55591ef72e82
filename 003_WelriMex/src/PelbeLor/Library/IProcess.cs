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
    /// Pooled objects answer whether they are free to be handed out again.
    /// </summary>
    public interface IObjectPool
    {
        bool isReusable();
    }
}
