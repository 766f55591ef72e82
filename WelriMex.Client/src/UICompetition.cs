/*
 * Drives the competition menu panel, which shows an infinite-dungeon button and a PvP button, each
 * filled from user, ranking and global-setting singletons. Each button is hidden when its feature
 * is unavailable, and shown only after all its labels are written. Every label has a shadow twin
 * that gets the same text, except that colour tags are left out of the shadow copy. Clicking a
 * button plays a sound, then either posts a closed-period message or asks the UI manager to open
 * the matching view.
 */
using WelriMex.Logic;
using PelbeLor.Library;
using UnityEngine;
using UnityEngine.UI;

public class UICompetition : UIBase
{
	[SerializeField]
	private GameObject		m_objectInfiniteDungeonButton;
	[SerializeField]
	private Text			m_textInfiniteDungeonNextStage;
	[SerializeField]
	private Text			m_textInfiniteDungeonNextStageShadow;
	[SerializeField]
	private Text			m_textInfiniteDungeonMyRank;
	[SerializeField]
	private Text			m_textInfiniteDungeonMyRankShadow;
	[SerializeField]
	private Text			m_textInfiniteDungeonEnergy;
	[SerializeField]
	private Text			m_textInfiniteDungeonEnergyShadow;
	
	[SerializeField]
	private GameObject		m_objectPvPButton;
	[SerializeField]
	private Text			m_textPvPRank;
	[SerializeField]
	private Text			m_textPvPRankShadow;
	[SerializeField]
	private Text			m_textPvPScore;
	[SerializeField]
	private Text			m_textPvPScoreShadow;
	[SerializeField]
	private Text			m_textNumberOfPossibleChallenges;
	[SerializeField]
	private Text			m_textNumberOfPossibleChallengesShadow;
	
	public override void Initialize()
	{
		m_isInitialized = true;
	}
	
	public override void Dispose()
	{
	}
	
	public override void Open()
	{
		checkInitialize ();
		
		gameObject.SetActive (true);
	}
	
	public override void Display(int type)
	{
		// Refresh runs before base.Display, so both buttons are rebuilt with current data every
		// time the panel is shown.
		Refresh ();
		base.Display (type);
	}
	
	public override void Close()
	{
		gameObject.SetActive (false);
		SendClosedEvent ();
	}
	
