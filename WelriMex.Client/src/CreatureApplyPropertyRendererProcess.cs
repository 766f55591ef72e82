/*
 * Keeps the given creature but, as an IProcess, does no work with it: Process only invokes the
 * optional callback at once, skipping a null one, and Stop and Pause are empty.
 */
using System;
using PelbeLor.Library;

public class CreatureApplyPropertyRendererProcess : IProcess {
    private readonly Creature   m_creature;

    private CreatureApplyPropertyRendererProcess() {
    }

    public CreatureApplyPropertyRendererProcess(Creature creature) {
        m_creature = creature;
    }

    public void Process(Action callback = null) {
        if(callback != null) {
            callback();
        }
    }

    public void Stop() {
    }

    public void Pause(float time) {
    }
}
