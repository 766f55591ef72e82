/*
 * Runs one character's attack turn. Begin checks that an enemy is left and that the attacker
 * lives, and init picks the combo animation. StartAttack gathers living opponents, damageCalc
 * splits the damage across them in order, and attack plays the animation and schedules a hit at
 * each configured time. Once the animation length has passed, attack applies drain, moves the
 * monster or boss slider and calls stop. The early exits and the end of the attack call stop,
 * which re-enables the attack-turn views, empties the lists and hands control back to
 * RendererManager.
 */
using System.Collections.Generic;
using WelriMex.Logic;
using PelbeLor.Library;
using UnityEngine;

public class CreatureAttackProcessor : IStateProcessor {
	readonly Creature m_parent;
	List<Creature> m_targetList;
	List<float> m_damageList;
	MovePositionComponent m_creatureMovePosition;
	UIInGame m_gameUI;

	CreatureAnimationType m_animationType;

	int m_skillIndex;

	EffectBase m_effect;

	List<BatchProcessSet> m_currentBatchProcessList;
	List<InGameAudioClipType> m_audioClipTypeList;

	CharacterData m_characterData;
	int m_characterLevel;

	MonsterData m_monsterData;

	CreatureAttackProcessor() {
		
	}

	public CreatureAttackProcessor(Creature parent) {
		m_parent = parent;
		m_targetList = new List<Creature>();
		m_damageList = new List<float>();
	}

	/// <summary>
	/// Disposes the move component, if one is set, when the processor is collected.
	/// </summary>
	~CreatureAttackProcessor() {
		if (m_creatureMovePosition != null) {
			m_creatureMovePosition.Dispose();
		}
	}

	void init() {
		// The in-game UI is looked up once and cached; stop uses it, so init must run before any
		// stop.
		if (m_gameUI == null) {
			m_gameUI = TMonoSingleton<UIManager>.Instance.GetUI(UIType.kInGame) as UIInGame;
		}

		if (TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().CheckExistEnemy(false) == false) {
			stop();
			return;
		}

        if (m_parent.IsDie()) {
            stop();
            return;
        }

		// ComboFactor is scaled by 100 before Character.GetAnimationNumber maps it to an animation
		// number, which is then turned into a CreatureAnimationType by value.
		int animationNumber =
                (m_parent as Character).GetAnimationNumber(TMonoSingleton<RendererManager>.Instance.ComboFactor * 100);
            (m_parent as Character).PlayedComboMotion = 1;

            m_animationType =
                (CreatureAnimationType) System.Enum.ToObject(typeof(CreatureAnimationType), animationNumber);
    }

	/// <summary>
	/// Spreads the attack over the targets in list order. A target with less Hp than what is left
	/// takes its Hp and the rest spills on; a target that can absorb the rest takes all of it and
	/// the loop stops; the last target takes whatever remains. With 150 against Hp 100 and 80, the
	/// list gets 100 and 50; with a first target of Hp 200, only 150 is added. It appends to
	/// m_damageList, which only clear empties.
	/// </summary>
	void damageCalc() {
		float value = m_parent.AttackFactor > 0 ? m_parent.AttackFactor : 1;
		// The value used is the whole part of AttackFactor, scaled by RendererManager's
		// TotalPointIncreaseValue.
		value = (int)m_parent.AttackFactor;
		value *= TMonoSingleton<RendererManager>.Instance.TotalPointIncreaseValue;
		int i = 0;
		foreach (Creature target in m_targetList) {
			if (i == m_targetList.Count - 1) {
				m_damageList.Add(value);
			} else if (target.Hp < value) {
				value -= target.Hp;
				m_damageList.Add(target.Hp);
			} else {
				m_damageList.Add(value);
				break;
			}
			i++;
		}
	}

	public void Begin() {
		init();
		// init can call stop without telling Begin, so the same checks are repeated here to keep
		// StartAttack from running after a stop.
		if (TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().CheckExistEnemy(false) == false || m_parent.IsDie()) {
			return;
		}
		StartAttack();
	}

	void StartAttack() {
        // Without a loaded prefab there is nothing to animate, so the turn ends at once.
        if (null == m_parent.GetRenderer().GetObject())
        {
            stop();
            return;
        }

        // Only opponents still alive become targets, and their order is the order that damageCalc
        // and the hit timers index by.
        m_targetList.Clear();
        List<Creature> list = TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetOpponentCreatures(m_parent.Owner);
        foreach (Creature c in list) {
            if (c.IsDie() == false) {
                m_targetList.Add(c);
            }        
        }
		if (m_targetList.Count == 0) {
			stop();
			return;
		}

        damageCalc();

		attack();
	}