	public void OnClickBackButton()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
		OnBackPressed ();
	}
	
	public void ForceCloseView()
	{
		Close();
	}
	
	public override UIType GetUIType()
	{
		return UIType.kCompetition;
	}
	
	public void Refresh()
	{
		setInfiniteDungeon ();
		
		SetPvPButton ();
	}
	
	// infinite
	
	private void setInfiniteDungeon()
	{
		// The button stays hidden when no infinite-dungeon info has arrived or the user's level
		// fails the enable check. The stage shown is the last cleared level plus one, so a last
		// clear of 4 shows 5.
		if (null == TMonoSingleton<UserManager>.Instance.BattleInfiniteInfo)
		{
			m_objectInfiniteDungeonButton.SetActive (false);
			return;
		}
			
		if (false == CommonDCUILogic.CheckEnableInfiniteDungeon (TMonoSingleton<UserManager>.Instance.Level))
		{
			m_objectInfiniteDungeonButton.SetActive (false);
			return;
		}
			
		int nextStage = (int)TMonoSingleton<UserManager>.Instance.BattleInfiniteInfo.lastClearLevel + 1;
		
		setNextStage (nextStage);
		setMyRank (TMonoSingleton<RankingManager>.Instance.BattleInfiniteMyRanking);
		setEnergy ((int)TMonoSingleton<UserManager>.Instance.BattleInfiniteInfo.stamina, TMonoSingleton<LogicDataManager>.Instance.GlobalValueDataStorage.GlobalValueData.infinite_energy_max);
	
		m_objectInfiniteDungeonButton.SetActive (true);
	}

	private void setNextStage(int stage)
	{
		string text = string.Format ("{0}", stage);
		
		m_textInfiniteDungeonNextStage.text = text;
		m_textInfiniteDungeonNextStageShadow.text = text;
	}
	
	private void setMyRank(long rank)
	{
		// A rank of 0 means no ranking, so the localized no-rank string is shown instead of a
		// number.
		string text = rank == 0 ? TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_nothingrank") : rank.ToString ();
		
		m_textInfiniteDungeonMyRank.text = text;
		m_textInfiniteDungeonMyRankShadow.text = text;
	}
	
	private void setEnergy( int current, int total)
	{
		// Only the main label colours the maximum value; the shadow gets the same numbers as plain
		// text, for example 3/5.
		m_textInfiniteDungeonEnergy.text = string.Format ("{0}/<color=#08CCFF>{1}</color>", current, total);
		m_textInfiniteDungeonEnergyShadow.text = string.Format ("{0}/{1}", current, total);
	}

	public void OnClickMainViewCloseButton()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

		Close ();
	}
	
	public void OnClickMainViewInfiniteDungeonButton()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

		// 현재가 무한의 탑 기간 중인지 체크 
		if (CommonDCUILogic.CheckIsClosedInfiniteDungeon ())
		{
			TMonoSingleton<UIDescriptionText>.Instance.AddMessage (TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString ("message_infinitedungeonclosed"));
			
			return;
		}

		TMonoSingleton<UIManager>.Instance.OpenInfiniteDungeonView (true);
	}

		// pvp
	
	public void SetPvPButton()
	{
		// PvP is shown only when the global pvp_enable_aos value is exactly 1 and the level check
		// passes; any other value hides the button.
		if (TMonoSingleton<LogicDataManager>.Instance.GlobalValueDataStorage.GlobalValueData.pvp_enable_aos != 1)
		{
			m_objectPvPButton.SetActive (false);
			return;
		}
		
		if(false == CommonDCUILogic.CheckEnablePvP (TMonoSingleton<UserManager>.Instance.Level))
		{
			m_objectPvPButton.SetActive (false);
			return;
		}
			
		setMyPvPRank (TMonoSingleton<RankingManager>.Instance.PvPMyRanking);
		setMyPvPScore (TMonoSingleton<UserManager>.Instance.PVPInfo.point);
		setNumberOfPossibleChallenges (TMonoSingleton<UserManager>.Instance.PVPEnergy, TMonoSingleton<LogicDataManager>.Instance.GlobalValueDataStorage.GlobalValueData.pvp_energy_max);
		
		m_objectPvPButton.SetActive (true);
	}

	private void setMyPvPRank(long rank)
	{
		// 랭킹 정보가 없으면 비어있음으로 갱신
		if (rank > 0)
		{
			string text = rank.ToString ();
		
			m_textPvPRank.text = text;
			m_textPvPRankShadow.text = text;
		}
		else
		{
			setMyRankIsEmpty ();
		}
	}
	
	private void setMyRankIsEmpty()
	{
		string text = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString ("static_nothingrank");
		
		m_textPvPRank.text = text;
		m_textPvPRankShadow.text = text;
	}
	
	private void setMyPvPScore(uint score)
	{
		// The n0 format adds group separators and no decimals, so 12345 shows as 12,345 under a
		// culture that groups with commas.
		m_textPvPScore.text = score.ToString ("n0");
		m_textPvPScoreShadow.text = score.ToString ("n0");
	}
	
	private void setNumberOfPossibleChallenges(int current, int total)
	{
		// Unlike the infinite-dungeon energy label, here the current count is coloured rather than
		// the maximum.
		m_textNumberOfPossibleChallenges.text = string.Format("<color=#08CCFF>{0}</color>/{1}", current, total);
		m_textNumberOfPossibleChallengesShadow.text = string.Format("{0}/{1}", current, total);
	}
	
	public void OnClickMainViewPvPButton()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

		// 현재가 PvP 기간 중인지 체크 
		if (CommonDCUILogic.CheckIsClosedPvP ())
		{
			TMonoSingleton<UIDescriptionText>.Instance.AddMessage (TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString ("message_kPVPMatchClosed"));
			
			return;
		}

		TMonoSingleton<UIManager>.Instance.OpenPvPMainView ();
	}
}
