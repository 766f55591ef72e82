/*
 * Does no work in any state step, and IsInterruptable returns true, so any state change can
 * replace it.
 */
using PelbeLor.Library;

public class PlayerIdleProcessor : IStateProcessor
{
    private PlayerIdleProcessor() { }

    public PlayerIdleProcessor(Player parent)
    {
    }

    public void Begin()
    {
    }

    public void Update(float dt)
    {
    }

    public void End()
    {
    }

    public bool IsInterruptable()
    {
        return true;
    }

    public void Pause(float time)
    {
    }
}
