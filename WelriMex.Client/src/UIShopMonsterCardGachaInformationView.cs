/*
 * A detail popup for one monster card. SetMonsterCardInfo looks up the card's data and the entry
 * for its grade, then fills in the grade, name, symbol, cost, three skill icons, and the attack,
 * defence and health values. It then spawns the monster's prefab under m_monsterParent, playing
 * its idle state. The okay button destroys the spawned monster, unloads unused assets and hides
 * the popup. A new spawn is created on every SetMonsterCardInfo call, and only the one held in
 * m_objectMonster is destroyed.
 */
using System;
using System.Collections.Generic;
using PelbeLor.Library;
using UnityEngine;
using UnityEngine.UI;

public class UIShopMonsterCardGachaInformationView : MonoBehaviour
{
	[SerializeField]
	private Image m_imageGrade;

	[SerializeField]
	private List<Sprite> m_spriteListGrade;

	[SerializeField]
	private Text m_textMonsterName;

	[SerializeField]
	private Image m_imageSymbol;

	[SerializeField]
	private List<Sprite> m_spriteListSymbol;

	[SerializeField]
	private Text m_textCost;

	[SerializeField]
	private Image m_imageEquipment;

	[SerializeField]
	private Image m_imageEquipmentGrade;

	[SerializeField]
	private List<Sprite> m_spriteListEquipmentGrade;

	[SerializeField]
	private Image m_imageLeaderSkill;

	[SerializeField]
	private Image m_imagePassiveSkill;

	[SerializeField]
	private Image m_imageActiveSkill;

	[SerializeField]
	private Text m_textStatusAttack;

	[SerializeField]
	private Text m_textStatusDefence;

	[SerializeField]
	private Text m_textStatusHealth;

	[SerializeField]
	private Transform m_monsterParent;

	private GameObject m_objectMonster;

	public void SetMonsterCardInfo(global::WelriMex.Logic.MonsterCardInfo info)
	{
		global::WelriMex.Logic.MonsterCardData monsterCardData = LogicDataManager.Instance.MonsterCardDataStorage.MonsterCardDataDict[(int)info.dataId];
		int grade = (int)info.grade;
		this.setGrade(grade);
		this.setName(LogicDataManager.Instance.StringBagStorage.GetString(monsterCardData.name));
		this.setSymbolMark(monsterCardData.symbol);
		// gradeData is indexed with the grade itself, while the sprite lists use grade minus one.
		this.setCost(monsterCardData.gradeData[grade].cost);
		// A skill id of 0 means the grade has no skill of that kind, and null is passed as the
		// sprite.
		if (monsterCardData.gradeData[grade].leader_skill != 0)
		{
			string iconName = LogicDataManager.Instance.SkillLeaderDataStorage.SkillLeaderDataDict[monsterCardData.gradeData[grade].leader_skill].icon;
			// Skill icons are loaded by icon name from the "skillicon" bundle.
			this.setLeaderSkill(AssetBundleDownLoader.Instance.GetAsset<Sprite>("skillicon", iconName));
		}
		else
		{
			this.setLeaderSkill(null);
		}
		if (monsterCardData.gradeData[grade].passive_skill != 0)
		{
			string iconName2 = LogicDataManager.Instance.SkillPassiveDataStorage.SkillPassiveDataDict[monsterCardData.gradeData[grade].passive_skill].icon;
			this.setPassiveSkill(AssetBundleDownLoader.Instance.GetAsset<Sprite>("skillicon", iconName2));
		}
		else
		{
			this.setPassiveSkill(null);
		}
		if (monsterCardData.gradeData[grade].active_skill != 0)
		{
			string iconName3 = LogicDataManager.Instance.SkillActiveDataStorage.SkillActiveDataDict[monsterCardData.gradeData[grade].active_skill].icon;
			this.setActiveSkill(AssetBundleDownLoader.Instance.GetAsset<Sprite>("skillicon", iconName3));
		}
		else
		{
			this.setActiveSkill(null);
		}
		// The status table is keyed by grade. atk_table, def_table and life_table are indexes into
		// its value array, and each result is truncated to int: with atk_table 2, attack shows
		// value[2].
		global::WelriMex.Logic.MonsterCardStatusData statusData = LogicDataManager.Instance.MonsterCardStatusDataStorage.MonsterCardStatusDataDict[grade];
		this.setStatus(this.m_textStatusAttack, (int)statusData.value[monsterCardData.gradeData[grade].atk_table]);
		this.setStatus(this.m_textStatusDefence, (int)statusData.value[monsterCardData.gradeData[grade].def_table]);
		this.setStatus(this.m_textStatusHealth, (int)statusData.value[monsterCardData.gradeData[grade].life_table]);
		this.generateMonster(monsterCardData.assetname, monsterCardData.texture);
	}

