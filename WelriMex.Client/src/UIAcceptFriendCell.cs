using System;

using UnityEngine;
using UnityEngine.UI;

using PelbeLor.Library;

using WelriMex.Logic;


/// <summary>
/// One row in the pending friend request list. The index and player given to SetCell are handed
/// back unchanged on accept or decline.
/// </summary>
public class UIAcceptFriendCell : MonoBehaviour
{
	/// <summary>
	/// 몬스터 카드 슬롯의 프리팹입니다.
	/// </summary>
	[SerializeField]
	private UIMonsterCardSlot m_slot;
	/// <summary>
	/// 닉네임 텍스트입니다.
	/// </summary>
	[SerializeField]
	private Text m_textNickname;
	/// <summary>
	/// 닉네임 그림자 텍스트입니다.
	/// </summary>
	[SerializeField]
	private Text m_textNicknameShadow;
	/// <summary>
	/// 마지막 접속 시간 텍스트입니다.
	/// </summary>
	[SerializeField]
	private Text m_textLastConnectedTime;

	private int m_index;
	private PlayerInfo m_playerInfo;

	/// <summary>
	/// 친구 수락 버튼을 클릭시 발생하는 이벤트입니다.
	/// </summary>
	private Action<int, bool, PlayerInfo> m_onClickAcceptFriend;

	/// <summary>
	/// 친구 요청한 플레이어의 정보로 셀을 설정합니다.
	/// </summary>
	/// <param name="index">셀의 인덱스입니다.</param>
	public void SetCell(int index, PlayerInfo playerInfo)
	{
		m_index = index;
		m_playerInfo = playerInfo;

		// Get monster card info.
		var monsterCardInfo = playerInfo.monsterCardInfos.Find(card => card.cardId == playerInfo.profileMonsterCardId);

		// Set monster card.
		if(monsterCardInfo != null)
		{
			// A null card means the player has no card matching profileMonsterCardId; the slot
			// then keeps whatever it showed before, which may belong to an earlier player.
			ClientMonsterCard monsterCard = TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.ConvertMonsterCardInfoToClientMonsterCard(0, monsterCardInfo);
			m_slot.SetMonsterCard(monsterCard, false);
			m_slot.SetSelectSlotEvent(index, onSelectUserFriendMonsterCard);
		}

		// Set nickname.
		setPlayerLevelAndNickname(playerInfo.level, playerInfo.nickname);

		// Set last connected time.
		SetPlayerLastConnectedTime(CommonDCUILogic.GetLastConnectionInformationString(playerInfo));
	}

	/// <summary>
	/// The level is received but not displayed; both text layers get the same nickname so the
	/// shadow lines up with the label.
	/// </summary>
	private void setPlayerLevelAndNickname(uint level, string nickname)
	{
		// Text.
		m_textNickname.text = nickname;
		// Text shadow.
		m_textNicknameShadow.text = nickname;
	}

	public void SetPlayerLastConnectedTime(string lastConnectedTimeStringFormat)
	{
		m_textLastConnectedTime.text = lastConnectedTimeStringFormat;
	}

	/// <summary>
	/// 친구 수락 버튼을 클릭시 발생하는 이벤트를 저장합니다.
	/// </summary>
	/// <param name="onSelected">친구 수락 버튼을 클릭시 발생하는 이벤트입니다.</param>
	public void SetAcceptFriendEvent(Action<int, bool, PlayerInfo> onSelected)
	{
		m_onClickAcceptFriend = onSelected;
	}

	/// <summary>
	/// 친구 수락/거절 버튼을 클릭했을 때 호출되며 등록된
	/// 이벤트를 이용해 컨트롤러에 이 사실을 알립니다.
	/// </summary>
	public void OnClickAcceptFriendButton(bool accept)
	{
		// Clicks before SetAcceptFriendEvent is called are ignored.
		if(m_onClickAcceptFriend != null)
		{
			m_onClickAcceptFriend(m_index, accept, m_playerInfo);
		}
	}

	/// <summary>
	/// Ons the select user friend monster card.
	/// </summary>
	/// <param name="index">Index.</param>
	/// <param name="monsterCard">Monster card.</param>
	private void onSelectUserFriendMonsterCard(int index, ClientMonsterCard monsterCard)
	{
		// Tapping the card before SetCell has run opens nothing.
		if(m_playerInfo != null)
		{
			// Display user profile popup.
			TMonoSingleton<UIManager>.Instance.PopupController.DisplayUserProfilePopup(m_playerInfo);
		}
	}
}
