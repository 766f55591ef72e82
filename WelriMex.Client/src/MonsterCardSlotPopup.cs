/*
 * Shows a modal popup for a monster card's active skill and lets the player use or dismiss it.
 * SetMonsterCardSlot stores the slot and fills the name and description the same way as the
 * tooltip, formatting the localized text with level data and derived numbers. It also loads the
 * skill icon from the "skillicon" asset bundle, and opens the popup unless the card cannot be
 * used. OnClickUse forwards to the stored slot's OnClickCard and then closes the popup.
 */
using WelriMex.Logic;
using PelbeLor.Library;
using UnityEngine;
using UnityEngine.UI;

public class MonsterCardSlotPopup : MonoBehaviour
{
	#region Inspector
	[SerializeField]
	private Text m_textName;

	[SerializeField]
	private Text m_textDescription;

	[SerializeField]
	private Image m_imageBackgroundAlpha; // 버튼 역할이다.

	[SerializeField]
	private Image m_imageSkillIcon;
	#endregion

	/// <summary>
	/// Set by SetMonsterCardSlot; OnClickUse needs it set.
	/// </summary>
	private MonsterCardSlot m_slot;

	private bool m_isEnable;

	public bool IsEnable
	{
		get { return m_isEnable; }
	}

	public void SetMonsterCardSlot(MonsterCardSlot monsterCardSlot)
	{
		m_slot = monsterCardSlot;
		ClientMonsterCard monsterCard = monsterCardSlot.GetMonsterCard();

		int skillId = monsterCard.skillActive.GetSkillId();
		string unit = string.Empty;
		float value = getMonsterCardActiveSkillAppliedValue(monsterCard, out unit);
		float value2 = getMonsterCardActiveSkillAppliedValue2(monsterCard, out unit);
		string name = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(monsterCard.skillActive.GetSkillNameKey());
		string description = string.Format(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(monsterCard.skillActive.GetSkillDescKey()),
			TMonoSingleton<LogicDataManager>.Instance.SkillActiveDataStorage.SkillActiveDataDict[skillId].levelData[monsterCard.skillActive.level].value,
			TMonoSingleton<LogicDataManager>.Instance.SkillActiveDataStorage.SkillActiveDataDict[skillId].levelData[monsterCard.skillActive.level].duration,
			(value >= 1f ? string.Format("(={0}{1})", (int)value, unit) : string.Empty),
			TMonoSingleton<LogicDataManager>.Instance.SkillActiveDataStorage.SkillActiveDataDict[skillId].levelData[monsterCard.skillActive.level].value2,
			(value2 >= 1f ? string.Format("(={0}{1})", (int)value2, unit) : string.Empty));
		setActiveSkillName(name);
		setActiveSkillDescription(description);
		setActiveSkillIcon(TMonoSingleton<AssetBundleDownLoader>.Instance.GetAsset<Sprite>("skillicon", monsterCard.skillActive.icon));

		// A card that cannot be used still gets its popup content filled, but the popup is not
		// opened and the open sound does not play.
		if (monsterCard.CanNotUseCard == true)
		{
			return;
		}

		Display(true);
	}

