/*
 * Sends a creature off the field. It asks for kRun, then starts a MovePositionComponent on its
 * transform with (10, 3, 0) over the story canvas's delayTime. When the move completes, it clears
 * the boss and resumes the story.
 */
using PelbeLor.Library;
using UnityEngine;

public class CreatureDisappearProcessor : IStateProcessor {
	Creature m_parent;

	CreatureDisappearProcessor() {
		
	}

	public CreatureDisappearProcessor(Creature parent) {
		m_parent = parent;
	}

	public void Begin() {
		m_parent.ChangeState(CreatureState.kRun);
		MovePositionComponent moveComp = new MovePositionComponent(m_parent.GetRenderer().GetTransform(), new Vector3(10, 3, 0), UnityEngine.Vector2.zero, TMonoSingleton<StoryManager>.Instance.GetStoryCanvas().delayTime, 0, false, true, () => {
            endMove();
        });
	}

	void endMove() {
		TMonoSingleton<StoryManager>.Instance.GetStoryCanvas().ClearBoss();
		TMonoSingleton<StoryManager>.Instance.GetStoryCanvas().StartStory();
	}

	public void Update(float dt) {
	}

	public void End() {
	}

	public bool IsInterruptable() {
		return true;
	}

    public void Pause(float time) {

    }
}
