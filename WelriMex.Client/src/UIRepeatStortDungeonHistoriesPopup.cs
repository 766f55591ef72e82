/*
 * Summarises a repeated story dungeon run. It shows the user's level and experience, the current
 * deck's monster cards, and a reusable scrolling list of rewards from DungeonManager's
 * repeatStoryDungeonData. DrawPopup must run before any button handler, because it stores the okay
 * callback and caches the in-game UI. It also raises that UI's
 * m_enableRepeatStoryDungeonHistoriesPopup flag. Every close path goes through destroyThisPopup,
 * which lowers the flag again. isPlaying chooses between the single Okay button and the Continue
 * and End pair.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;

using PelbeLor.Library;
using WelriMex.Logic;

public class UIRepeatStortDungeonHistoriesPopup : UIPopupBase
{
	[SerializeField]
	private Text m_textUserLevel;
	[SerializeField]
	private Text m_textUserLevelShadow;
	[SerializeField]
	private Text m_textUserExp;
	[SerializeField]
	private Text m_textUserExpShadow;
	[SerializeField]
	private Slider m_sliderUserExp;
	[SerializeField]
	private List<UIResultMonsterCard> m_monsterCards;
	[SerializeField]
	private VerticalReuseScrollView m_reuseScrollView;
	[SerializeField]
	private ScrollRect m_scrollRect;
	[SerializeField]
	private GameObject m_objectCell;
	[SerializeField]
	private GameObject m_objectOkayButton;
	[SerializeField]
	private GameObject m_objectContinueButton;
	[SerializeField]
	private GameObject m_objectEndButton;

	private RepeatStoryDungeonData m_data;
	private UIInGame m_gameui;
	private Action m_okayButtonClicked;

	/// <summary>
	/// Returns true when the back key was consumed. ignoreESCKey, from the base class, swallows the
	/// key without closing the popup.
	/// </summary>
	public bool OnBackPressed()
	{
		if( ignoreESCKey )
		{
			return true;
		}

		if( IsActive() )
		{
			destroyThisPopup();

			return true;
		}

		return false;
	}

	public void DrawPopup(bool isPlaying, Action okayButtonClicked)
	{
		m_okayButtonClicked = okayButtonClicked;

		m_gameui = TMonoSingleton<UIManager>.Instance.GetUI (UIType.kInGame) as UIInGame;
		m_gameui.m_enableRepeatStoryDungeonHistoriesPopup = true;

		m_data = TMonoSingleton<DungeonManager>.Instance.repeatStoryDungeonData;

		// A new scroll view is built on each draw with one row per reward and 109 passed as its
		// cell size. Rows are filled on demand through onCellIndexChanged.
		m_reuseScrollView = new VerticalReuseScrollView(m_data.Rewards.Count, m_scrollRect, m_objectCell, 109, onCellIndexChanged, m_scrollRect.content);
		setUserInformation();
		setMonsterCards();
		setButtons(isPlaying);
	}

	private void onCellIndexChanged( int index, GameObject cellObject )
	{
		UIStoryDungeonClearTicketRewardCell view = cellObject.GetComponent<UIStoryDungeonClearTicketRewardCell>();
		// The index refers to m_data.Rewards, whose count sized the scroll view.
		view.SetReward(index, m_data.Rewards[index]);
	}

	private void setUserInformation()
	{
		string level = string.Format ("Lv.{0}", TMonoSingleton<UserManager>.Instance.Level);
		m_textUserLevel.text = level;
		m_textUserLevelShadow.text = level;

		// The fraction is current EXP over the exp needed for the current level in
		// AccountDataDict. For example, 250 of 1000 gives 0.25, shown as "25%" and as a slider
		// value of 0.25. The int cast truncates, so 0.999 shows as "99%".
		float exp = TMonoSingleton<UserManager>.Instance.EXP / (float)TMonoSingleton<LogicDataManager>.Instance.AccountDataStorage.AccountDataDict[TMonoSingleton<UserManager>.Instance.Level].exp;
		string expString = string.Format ("{0}%", (int)( exp * 100 ));
		m_textUserExp.text = expString;
		m_textUserExpShadow.text = expString;
		m_sliderUserExp.value = exp;
	}

	private void setMonsterCards()
	{
		var monsterCards = TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.GetCurrentDeckCards();
		// The loop runs over the UI slots, so deck cards beyond the slot count are not shown and
		// unused slots are hidden.
		for( int i = 0; i < m_monsterCards.Count; i++ )
		{
			if( i < monsterCards.Count )
			{
				m_monsterCards[i].SetMonsterCard(monsterCards[i]);
				m_monsterCards[i].gameObject.SetActive(true);
			} else
			{
				m_monsterCards[i].gameObject.SetActive(false);
			}
		}
	}

	private void setButtons(bool isPlaying)
	{
		m_objectOkayButton.SetActive( !isPlaying );
		m_objectContinueButton.SetActive( isPlaying );
		m_objectEndButton.SetActive( isPlaying );
	}

	public void OnClickOkayButton()
	{
		// The popup is closed before the callback runs.
		destroyThisPopup();

		if (m_okayButtonClicked != null)
		{
			m_okayButtonClicked();
		}
	}

	public void OnClickContinueButton()
	{
		destroyThisPopup();
	}
	
	/// <summary>
	/// Ending the run turns off the result screen's infinite buttons, stops the repeat data, hides
	/// the repeat UI and closes the popup. If the player is defeated, it also turns off the defeat
	/// view's reward.
	/// </summary>
	public void OnClickEndButton()
	{
		(TMonoSingleton<UIManager>.Instance.GetUI (UIType.kResult) as UIResult).SetButtonsInfinite (false);

		TMonoSingleton<DungeonManager>.Instance.repeatStoryDungeonData.Stop ();
		m_gameui.DisplayRepeatUI( false );
		destroyThisPopup();

		if ((TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon ().GetUser () as SlotMachinePlayer).GetState () == PlayerState.kDefeat)
		{
			UIInGame ingameui = TMonoSingleton<UIManager>.Instance.GetUI (UIType.kInGame) as UIInGame;
			ingameui.GetInGameDefeat ().ActiveReward (false);
		}
	}

	private void destroyThisPopup()
	{
		m_gameui.m_enableRepeatStoryDungeonHistoriesPopup = false;
		buttonClickEvent( 0, true );
	}
}