	/// <summary>
	/// 옵션(duration 제외) value가 퍼센트 계산일 경우 리턴
	/// </summary>
	/// <param name="skillActive"></param>
	/// <returns></returns>
	private float getMonsterCardActiveSkillAppliedValue(ClientMonsterCard monsterCard, out string unit)
	{
		float value = 0f;
		unit = string.Empty;
		Creature pvpCreature = TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetUser().GetCreatureGroup().GetCreatures().Find(cre => cre.InstanceId == monsterCard.UniqueId);
		switch (monsterCard.skillActive.option)
		{
			case SkillActiveOption.kCurrentDamagePer:
				float attackFactor = 0f;
				if (TMonoSingleton<DungeonManager>.Instance.playType == PlayType.kPvP)
				{
					attackFactor = monsterCard.AttackFactor;
				}
				else
				{
					attackFactor = TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetUser().GetCreatureGroup().GetCreatures()[0].AttackFactor;
				}
				value = attackFactor * (monsterCard.skillActive.valueData.value * 0.01f);
				break;
			case SkillActiveOption.kMonsterCardDamagePer:
				float attack = 0f;
				if (TMonoSingleton<DungeonManager>.Instance.playType == PlayType.kPvP)
				{
					attack = pvpCreature.Attack;
				}
				else
				{
					attack = monsterCard.Attack;
				}
				value = attack * (monsterCard.skillActive.valueData.value * 0.01f);
				break;
			case SkillActiveOption.kMaxHpPerHeal:
				float maxHp = 0f;
				if (TMonoSingleton<DungeonManager>.Instance.playType == PlayType.kPvP)
				{
					foreach(Creature creature in TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetUser().GetCreatureGroup().GetCreatures())
					{
						maxHp += creature.MaxHp;
					}
				}
				else
				{
					maxHp = TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetUser().GetCreatureGroup().GetCreatures()[0].MaxHp;
				}
				value = maxHp * (monsterCard.skillActive.valueData.value * 0.01f);
				break;
			case SkillActiveOption.kMonsterCardHpPerHeal:
				float hp = 0f;
				if (TMonoSingleton<DungeonManager>.Instance.playType == PlayType.kPvP)
				{
					hp = pvpCreature.MaxHp;
				}
				else
				{
					hp = monsterCard.Health;
				}
				value = hp * (monsterCard.skillActive.valueData.value * 0.01f);
				break;
			case SkillActiveOption.kAttackEnermyFromMonsterCardOffencePower:
			case SkillActiveOption.kAttackEnermyAndLifeSteal:
				float defalutAttack = 0;
				if (TMonoSingleton<DungeonManager>.Instance.playType == PlayType.kPvP)
				{
					defalutAttack = pvpCreature.Attack;	
				}
				else
				{
					defalutAttack = monsterCard.Attack;
				}
				value = defalutAttack * (monsterCard.skillActive.valueData.value * 0.01f);
				break;
			case SkillActiveOption.kDamageReductionRatePerDuration:
				SkillActiveTarget slotTarget = monsterCard.skillActive.target;
				// Only targets in the match-slot range qualify, and only while the user can play.
				// The offset plus one picks the SlotType, and each matching slot on every wheel
				// adds value percent.
				if (slotTarget >= SkillActiveTarget.kMatchSlotSimbol && slotTarget <= SkillActiveTarget.kMatchSlotAll)
				{
					SlotMachinePlayer smPlayer = TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetUser() as SlotMachinePlayer;
					if (smPlayer.GetState() == PlayerState.kEnablePlay)
					{
						SlotType matchSlotType = (SlotType)(monsterCard.skillActive.target - SkillActiveTarget.kMatchSlotSimbol + 1);

						// 룰렛 결과 체크
						SlotMachineSpinResult result = smPlayer.SlotMachine.GetResult();
						int matchCount = 0;
						for (int i = 0; i < result.wheels.Count; i++)
						{
							for (int j = 0; j < result.wheels[i].slots.Count; j++)
							{
								if (result.wheels[i].slots[j] == matchSlotType)
								{
									matchCount++;
								}
							}
						}
						value = matchCount * monsterCard.skillActive.valueData.value;
						unit = "%";
					}
				}
				break;
		}
		return value;
	}

	/// <summary>
	/// A second number exists only for the life-steal option: Attack times value2 percent.
	/// Otherwise it is 0.
	/// </summary>
	private float getMonsterCardActiveSkillAppliedValue2(ClientMonsterCard monsterCard, out string unit)
	{
		float value = 0f;
		unit = string.Empty;

		SkillActiveOption skillActiveOption = monsterCard.skillActive.option;
		switch (skillActiveOption)
		{
			case SkillActiveOption.kAttackEnermyAndLifeSteal:
				value = monsterCard.Attack * (monsterCard.skillActive.valueData.value2 * 0.01f);
				break;
		}
		return value;
	}

	private void setActiveSkillName(string name)
	{
		m_textName.text = name;
	}

	private void setActiveSkillDescription(string description)
	{
		m_textDescription.text = description;
	}

	private void setActiveSkillIcon(Sprite sprite)
	{
		m_imageSkillIcon.EnableSprite(sprite);
	}

	/// <summary>
	/// The activation sound plays on every call, including closing through OnClickCancel or
	/// OnClickUse.
	/// </summary>
	public void Display(bool display)
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(InGameAudioClipType.fx_leader_activate1));
        gameObject.SetActive(display);
		m_imageBackgroundAlpha.gameObject.SetActive(display);
		m_isEnable = display;
	}

	/// <summary>
	/// The slot's OnClickCard decides whether the skill fires, is queued or does nothing; the popup
	/// closes in every case.
	/// </summary>
	public void OnClickUse()
	{
        TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(InGameAudioClipType.fx_archeCardActicate));
        m_slot.OnClickCard();
		Display(false);
	}

	public void OnClickCancel()
	{
		Display(false);
	}
}
