/*
 * Steps through a fixed set of tutorial pages, each showing the sprite and string at the current
 * index, with previous and next buttons. Closing it returns the current dungeon to its play state
 * and zeroes ScatterBonus.
 */
using System.Collections.Generic;
using PelbeLor.Library;
using UI = UnityEngine.UI;
using UnityEngine;

public class UITutorial : MonoBehaviour {
	[SerializeField]
	private List<Sprite> m_imageList;

	[SerializeField]
	private List<string> m_stringList;

	[SerializeField]
	private UI.Image m_imageObject;

	[SerializeField]
	private GameObject m_prevButton;

	[SerializeField]
	private GameObject m_nextButton;

	[SerializeField]
	private UI.Text m_text;

	private int m_currentIndex;

	/// <summary>
	/// Index of the last page, so both lists need at least 7 entries.
	/// </summary>
	private int m_maxIndex = 6;

	public void Init() {
		m_currentIndex = 0;
		gameObject.SetActive(true);

		checkIndex();
		setText();
		setImage();
	}

	public void OnClickNextButton() {
		m_currentIndex++;

		checkIndex();
		setText();
		setImage();
	}

	public void OnClickBackButton() {
		m_currentIndex--;

		checkIndex();
		setText();
		setImage();
	}

	public void OnClose() {
		gameObject.SetActive(false);

		DungeonManager.Instance.GetCurrentDungeon().ChangeState(DungeonState.kPlay, false);

		DungeonManager.Instance.ScatterBonus = 0;
	}

	/// <summary>
	/// Hiding previous on page 0 and next on the last page keeps the index within 0 to m_maxIndex
	/// as long as pages change only through these buttons.
	/// </summary>
	private void checkIndex() {
		if (m_currentIndex == 0) {
			m_nextButton.SetActive(true);
			m_prevButton.SetActive(false);
		}else if (m_currentIndex == m_maxIndex) {
			m_nextButton.SetActive(false);
			m_prevButton.SetActive(true);
		}else {
			m_nextButton.SetActive(true);
			m_prevButton.SetActive(true);
		}
	}

	private void setText() {
		m_text.text = m_stringList[m_currentIndex];
	}

	private void setImage() {
		m_imageObject.sprite = m_imageList[m_currentIndex];
	}
}
