/*
 * Fills one row of a ranking list. SetRankData sets the background, the rank text, the profile
 * card slot, the level and nickname, and a stage or score line, and it hides the deck button on
 * the player's own row. Ranks up to m_rankerLimitNumber get the ranker background and colored rank
 * text. Clicking the cell passes its rank to the callback from SetSelectedEvent, and clicking the
 * card slot opens a profile popup for the stored player using m_deckType.
 */
using UnityEngine;
using UnityEngine.UI;
using WelriMex.Logic;
using PelbeLor.Library;
using System;

public class UIInfiniteDungeonRankCell : MonoBehaviour
{
	[SerializeField]
	private RectTransform	m_rect;
    
	[SerializeField]
	private Image			m_imageBackground;
	[SerializeField]
	private Sprite			m_spriteRankerBackground;
	[SerializeField]
	private Sprite			m_spriteDefaultBackground;
	[SerializeField]
	private Sprite			m_spriteIsMeBackground;

	[SerializeField]
	private Text			m_textRank;

	[SerializeField]
	private Text			m_textRankShadow;

	[SerializeField]
	private UIMonsterCardSlot	m_slot;

	[SerializeField]
	private Image			m_imagePortrait;
    
	[SerializeField]
	private Text			m_textNickname;

	[SerializeField]
	private Text			m_textNicknameShadow;

	[SerializeField]
	private Text			m_textStage;

	[SerializeField]
	private GameObject			m_objectDeckButton;

	private long				m_currentRanking;
	private PlayerInfo			m_playerInfo;
	private Action<long>		m_selected;
	/// <summary>
	/// Rank 3 or lower gets ranker styling, and since the test is &lt;=, zero or negative ranks get
	/// it too.
	/// </summary>
	private int					m_rankerLimitNumber = 3;

    /// <summary>
    /// Public, so it can be set from outside. It must be set before SetRankData, because
    /// setClearedStage reads it to choose between the PvP score label and the stage label.
    /// </summary>
    public MonsterCardDeckType m_deckType = MonsterCardDeckType.kDeck1;

	public RectTransform GetRect()
	{
		return m_rect;
	}

	public void SetRankData(long ranking, int clearedStageNumber, PlayerInfo playerInfo)
	{
		m_currentRanking	= ranking;
		m_playerInfo		= playerInfo;

		// The row is the local player's when the uids match.
		bool isMe = TMonoSingleton<UserManager>.Instance.UserProperty.uid == playerInfo.uid;

		setBackground(isMe, ranking);
		setRank(ranking);
		
		if (playerInfo.profileMonsterCardId != 0)
		{
			// The card shown is the first in monsterCardInfos whose cardId equals
			// profileMonsterCardId.
			MonsterCardInfo monsterCardInfo = playerInfo.monsterCardInfos.Find((MonsterCardInfo card) => { return card.cardId == playerInfo.profileMonsterCardId; });
			ClientMonsterCard monsterCard = TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.ConvertMonsterCardInfoToClientMonsterCard(0, monsterCardInfo);
			m_slot.SetMonsterCard(monsterCard, false);
			m_slot.SetSelectSlotEvent(0, onSelectUserFriendMonsterCard);
		}
		else
		{
			// A profileMonsterCardId of 0 means no profile card. Only the portrait is cleared, and
			// the slot is left as it was.
			setPortrait(null);
		}

		setLevelAndNickname(playerInfo.level, playerInfo.nickname);
		setClearedStage(clearedStageNumber);

		m_objectDeckButton.SetActive(!isMe);
	}

	private void setBackground(bool isMe, long rank)
	{
		// The own-row background takes precedence over the ranker background.
		if (isMe)
			m_imageBackground.EnableSprite(m_spriteIsMeBackground);
		else
			m_imageBackground.EnableSprite(rank <= m_rankerLimitNumber ? m_spriteRankerBackground : m_spriteDefaultBackground);
	}

	private void setRank(long rank)
	{
		// e.g. rank 2 is wrapped in a color tag, and rank 4 is plain text.
		string rankText = rank <= m_rankerLimitNumber ? string.Format("<color=#EAD80FFF>{0}</color>", rank) : string.Format("{0}", rank);

		m_textRank.text = rankText;
		m_textRankShadow.text = rankText;
	}

	private void setPortrait(Sprite sprite)
	{
		m_imagePortrait.EnableSprite(sprite);
	}

	private void setLevelAndNickname(uint level, string nickname)
	{
		// e.g. level 12 gives "Lv.12" in a color tag, followed by the nickname.
		string text = string.Format("<color=#F9B601FF>Lv.{0}</color> {1}", level, nickname);

		m_textNickname.text = text;
		m_textNicknameShadow.text = text;
	}

	private void setClearedStage(int stage)
	{
        // With kPVPAttack the number is labelled as a PvP score. With any other deck type it is
        // labelled as a stage.
        string title = (m_deckType == MonsterCardDeckType.kPVPAttack) ? TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_pvpscore") : TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_story_title_Stage");

		string text = string.Format("{0}  <color=#FFED00FF>{1}</color>", title, stage);

		m_textStage.text = text;
	}

	public void SetSelectedEvent(Action<long> selected)
	{
		m_selected = selected;
	}

	public void OnClickCell()
	{
		// Without a handler, a click plays no sound and does nothing.
		if (null != m_selected)
		{
			TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

			m_selected(m_currentRanking);
		}
	}

	/// <summary>
	/// The slot index and card are ignored, because the popup shows the whole stored player.
	/// </summary>
	private void onSelectUserFriendMonsterCard(int index, ClientMonsterCard monsterCard)
	{
		if (null != m_playerInfo)
        {
            TMonoSingleton<UIManager>.Instance.PopupController.DisplayUserProfilePopup(m_playerInfo, UIUserProfilePopup.PopupType.Nothing, m_deckType);
        }
	}
}
