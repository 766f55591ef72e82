/*
 * Renders the face of one monster card. SetMonsterCard hides the front, restarts the start
 * animation state, and then fills the portrait, grade icon, symbol icon and name from the card's
 * data record. Open plays the open animation state.
 */
using System.Collections.Generic;
using PelbeLor.Library;
using UnityEngine;
using UnityEngine.UI;

public class UIShopMonsterCardGachaCardUI : MonoBehaviour
{
	[SerializeField]
	private GameObject m_objectFrontUI;

	[SerializeField]
	private Image m_imageMonsterCardPortrait;

	[SerializeField]
	private Image m_imageMonsterCardGradeIcon;

	[SerializeField]
	private List<Sprite> m_spriteListGradeIcon;

	[SerializeField]
	private Image m_imageMonsterCardSymbol;

	[SerializeField]
	private List<Sprite> m_spriteListSymbolIcon;

	[SerializeField]
	private Text m_textMonsterCardName;

	[SerializeField]
	private Text m_textMonsterCardNameShadow;

	[SerializeField]
	private Animator m_animator;

	[SerializeField]
	private string m_startAnimationStateName;

	[SerializeField]
	private string m_openAnimationStateName;

	public void SetMonsterCard(global::WelriMex.Logic.MonsterCardInfo monsterCardInfo)
	{
		this.m_objectFrontUI.SetActive(false);
		// Playing on layer 0 at normalized time 0 restarts the state from its beginning, even if
		// it is already playing.
		this.m_animator.Play(this.m_startAnimationStateName, 0, 0f);
		// The indexer throws if the card's dataId has no data record.
		global::WelriMex.Logic.MonsterCardData monsterCardData = LogicDataManager.Instance.MonsterCardDataStorage.MonsterCardDataDict[(int)monsterCardInfo.dataId];
		this.setMonsterCardPortrait(CommonDCUILogic.GetMonsterCardPortrait(monsterCardData.portrait, monsterCardData.portraitassetname));
		this.setMonsterCardGradeIcon((int)monsterCardInfo.grade);
		this.setMonsterCardSymbolIcon(monsterCardData.symbol);
		this.setMonsterCardName(LogicDataManager.Instance.StringBagStorage.GetString(monsterCardData.name));
	}

	private void setMonsterCardPortrait(Sprite sprite)
	{
		this.m_imageMonsterCardPortrait.EnableSprite(sprite, false, 1f, 1f);
	}

	private void setMonsterCardGradeIcon(int grade)
	{
		// The sprite list is indexed by grade minus one: grade 1 uses index 0. A grade outside
		// 1..Count throws ArgumentOutOfRangeException.
		this.m_imageMonsterCardGradeIcon.EnableSprite(this.m_spriteListGradeIcon[grade - 1], true, 1f, 1f);
	}

	private void setMonsterCardSymbolIcon(int symbol)
	{
		// Symbols follow the same rule: symbol 1 uses the first sprite.
		this.m_imageMonsterCardSymbol.EnableSprite(this.m_spriteListSymbolIcon[symbol - 1], true, 1.3f, 1f);
	}

	private void setMonsterCardName(string name)
	{
		this.m_textMonsterCardName.text = name;
		// The shadow text gets the same string so both text layers match.
		this.m_textMonsterCardNameShadow.text = name;
	}

	public void Open()
	{
		this.m_animator.Play(this.m_openAnimationStateName, 0, 0f);
	}

	public void Display(bool display)
	{
		base.gameObject.SetActive(display);
	}
}
