/*
 * Holds the options for repeated story dungeon runs. Initialize creates a fresh
 * RepeatStoryDungeonData and sets the energy, max level and defeat radio groups to its default
 * conditions. Each OnSelect handler moves its group's selection and writes the same id, cast to
 * the matching condition enum, into that data. The property returns null until Initialize has run.
 */
using UnityEngine;
using WelriMex.Logic;
using PelbeLor.Library;

public class UIStoryDungeonRepeatJoinView : MonoBehaviour
{

	private RepeatStoryDungeonData m_repeatStoryDungeonData;

	[SerializeField]
	private UIRadioBoxController m_radioBoxControllerEnergy;
	[SerializeField]
	private UIRadioBoxController m_radioBoxControllerLevel;
	[SerializeField]
	private UIRadioBoxController m_radioBoxControllerDefeat;
	public RepeatStoryDungeonData RepeatStoryDungeonData
	{
		get { return m_repeatStoryDungeonData; }
	}

	public void Initialize()
	{
		m_radioBoxControllerEnergy.Initialize();
		m_radioBoxControllerLevel.Initialize();
		m_radioBoxControllerDefeat.Initialize();

		// The radio controllers are initialized before this, so the SetCurrentId calls below act
		// on ready controllers; a new data object discards any earlier choices.
		m_repeatStoryDungeonData = new RepeatStoryDungeonData();

		m_radioBoxControllerEnergy.SetCurrentId((int)m_repeatStoryDungeonData.EnergyCondition);
		m_radioBoxControllerLevel.SetCurrentId((int)m_repeatStoryDungeonData.MaxLevelCondition);
		m_radioBoxControllerDefeat.SetCurrentId((int)m_repeatStoryDungeonData.DefeatCondition);

	}

	public void Display(bool display)
	{
		gameObject.SetActive(display);
	}

	public void OnClickCloseButton()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

		Display(false);
	}

	public void OnSelectEnergy(int id)
	{
		m_radioBoxControllerEnergy.SetCurrentId(id);
		m_repeatStoryDungeonData.EnergyCondition = (RepeatStoryDungeonCondition_Energy)id;
	}
	public void OnSelectLevel(int id)
	{
		m_radioBoxControllerLevel.SetCurrentId(id);
		m_repeatStoryDungeonData.MaxLevelCondition = (RepeatStoryDungeonCondition_MaxLevel)id;
	}
	public void OnSelectDefeat(int id)
	{
		m_radioBoxControllerDefeat.SetCurrentId(id);
		m_repeatStoryDungeonData.DefeatCondition = (RepeatStoryDungeonCondition_Defeat)id;
	}
}
