/*
 * Shows the guild notice board: a reusable vertical scroll list of UIGuildNotice rows built from
 * SocialManager.MyGuildNoticeInfos, plus an input for posting a notice. Initialize must run before
 * Refresh or posting, because it creates the scroll view. Refresh sets the layout and fetches
 * notices, then resizes the list. A successful post redraws the list from the same SocialManager
 * data and clears the input.
 */
using UnityEngine;
using WelriMex.Data;
using WelriMex.Logic;
using PelbeLor.Library;

public class UIGuildNoticeView : MonoBehaviour
{

	[SerializeField]UnityEngine.UI.InputField m_inputField;
	[SerializeField]UnityEngine.UI.ScrollRect m_scrollRect;
	[SerializeField]RectTransform m_rectTransformScroll;
	[SerializeField]GameObject m_objectInputParent;
	[SerializeField]GameObject m_objectNoticeCellPrefab;
	VerticalReuseScrollView m_reuseScrollView;





	public void Initialize()
	{
		m_inputField.characterLimit = TMonoSingleton<LogicDataManager>.Instance.GuildValueDataStorage.GuildValueData.guild_notice_length;
		// The list starts with zero rows. updateGuildNoticeCell fills each visible row by its
		// index into MyGuildNoticeInfos.
		m_reuseScrollView = new VerticalReuseScrollView(0, m_scrollRect, m_objectNoticeCellPrefab, 105, updateGuildNoticeCell, m_scrollRect.content);
	}

	public void Display(bool display)
	{
		gameObject.SetActive(display);
	}

	/// <summary>
	/// taskDone runs after the reply, on both success and error.
	/// </summary>
	public void Refresh(System.Action taskDone = null)
	{
		setUI();
		TMonoSingleton<SocialManager>.Instance.RequestMyGuildNoticeData((error) => {
			if (string.IsNullOrEmpty(error))
			{
				updateGuildNotice();
			}
			else
			{
				TMonoSingleton<UIManager>.Instance.PopupController.DisplayAlertPopup(string.Format("ReqeuestMyGuildNoticeData failed...\n({0})", error));
			}

			if (taskDone != null)
			{
				taskDone();
			}
		});
	}

	void setUI()
	{
		GuildMemberInfo guildMemberInfo = TMonoSingleton<SocialManager>.Instance.MyGuildMemberInfo;
		GuildMemberType memberType = (GuildMemberType)guildMemberInfo.memberType;

		// The input row is always enabled, and the scroll area is given a fixed size.
		m_objectInputParent.SetActive(true);
		m_rectTransformScroll.sizeDelta = new Vector2(558.0f, 790.0f);
	}

	void updateGuildNotice()
	{
		// The row count is set from the current notice list and the scroll jumps back to its start
		// before the view is shown.
		m_reuseScrollView.ChangeData(TMonoSingleton<SocialManager>.Instance.MyGuildNoticeInfos.Count);
		m_reuseScrollView.ResetPosition();
		Display(true);
	}

	void updateGuildNoticeCell(int cellIndex, GameObject cell)
	{
		UIGuildNotice guildNotice = cell.GetComponent<UIGuildNotice>();
		guildNotice.SetNotice(TMonoSingleton<SocialManager>.Instance.MyGuildNoticeInfos[cellIndex]);
		// Each reused cell is renamed to the data index it now shows.
		cell.name = cellIndex.ToString();
	}

	public void OnClickInputButton()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

		string message = m_inputField.text;
		// Order of steps: empty check, then isSafeString, then the bad-word filter, then the send.
		// Only the filtered text is posted, under the user's uid.
		if (checkAllowMessageType(message))
		{
			if (CommonDCUILogic.isSafeString(message))
			{
				message = CommonDCUILogic.BadWordFilter.FilterProhibitableWords(message);
				TMonoSingleton<SocialManager>.Instance.RequestMyGuildNotice(TMonoSingleton<UserManager>.Instance.UserProperty.uid, message,
					(error) => {
					if (string.IsNullOrEmpty(error))
					{
						updateGuildNotice();
						m_inputField.text = string.Empty;
					}
					else
					{
						TMonoSingleton<UIManager>.Instance.PopupController.DisplayAlertPopup(string.Format("RequestMyGuildNotice failed...\n({0})", error));
					}
				});
			}
			else
			{
				TMonoSingleton<UIManager>.Instance.PopupController.DisplayAlertPopup(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_isnotsafestring"));
			}
		}
	}

	bool checkAllowMessageType(string message)
	{
		if (string.IsNullOrEmpty(message))
		{
			TMonoSingleton<UIDescriptionText>.Instance.AddMessage(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_inputmessageplease"));
			return false;
		}

		return true;
	}
}
