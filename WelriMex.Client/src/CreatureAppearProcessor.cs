/*
 * Brings a creature in with a MovePositionComponent on its transform, using (1, 0, 0) over the
 * story canvas's delayTime. The component is not kept, and its completion callback is what starts
 * the story.
 */
using PelbeLor.Library;
using UnityEngine;

public class CreatureAppearProcessor : IStateProcessor {
	Creature m_parent;

	CreatureAppearProcessor() {
		
	}

	public CreatureAppearProcessor(Creature parent) {
		m_parent = parent;
	}

	public void Begin() {
		MovePositionComponent moveComp = new MovePositionComponent(m_parent.GetRenderer().GetTransform(), new Vector3(1, 0, 0), UnityEngine.Vector2.zero, TMonoSingleton<StoryManager>.Instance.GetStoryCanvas().delayTime, 0, false, true, () => {
            endMove();
        });
	}

	private void endMove() {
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
