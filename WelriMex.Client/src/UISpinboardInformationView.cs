/*
 * Shows a spinboard's current level next to its max level, each with an icon, a name and a skill
 * list. SetSpinboardInfo looks up the spinboard, then fills the current panel and the max-level
 * panel from their level data. Both panels use getSpinboardDescription and the same name format.
 */
using System.Text;
using WelriMex.Logic;
using PelbeLor.Library;
using UnityEngine;
using UnityEngine.UI;

public class UISpinboardInformationView : UIBase
{
	public UISpinboardInformationView()
	{
	}

	public override void Close()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton), null, 1f, -1f, false, 0f);
		base.gameObject.SetActive(false);
		this.SendClosedEvent();
	}

	public override void Dispose()
	{
	}

	public override UIType GetUIType()
	{
		return UIType.kSpinboardInformation;
	}

	public override void Initialize()
	{
		this.m_isInitialized = true;
	}

	public override void Open()
	{
		this.checkInitialize();
	}

	public override bool OnBackPressed()
	{
		return base.OnBackPressed();
	}

	public void OnClickCloseButton()
	{
		this.Close();
	}

	public void SetSpinboardInfo(int spinbaordDataId, int spinboardLevel)
	{
		// These dictionary indexers throw KeyNotFoundException for an unknown spinboard id or
		// level.
		SpinboardData spinboardData = TMonoSingleton<LogicDataManager>.Instance.SpinboardDataStorage.SpinboardDataDict[spinbaordDataId];
		this.setCurrentSpinboardUI(spinboardData.spinboardLevelDataDict[spinboardLevel], spinboardLevel);
		this.setMaxLevelSpinboardUI(spinboardData.spinboardLevelDataDict[spinboardData.maxLevel], spinboardData.maxLevel);
	}

	private void setCurrentSpinboardUI(SpinboardLevelData data, int level)
	{
		// The icon is loaded by path from Sprites/SpinboardIcons/ followed by the level's icon
		// name.
		this.setSpinboardIcon(TMonoSingleton<ResourceManager>.Instance.Load<Sprite>(string.Format("Sprites/SpinboardIcons/{0}", data.icon)));
		this.setSpinboardDescription(this.getSpinboardDescription(data));
		// The name reads Lv. and the level, then the localized name, so level 3 gives Lv.3
		// followed by the name.
		this.setSpinboardName(string.Format("Lv.{0} {1}", level, TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(data.name)));
	}

	private string getSpinboardDescription(SpinboardLevelData data)
	{
		StringBuilder stringBuilder = new StringBuilder();
		// Zero skill ids are skipped. A line break is added only when the next id is nonzero, so
		// [11, 0, 12] gives two lines, and a trailing zero adds no empty line.
		for (int i = 0; i < data.skillList.Count; i++)
		{
			if (data.skillList[i] != 0)
			{
				SkillLeaderData skillLeaderData = TMonoSingleton<LogicDataManager>.Instance.SkillLeaderDataStorage.SkillLeaderDataDict[data.skillList[i]];
				// Each skill line is a dash followed by the localized description, formatted with
				// the skill's value.
				stringBuilder.Append(string.Format("- {0}", string.Format(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(skillLeaderData.skillDesc), skillLeaderData.value)));
			}
			if (i < data.skillList.Count - 1 && data.skillList[i + 1] != 0)
			{
				stringBuilder.AppendLine();
			}
		}
		return stringBuilder.ToString();
	}

	private void setSpinboardIcon(Sprite sprite)
	{
		this.m_imageCurrentLevelSpinboardIcon.EnableSprite(sprite, true, 1f, 1f);
	}

	private void setSpinboardName(string name)
	{
		this.m_textCurrentLevelSpinboardName.text = name;
		this.m_textCurrentLevelSpinboardNameShadow.text = name;
	}

	private void setSpinboardDescription(string description)
	{
		this.m_textCurrentLevelSpinboardDescription.text = description;
	}

	private void setMaxLevelSpinboardUI(SpinboardLevelData data, int level)
	{
		// The max-level panel repeats the current-level steps on its own widgets, using the level
		// data at maxLevel.
		this.setMaxLevelSpinboardIcon(TMonoSingleton<ResourceManager>.Instance.Load<Sprite>(string.Format("Sprites/SpinboardIcons/{0}", data.icon)));
		this.setMaxLevelSpinboardDescription(this.getSpinboardDescription(data));
		this.setMaxLevelSpinboardName(string.Format("Lv.{0} {1}", level, TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(data.name)));
	}

	private void setMaxLevelSpinboardIcon(Sprite sprite)
	{
		this.m_imageMaxLevelSpinboardIcon.EnableSprite(sprite, true, 1f, 1f);
	}

	private void setMaxLevelSpinboardName(string name)
	{
		this.m_textMaxLevelSpinboardName.text = name;
		this.m_textMaxLevelSpinboardNameShadow.text = name;
	}

	private void setMaxLevelSpinboardDescription(string description)
	{
		this.m_textMaxLevelSpinboardDescription.text = description;
	}

	[SerializeField]
	private Image m_imageCurrentLevelSpinboardIcon;

	[SerializeField]
	private Text m_textCurrentLevelSpinboardName;

	[SerializeField]
	private Text m_textCurrentLevelSpinboardNameShadow;

	[SerializeField]
	private Text m_textCurrentLevelSpinboardDescription;

	[SerializeField]
	private Image m_imageMaxLevelSpinboardIcon;

	[SerializeField]
	private Text m_textMaxLevelSpinboardName;

	[SerializeField]
	private Text m_textMaxLevelSpinboardNameShadow;

	[SerializeField]
	private Text m_textMaxLevelSpinboardDescription;
}
