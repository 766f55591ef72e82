/*
 * IProcess implementation that does no work: Process just runs the optional callback immediately,
 * and Stop and Pause do nothing.
 */
using System;
using PelbeLor.Library;

public class CreatureAnimationBatchProcess : IProcess {
    private CreatureAnimationBatchProcess() {
    }

    public CreatureAnimationBatchProcess(Creature target) {
        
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
