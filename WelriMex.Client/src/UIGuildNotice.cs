/*
 * Fills one guild notice row: the writer's name, the writer's guild position, the message and how
 * long ago it was written. SetNotice is the only entry point. Both writerType and noticeType pick
 * between raw text (1) and a string-table key (2); any other value gives an empty string.
 */
using UnityEngine;
using UnityEngine.UI;
using WelriMex.Data;
using WelriMex.Logic;
using PelbeLor.Library;

public class UIGuildNotice : MonoBehaviour
{

	[SerializeField]UnityEngine.UI.Text m_textNickname;
	[SerializeField]UnityEngine.UI.Text m_textNicknameShadow;
	[SerializeField]UnityEngine.UI.Text m_textPosition;
	[SerializeField]UnityEngine.UI.Text m_textMessage;
	[SerializeField]UnityEngine.UI.Text m_textDate;





	public void SetNotice(GuildNoticeInfo guildNoticeInfo)
	{
		PlayerInfo playerInfo = TMonoSingleton<SocialManager>.Instance.PlayerDict[MonsterCardDeckType.kDeck1][guildNoticeInfo.uid];

		setNickname((uint)guildNoticeInfo.writerType, guildNoticeInfo.writer);
		GuildMemberInfo guildMemberInfo = TMonoSingleton<SocialManager>.Instance.FindGuildMemberInfo(guildNoticeInfo.uid);
		// A position is shown only when the writer is found as a guild member and the writer type
		// is not 2. Otherwise the field is cleared with null.
		if (guildMemberInfo != null && guildNoticeInfo.writerType != 2)
		{
			setPosition(CommonDCUILogic.GetGuildMemberTypeString((GuildMemberType)guildMemberInfo.memberType));
		}
		else
		{
			setPosition(null);
		}
		setMessage((uint)guildNoticeInfo.noticeType, guildNoticeInfo.notice, guildNoticeInfo.noticeAttr);
		System.DateTime time = TimeUtility.GetTimeFromTimestamp(guildNoticeInfo.writeTimestamp);
		setDate(getDateString(time));
	}

	void setNickname(uint type, string nickname)
	{
		string name = string.Empty;
		if (type == 1)
		{
			name = nickname;
		}
		else if (type == 2)
		{
			name = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(nickname);
		}
		m_textNickname.text = name;
		m_textNicknameShadow.text = name;
	}

	void setPosition(string position)
	{
		m_textPosition.text = position;
	}

	void setMessage(uint type, string message, string attr)
	{
		string notice = string.Empty;
		if (type == 1)
		{
			notice = message;
		}
		else if (type == 2)
		{
			notice = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(message);
		}
		// A non-empty attr is treated as {0} of the notice, which is then used as a format string.
		// For example, a notice "{0} joined" with attr "Ann" becomes "Ann joined".
		if (attr != string.Empty)
		{
			m_textMessage.text = string.Format(notice, attr);
		}
		else
		{
			m_textMessage.text = notice;
		}
	}

	string getDateString(System.DateTime writeTime)
	{
		// The first non-zero unit is used, checked as days, then hours, then minutes, using
		// TimeSpan components rather than totals. For example, 2 h 40 m gives "2" plus the hour
		// string, and 30 s gives the single "a minute ago" key.
		System.TimeSpan time = System.DateTime.UtcNow - writeTime;

		if (time.Days >= 1)
		{
			return string.Format("{0}{1} {2}",  time.Days, TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_time_d"), TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_ago"));
		}
		else if (time.Hours >= 1)
		{
			return string.Format("{0}{1} {2}", time.Hours, TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_time_h"), TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_ago"));
		}
		else if (time.Minutes >= 1)
		{
			return string.Format("{0}{1} {2}", time.Minutes, TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_time_m"), TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_ago"));
		}
		else
		{
			return TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_aminuteago");
		}
	}



	void setDate(string dateString)
	{
		m_textDate.text = dateString;
	}
}
