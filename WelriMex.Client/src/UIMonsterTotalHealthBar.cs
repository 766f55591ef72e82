/*
 * Shows damage progress against the summed HP of the living enemies, with one portrait per enemy
 * placed where its share of the total ends. Initialize must run first, because it reads the bar
 * width and clones the betting sliders. SetEnemies then sums the HP and places the portraits. Each
 * SetCurrentPoint refills the main slider, grays the portraits the fill has passed, and scales
 * each betting slider by its multiplier.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using PelbeLor.Library;

public class UIMonsterTotalHealthBar : MonoBehaviour{
	[SerializeField]
	private Slider m_currentPointSlider;
	
	[SerializeField]
	private List<BettingSlider> m_bettingSliderList;

	[SerializeField]
	private List<UIMonsterTotalHealthBarPortrait> m_monsterPortraitList;

	[SerializeField]
	private Transform m_overCurrentPointUIParent;
	
	[SerializeField]
	private Transform m_underCurrentPointUIParent;
	
	private float m_currentPointSliderXSize;
	
	private float m_currentPoint;
	
	private float m_totalEnemiesHealth;

    /// <summary>
    /// Holds one multiplier per betting slider; its length sets how many sliders exist after
    /// Initialize.
    /// </summary>
    public float[] m_bettingAmountArray;

	public void Initialize() {
		// The width must be known before SetEnemies places portraits in the same units.
		setPointSliderXSize ();
		initializeBettingSliderList ();
		Clear ();
		Display (false);
	}
	
	private void setPointSliderXSize() {
		m_currentPointSliderXSize = gameObject.GetComponent<RectTransform>().sizeDelta.x;
	}
	
	private void initializeBettingSliderList() {
		// Clones the first slider under the same parent until the list is as long as the array. If
		// the list is already that long or longer, the count is zero or negative and the loop is
		// skipped. Cloning needs at least one slider in the list.
		for(int duplicationCount = m_bettingAmountArray.Length - m_bettingSliderList.Count, i = 0; i < duplicationCount; i++) {
			m_bettingSliderList.Add(InstantiationHelper.Instantiate<BettingSlider>(m_bettingSliderList[0].gameObject, m_bettingSliderList[0].transform.parent, false));
		}
	}
	
	public void SetCurrentPoint(float point) {
		m_currentPoint = point;
		updateCurrentPointSlider ();
		updateMonsterPortraitList ();
        updateBettingSliderList ();
	}
	
	public void Clear() {
		m_currentPointSlider.value = 0.0f;
		clearBettingSlider ();
		for (int i = 0; i < m_monsterPortraitList.Count; i++) {
			m_monsterPortraitList[i].Display (false);
		}
		m_currentPoint = 0.0f;
		m_totalEnemiesHealth = 0.0f;
	}
	
	private void clearBettingSlider() {
		for (int i = 0; i < m_bettingSliderList.Count; i++) {
			m_bettingSliderList [i].Clear ();
		}
	}
	
	public void Display(bool display) {
		gameObject.SetActive (display);
	}
	
	private void updateCurrentPointSlider() {
		m_currentPointSlider.value = m_currentPoint / m_totalEnemiesHealth;
	}
	
	private void updateMonsterPortraitList() {
		// Portraits at or left of the filled width are grayed: 40% fill on a 300-wide bar grays
		// every portrait at x ≤ 120.
		float currentPointXSize = m_currentPointSlider.value * m_currentPointSliderXSize;
		
		for (int i = 0; i < m_monsterPortraitList.Count; i++) {
			if(m_monsterPortraitList[i].GetCurrentPositionX() <= currentPointXSize) {
				m_monsterPortraitList[i].DisablePortrait();
			}else {
				m_monsterPortraitList[i].EnablePortrait();
			}
		}
	}
	
	private void updateBettingSliderList() {
		for (int i = 0; i < m_bettingSliderList.Count; i++) {
			if(i < m_bettingAmountArray.Length) {
				// Multipliers above 1 go under the under parent and all others under the over
				// parent. With point 25, total 100 and multiplier 2, the value is 0.5 and the
				// label reads "x2"; a multiplier of 1.5 reads "x1.5".
				m_bettingSliderList[i].SetParent(m_bettingAmountArray[i] > 1.0f ? m_underCurrentPointUIParent : m_overCurrentPointUIParent);
				m_bettingSliderList[i].SetValue(m_currentPoint * m_bettingAmountArray[i] / m_totalEnemiesHealth);
				m_bettingSliderList[i].SetDescription(string.Format("x{0}", m_bettingAmountArray[i].ToString("0.#")));
			}else {
				// This branch is reached only for sliders placed in the list beyond the number of
				// multipliers.
				m_bettingSliderList[i].Clear();
				m_bettingSliderList[i].SetValue(0.0f);
				m_bettingSliderList[i].SetDescription(string.Empty);
			}
		}
	}
	
	public void SetEnemies(List<Creature> monsters) {
		// Dead enemies are dropped, so portraits follow the surviving enemies in list order.
		List<Creature> currentMonsters = monsters.FindAll(monster => monster.Hp > 0);
		
		m_totalEnemiesHealth = 0;
		currentMonsters.ForEach(enemy => m_totalEnemiesHealth += enemy.Hp);

		// All flags are reset first, so GetPortraitPositionX stacks only on portraits placed
		// during this call.
		for (int i = 0; i < m_monsterPortraitList.Count; i++) {
			m_monsterPortraitList[i].SettingDone=false;
		}

		for (int i = 0; i < m_monsterPortraitList.Count; i++) {
			bool display = i < currentMonsters.Count;
			
			if(display) {
				m_monsterPortraitList[i].SetEnemy(currentMonsters[i]);
				m_monsterPortraitList[i].SetPositionX(0);
				m_monsterPortraitList[i].SetPositionX(GetPortraitPositionX(currentMonsters[i].Hp, m_totalEnemiesHealth, m_currentPointSliderXSize));
			}
			
			m_monsterPortraitList[i].Display (display);
		}
	}

	/// <summary>
	/// Returns the x of the last placed portrait plus this enemy's share of the width. With width
	/// 300, total 100 and two enemies of 50 HP, the first returns 0 + 3 × 50 = 150; the second
	/// starts at 150 and returns 300.
	/// </summary>
	private float GetPortraitPositionX(float enemyHealth, float totalHealth, float sliderXSize){
		float lastPositionX=0f;

		for (int i = 0; i < m_monsterPortraitList.Count; i++) {
			if(m_monsterPortraitList[i].SettingDone){
				// Adding the difference sets the running total to that portrait's x.
				lastPositionX+= (m_monsterPortraitList[i].GetCurrentPositionX()-lastPositionX);
			}else{
				lastPositionX += (sliderXSize / totalHealth) * enemyHealth;
				break;
			}
		}
		return lastPositionX;
	}
}
