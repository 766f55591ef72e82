/*
 * Fills one row of a guild damage ranking list from values passed to SetCell, which sets every
 * text, badge, background and visibility flag in a single call, so a reused cell is fully
 * overwritten except for the role label.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using WelriMex.Logic;
using PelbeLor.Library;

public class UIGuildDamageRankingCell : MonoBehaviour
{
	[SerializeField]
	private Image m_imageBackground = null;
	[SerializeField]
	private List<Sprite> m_spriteListBackground = null;
	[SerializeField]
	private Image m_imageBadge = null;
	[SerializeField]
	private List<Sprite> m_spriteListBadge = null;
	[SerializeField]
	private Text m_textRanking = null;
	[SerializeField]
	private Text m_textRankingShadow = null;
	[SerializeField]
	private Text m_textDamage = null;
	[SerializeField]
	private Text m_textDamageShadow = null;
	[SerializeField]
	private GameObject m_objectGuildMember = null;
	[SerializeField]
	private Text m_textMember = null;
	[SerializeField]
	private Text m_textName = null;
	[SerializeField]
	private Text m_textNameShadow = null;

	public void SetCell(bool player, int ranking, ulong damage, GuildMemberType type, int level, string name)
	{
		// Ranks 1 to 3 show a badge sprite instead of a number, and 4 and up show the number text
		// and its shadow, so exactly one of the two is visible.
		m_imageBadge.gameObject.SetActive(ranking < 4);
		m_textRanking.gameObject.SetActive(ranking > 3);
		m_textRankingShadow.gameObject.SetActive(ranking > 3);
		// Relies on the enum order: role values below kMember show the role label object.
		m_objectGuildMember.SetActive(type < GuildMemberType.kMember);

		// Index 0 of the background list highlights the local player's own row; index 1 is for
		// everyone else.
		m_imageBackground.EnableSprite(player ? m_spriteListBackground[0] : m_spriteListBackground[1]);
		if (ranking < 4)
		{
			// Ranking is 1-based, so rank 1 uses badge index 0 and rank 3 uses index 2.
			m_imageBadge.EnableSprite(m_spriteListBadge[ranking - 1]);
		}
		else
		{
			m_textRanking.text = ranking.ToString();
			m_textRankingShadow.text = ranking.ToString();
		}

		// Only admin and sub-admin get a label; other types leave the previous text, which stays
		// hidden by the check above.
		if (type == GuildMemberType.kAdmin)
		{
			m_textMember.text = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_guildmaster");
		}
		else if (type == GuildMemberType.kSubAdmin)
		{
			m_textMember.text = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_guilddeputymaster");
		}

		string nameText = string.Format("<color=#FFC307FF>Lv.{0}</color> {1}", level, name);
		m_textName.text = nameText;
		m_textNameShadow.text = nameText;
		// "n0" formats with the current culture's group separators and no decimals, e.g. 1234567
		// becomes "1,234,567" in en-US.
		m_textDamage.text = damage.ToString("n0");
		m_textDamageShadow.text = damage.ToString("n0");
	}
}