	private void setGrade(int grade)
	{
		this.m_imageGrade.EnableSprite(this.m_spriteListGrade[grade - 1], true, 1f, 1f);
	}

	private void setName(string name)
	{
		this.m_textMonsterName.text = name;
	}

	private void setSymbolMark(int symbol)
	{
		this.m_imageSymbol.EnableSprite(this.m_spriteListSymbol[symbol - 1], false, 1f, 1f);
	}

	private void setCost(int cost)
	{
		this.m_textCost.text = cost.ToString();
	}

	private void setEquipment(Sprite sprite)
	{
		this.m_imageEquipment.EnableSprite(sprite, true, 0.5f, 1f);
	}

	private void setEquipmentGrade(int grade)
	{
		this.m_imageEquipmentGrade.EnableSprite(this.m_spriteListEquipmentGrade[grade - 1], true, 0.7f, 1f);
	}

	private void setLeaderSkill(Sprite sprite)
	{
		this.m_imageLeaderSkill.EnableSprite(sprite, false, 1f, 1f);
	}

	private void setPassiveSkill(Sprite sprite)
	{
		this.m_imagePassiveSkill.EnableSprite(sprite, false, 1f, 1f);
	}

	private void setActiveSkill(Sprite sprite)
	{
		this.m_imageActiveSkill.EnableSprite(sprite, false, 1f, 1f);
	}

	private void setStatus(Text text, int pow)
	{
		text.text = pow.ToString();
	}

	private void generateMonster(string assetName, string prefabName)
	{
		GameObject asset = AssetBundleDownLoader.Instance.GetAsset<GameObject>(assetName, prefabName);
		// The instance is kept in m_objectMonster so OnClickOkayButton can destroy it.
		this.m_objectMonster = InstantiationHelper.Instantiate(asset, this.m_monsterParent, true);
		Animator component = this.m_objectMonster.GetComponent<Animator>();
		// Prefabs without an Animator are skipped; those with one start at the beginning of the
		// "kIdle" state.
		if (null != component)
		{
			component.Play("kIdle", 0, 0f);
		}
		this.disableMonsterShadowObject(this.m_objectMonster);
		this.SortMonsterSprites(this.m_objectMonster);
	}

	private void disableMonsterShadowObject(GameObject monsterObject)
	{
		// Only a direct child named "cha_shadow" is found and hidden; a monster without one is
		// left unchanged.
		Transform shadow = monsterObject.transform.FindChild("cha_shadow");
		if (null != shadow)
		{
			shadow.gameObject.SetActive(false);
		}
	}

	private void SortMonsterSprites(GameObject monsterObject)
	{
		// The minimum sorting order is set before the monster is pushed with kZ sorting, and
		// Initialize runs last.
		SpriteSortingManager.Instance.SetMinimumSortingOrder(71);
		SpriteSortingManager.Instance.PushEnd(monsterObject, SpriteSortingManager.SortingType.kZ);
		SpriteSortingManager.Instance.Initialize();
	}

	public void OnClickOkayButton()
	{
		SoundManager.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton), null, 1f, -1f, false, 0f);
		// The monster is destroyed immediately, so its assets are no longer referenced when
		// UnloadUnusedAssets runs.
		UnityEngine.Object.DestroyImmediate(this.m_objectMonster);
		Resources.UnloadUnusedAssets();
		base.gameObject.SetActive(false);
	}
}
