namespace PelbeLor.Library
{
    /// <summary>
    /// One state of a TStateController: Begin on entry, Update every frame, End on leaving.
    /// A processor that is not interruptable can only be left by a forced change.
    /// </summary>
    public interface IStateProcessor
    {
        void Begin();
        void Update(float dt);
        void End();
        bool IsInterruptable();
        void Pause(float time);
    }

    /// <summary>
    /// An object whose behaviour is driven by a TStateController over the states T.
    /// </summary>
    public interface IStatable<T>
    {
        TStateController<T> GetStateController();
        T GetState();
        IStateProcessor ChangeState(T state, bool isForce = false);
    }
}
