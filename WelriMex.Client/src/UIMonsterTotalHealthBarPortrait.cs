/*
 * Shows one enemy marker on the total health bar: the monster's portrait and its remaining attack
 * turns, at an x position set by the bar. Switching between color and gray materials, plus an X
 * image, shows whether the fill has passed the marker. SettingDone follows Display and tells the
 * bar which markers are already placed.
 */
using UnityEngine;
using UnityEngine.UI;
using PelbeLor.Library;

public class UIMonsterTotalHealthBarPortrait : MonoBehaviour {
	[SerializeField]
	private Image m_monsterPortraitImage;

	[SerializeField]
	private Image m_monsterPortraitBorderImage;

	[SerializeField]
	private Image m_monsterPortraitXImage;

	[SerializeField]
	private Material m_colorMaterial;

	[SerializeField]
	private Material m_grayMaterial;
	
	[SerializeField]
	private RectTransform m_rectTransform;
	
	[SerializeField]
	private Text m_monsterRemainingAttackTurnText;

	public bool SettingDone{ get; set;}
	
	public void SetEnemy(Creature enemy) {
		// Looks up the monster data by the creature's Id; the turn count is updated only for
		// Monster instances.
		var it = LogicDataManager.Instance.MonsterDataStorage.MonsterDataDict[enemy.Id];
        Sprite spr = CommonDCUILogic.GetMonsterCardPortrait(it.portrait, it.portraitassetname);
		setMonsterPortrait(spr);
		
		if(enemy is Monster) {
			setMonsterRemainingAttackTurn((enemy as Monster).RemainAttackTurn);
		}
	}
	
	private void setMonsterPortrait(Sprite sprite) {
		m_monsterPortraitImage.EnableSprite(sprite);
	}
	
	private void setMonsterRemainingAttackTurn(int turn) {
		m_monsterRemainingAttackTurnText.text=turn.ToString();
		// Green and blue rise by 0.33 per turn: 0 turns is pure red, 1 turn gives (1, 0.33, 0.33),
		// and 3 turns is near white.
		m_monsterRemainingAttackTurnText.color = new Color(1,0.33f*turn,0.33f*turn);
	}
	
	public void SetPositionX(float x) {
		m_rectTransform.anchoredPosition = new Vector2(x, m_rectTransform.anchoredPosition.y);
	}
	
	public float GetCurrentPositionX() {
		return m_rectTransform.anchoredPosition.x;
	}
	
	public void EnablePortrait() {
		m_monsterPortraitImage.material = m_colorMaterial;
		m_monsterPortraitBorderImage.material = m_colorMaterial;
		m_monsterPortraitXImage.enabled = false;
	}

	public void DisablePortrait() {
		m_monsterPortraitImage.material = m_grayMaterial;
		m_monsterPortraitBorderImage.material = m_grayMaterial;
		m_monsterPortraitXImage.enabled = true;
	}
	
	public void Display(bool display) {
		gameObject.SetActive(display);
		// Hiding also restores the color materials, so a reused portrait starts ungrayed.
		if(!display)
		{
			EnablePortrait();
		}
		SettingDone=display;

	}
}
