/*
 * Shows one exploration member slot: a background for its slot type, a minimum-grade badge while
 * empty, and the equipped card through an inner card slot.
 */
using WelriMex.Logic;
using System.Collections.Generic;
using PelbeLor.Library;
using UnityEngine.UI;
using UnityEngine;

public class UIExplorationMonsterCardSlot : MonoBehaviour
{
	[SerializeField]
	private Image m_imageBackground;

	[SerializeField]
	private List<Sprite> m_spriteListBackground;

	[SerializeField]
	private UIMonsterCardSlot m_monsterCardSlot;

	[SerializeField]
	private Image m_imageGrade;

	[SerializeField]
	private List<Sprite> m_imageListGrade;

	private int m_slotType;

	private int m_minimunGrade;

	private ClientMonsterCard m_monsterCard;


	public ClientMonsterCard GetMonsterCard()
	{
		return m_monsterCard;
	}

	public void Display(bool display)
	{
		gameObject.SetActive(display);
	}

	public void SetSlotType(int slotType)
	{
		m_slotType = slotType;
		// The slot type indexes the background sprite list directly, so it must be below that
		// list's count.
		m_imageBackground.EnableSprite(m_spriteListBackground[slotType], false, 1f, 1f);
	}

	public int GetSlotType()
	{
		return m_slotType;
	}

	public void SetMinimumGrade(int grade)
	{
		m_minimunGrade = grade;
		// Grade 1 uses the first sprite, so grade must be between 1 and the list's count.
		m_imageGrade.EnableSprite(m_imageListGrade[grade - 1], false, 1f, 1f);
	}

	public int GetMinimumGrade()
	{
		return m_minimunGrade;
	}

	public void SetMonsterCard(ClientMonsterCard clientMonsterCard)
	{
		m_monsterCard = clientMonsterCard;

		// The grade badge shows only while no card is set. The inner card slot gets no select
		// callback and is hidden for a null card.
		m_imageGrade.enabled = (clientMonsterCard == null);

		m_monsterCardSlot.SetMonsterCard(clientMonsterCard, false);
		m_monsterCardSlot.SetSelectSlotEvent(0, null);
		m_monsterCardSlot.gameObject.SetActive(clientMonsterCard != null);
	}
}