	void attack() {
		if (null == m_parent.GetRenderer().GetObject()) {
			stop();
			return;
		}

		m_gameUI.GetCreatureInfoView().GetMonsterView().EnableAttackTurn(false);
		m_gameUI.GetCreatureInfoView().GetBossView().EnableAttackTurn(false);

		m_parent.GetRenderer().Play(m_animationType);
		// The sound name and delay are looked up per animation in the character's data; the name
		// must match an InGameAudioClipType member, or Enum.Parse throws.
		string audioclipString = TMonoSingleton<LogicDataManager>.Instance.CharacterDataStorage.CharacterDataDict[m_parent.Id].attackSoundDict[(int)m_animationType];
		float delay = TMonoSingleton<LogicDataManager>.Instance.CharacterDataStorage.CharacterDataDict[m_parent.Id].attackSoundDelayDict[(int)m_animationType];
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip((InGameAudioClipType)System.Enum.Parse(typeof(InGameAudioClipType), audioclipString)), delay: delay);
		float animLength = m_parent.GetRenderer().GetLenth(m_animationType);
		// comboTimeDic gives, per animation, the times at which hits land; each time starts its
		// own timer below.
		List<float> attackTimeList =
			TMonoSingleton<LogicDataManager>.Instance.CharacterDataStorage.CharacterDataDict[m_parent.Id].comboTimeDic[
				(int)m_animationType];

		for (int i = 0; i < attackTimeList.Count; i++) {
			float attackTime = attackTimeList[i];
			var hitTimer = new UpdateTimer();
			hitTimer.Start(attackTime, () => {
				// At each hit, every target gets its damage divided by the number of hit times, so
				// 90 over three hits lands as 30 each; dead targets are skipped.
				for (int j = 0; j < m_damageList.Count; j++) {
					float damage = m_damageList[j] / attackTimeList.Count;
					if (i == attackTimeList.Count - 1) {
						damage += m_damageList[j] % attackTimeList.Count;
					}
					if (j < m_targetList.Count && m_targetList[j].IsDie() == false) {
						TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(InGameAudioClipType.fx_swordHit));
						TMonoSingleton<ProcessManager>.Instance.StartProcess(CreatureBatchProcessHelper.GenerateAttackSet(m_parent, m_targetList[j], true, true, EffectType.None, damage));
					}
				}
			});
		}

		var attackTimer = new UpdateTimer();
		// Once the full animation length has passed the attack is wrapped up; if the dungeon is
		// gone by then, nothing more is done.
		attackTimer.Start(animLength, () => {
			if (TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon() == null) {
				return;
			}

            drain();

			if (TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().IsBoss()) {
				m_gameUI.GetCreatureInfoView().GetBossView().MoveYellowSlider();
			} else {
				m_gameUI.GetCreatureInfoView().GetMonsterView().MoveYellowSlider();
			}

			stop();
		});
	}

	public void End() {
		
	}

	/// <summary>
	/// Re-enables both attack-turn views, empties the target and damage lists, removes this
	/// creature's renderer info from RendererManager and tells it to play on.
	/// </summary>
	public void stop() {
		m_gameUI.GetCreatureInfoView().GetMonsterView().EnableAttackTurn(true);
		m_gameUI.GetCreatureInfoView().GetBossView().EnableAttackTurn(true);
		clear();
		TMonoSingleton<RendererManager>.Instance.Remove(m_parent.GetRenderer().creatureInfo);
		TMonoSingleton<RendererManager>.Instance.Play();
	}

	public void Update(float dt) {
	}

	public bool IsInterruptable() {
		return false;
	}

	void clear() {
		m_targetList.Clear();
		m_damageList.Clear();
	}

	public void Pause(float time) {
	        
	}

    private void drain() {
        // Sums drain over the current deck and the friend card, if any. Each card gives its
        // AttackFactor times its equipment drain stat as a percent, kept between 0 and its Health,
        // so AttackFactor 200 with drain 10 gives 20. The total is applied to the attacker through
        // a drain process.
        ClientMonsterCard friendCard = TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.FriendMonsterCard;
        List<ClientMonsterCard> deckCards = TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.GetCurrentDeckCards();

        float drainValue = 0.0f;

        foreach (ClientMonsterCard card in deckCards) {
            drainValue += Mathf.Clamp(card.AttackFactor * card.GetEquipmentDrainStat() * 0.01f, 0, card.Health);
        }

        if (friendCard != null) {
            drainValue += Mathf.Clamp(friendCard.AttackFactor * friendCard.GetEquipmentDrainStat() * 0.01f, 0, friendCard.Health);
        }

        TMonoSingleton<ProcessManager>.Instance.StartProcess(CreatureBatchProcessHelper.GenerateDrainSet(m_parent, drainValue));
    }

	/// <summary>
	/// Offset from the attack dummy to the renderer's position, or 0.5 on x when the renderer has
	/// no attack dummy.
	/// </summary>
	private Vector3 getAttackPos() {
		if (null != m_parent.GetRenderer().attack_dummy) {
			return m_parent.GetRenderer().GetTransform().position - m_parent.GetRenderer().attack_dummy.position;
		}
		return new Vector3(0.5f, 0, 0);
	}
}
