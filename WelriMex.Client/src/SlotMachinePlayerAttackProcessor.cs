/*
 * Handles the player's attack: it hides the monster card animation, then queues either an attack
 * animation or a failed-attack sequence, starts the renderer and turns off attack input. The
 * choice rests on the first creature's AttackFactor. Nothing happens in Update, End or Pause, so
 * all the work is done in Begin and the callbacks it queues.
 */
using WelriMex.Logic;
using System;
using PelbeLor.Library;

public class SlotMachinePlayerAttackProcessor : IStateProcessor
{
	private SlotMachinePlayer m_parent;

	#region getter, setter
 
	#endregion

	#region local method
    /// <summary>
    /// The private parameterless constructor stops code outside the class from making an instance
    /// without a parent player.
    /// </summary>
    private SlotMachinePlayerAttackProcessor() { }
	#endregion

	#region public method
	public SlotMachinePlayerAttackProcessor(SlotMachinePlayer parent)
	{
        m_parent = parent;
	}
	#endregion

	#region interface
	public void Begin()
	{
        // The cast uses "as", so gameui is null if the in-game UI is some other type, and the next
        // line would then throw.
        UIInGame gameui = TMonoSingleton<UIManager>.Instance.GetUI(UIType.kInGame) as UIInGame;
        gameui.GetMonsterCardAnimationObject().SetActive(false);
		// tryAttack runs before Play(true) so that its renderer is already queued when playback
		// starts.
		tryAttack ();
        TMonoSingleton<RendererManager>.Instance.Play(true);
        // Attack input is turned off so the player cannot attack again while this attack plays.
        TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().EnableAttack(false);
	}
	private void tryAttack()
	{
		// Only the first creature in the user's group attacks, so the group must not be empty.
		Creature creature = TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon ().GetUser ().GetCreatureGroup ().GetCreatures ()[0];
		// An AttackFactor above zero queues a creature attack renderer. Zero or a negative value
		// plays the fail branch instead.
		if (0 < creature.AttackFactor)
		{
			CreatureRendererInfo renderInfo = new CreatureRendererInfo (RendererType.Creature, 1, creature);
            TMonoSingleton<RendererManager>.Instance.AddRenderer (renderInfo);
		}
		else
		{
			creature.GetRenderer ().Play (CreatureAnimationType.kAttackFail, true);

			// The sound name and delay both come from entry 0 of the creature's data, so that data
			// must hold an entry for creature.Id.
			string attackSoundName = TMonoSingleton<LogicDataManager>.Instance.CharacterDataStorage.CharacterDataDict [creature.Id].attackSoundDict [0];
			float attackSoundDelay = TMonoSingleton<LogicDataManager>.Instance.CharacterDataStorage.CharacterDataDict [creature.Id].attackSoundDelayDict [0];
			// Enum.Parse throws if attackSoundName does not match a member of InGameAudioClipType.
			TMonoSingleton<SoundManager>.Instance.PlaySFX (DCAudioClipBox.GetAudioClip ((InGameAudioClipType)Enum.Parse (typeof(InGameAudioClipType), attackSoundName)),null, 1f, -1f, false, attackSoundDelay);

			// Its first callback does nothing. The second one calls Play(true) again, so the
			// renderer goes on after the fail animation.
			FuncInfo otherServerFuncInfo = new FuncInfo (RendererType.Func, 0, () =>
			{
			}, 0.0f, 3.0f, () =>
			{
				TMonoSingleton<RendererManager>.Instance.Play(true);
			});

            TMonoSingleton<RendererManager>.Instance.AddRenderer(otherServerFuncInfo);
		}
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

	#endregion
}
