/*
 * Mission popup with a daily tab and an achievement tab, filling a pooled list of cells from
 * MissionManager data. Tab changes and MissionManager update events both run Refresh. Refresh
 * reloads both lists, recomputes the tab badges, sorts the active tab's list, and then reuses or
 * creates cells. Claiming a reward goes through MissionManager and refreshes on success. A
 * per-nickname id list loaded from PlayerPrefs keeps badges off for the ids it contains.
 */
using System.Collections.Generic;
using System.Linq;
using WelriMex.Logic;
using PelbeLor.Library;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class UIMission : UIBase
{
	/// <summary>
	/// The values serve as tab indices and as m_tabBadges indices; Count equals the number of tabs.
	/// </summary>
	public enum TabType
	{
		Mission,
		Achievement,

		Count,
	}

    [SerializeField]
    private TabView m_tabView;

    [SerializeField]
    private List<Image> m_tabBadges;

    [SerializeField]
    private ScrollRect m_scrollRect;

    /// <summary>
    /// The pool only grows, and surplus cells are deactivated rather than destroyed.
    /// </summary>
    private List<UIMissionCell> m_missionCells;

    private List<MissionInfo> m_missionList;
    private List<MissionInfo> m_achievementList;

    [SerializeField]
    private GameObject m_objectMissionComplete;

    /// <summary>
    /// These ids are loaded for the current nickname, and a mission whose id is here never raises a
    /// badge.
    /// </summary>
    private List<uint> m_clearedMissionIds;

	private int m_currentMissionClearTypeIndex = (int)MissionType.kDaily;

    public override void Initialize()
    {
        initializeMissionList();
        load();

        // Events are hooked before m_tabView.Initialize, so if that raises TabChanged, Refresh
        // runs with the ids already loaded.
        this.RegisterEvents(true);

        m_tabView.Initialize(true);

        m_isInitialized = true;
    }

    private void initializeMissionList()
    {
        m_missionCells = new List<UIMissionCell>();
    }


    private void RegisterEvents(bool enable)
    {
        if (enable)
        {
            m_tabView.TabChanged += TabChanged;
            MissionManager.MissionInfoDataUpdated += MissionInfoDataUpdated;
        }
        else
        {
            m_tabView.TabChanged -= TabChanged;
            MissionManager.MissionInfoDataUpdated -= MissionInfoDataUpdated;
        }
    }


    public override void Dispose()
    {
        this.RegisterEvents(false);
    }

    public override void Open()
    {
        this.checkInitialize();

        // Tabs are reinitialized on every open, not only the first.
        m_tabView.Initialize(true);        
        
        this.gameObject.SetActive(true);
    }

    public override void Display(int type)
    {
        base.Display(type);
    }

    public override void Close()
    {
        TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton), null);
        this.gameObject.SetActive(false);
        this.SendClosedEvent();
    }

    public override UIType GetUIType()
    {
        return UIType.kMission;
    }

    public override bool OnBackPressed()
    {
        return base.OnBackPressed();
    }


    private void MissionInfoDataUpdated()
    {
        Refresh();
    }

    public void Tab(int index)
    {
        m_tabView.Tab(index);
    }

    private void TabChanged(int tabIndex, bool refresh)
    {
        // Refresh below recomputes both badges, so a tab that still qualifies shows its badge
        // again.
        m_tabBadges[tabIndex].enabled = false;

        Refresh();
    }


    private void checkShouldEnableTabBadge()
    {
        // Both badges start off. A badge turns on when any entry in its list has reached its clear
        // value, is not cleared, is absent from m_clearedMissionIds and has the matching type.
        m_tabBadges[(int)TabType.Mission].enabled = false;
        m_tabBadges[(int)TabType.Achievement].enabled = false;

        for(int i=0; i< m_missionList.Count; i++)
        {
            if(m_missionList[i].currentValue >= m_missionList[i].clearValue && !m_missionList[i].isCleared && !m_clearedMissionIds.Contains(m_missionList[i].missionId)
                && m_missionList[i].missionType == (uint)MissionType.kDaily)
            {
                m_tabBadges[(int)TabType.Mission].enabled = true;
            }
        }

        for(int i=0; i< m_achievementList.Count; i++)
        {
            if(m_achievementList[i].currentValue >= m_achievementList[i].clearValue && !m_achievementList[i].isCleared && !m_clearedMissionIds.Contains(m_achievementList[i].missionId)
                && m_achievementList[i].missionType == (uint)MissionType.kAchivement)
            {
                m_tabBadges[(int)TabType.Achievement].enabled = true;
            }
        }
    }
    
	public void UpdateData(TabType type)
    {
        m_achievementList = TMonoSingleton<MissionManager>.Instance.GetActivationMissionList(MissionType.kAchivement);        
        m_missionList = TMonoSingleton<MissionManager>.Instance.GetActivationMissionList(MissionType.kDaily);
        // The daily list drops cleared missions, while the achievement list keeps them.
        m_missionList = m_missionList.FindAll(mission => !mission.isCleared);

        this.checkShouldEnableTabBadge();
    }

    public void Refresh()
    {
        // Any tab index other than Mission's shows achievements.
        TabType type = (TabType)m_tabView.CurrentActiveTabIndex;
        this.UpdateData(type);

        List<MissionInfo> missionInfo = new List<MissionInfo>();
        missionInfo = type == TabType.Mission ? this.m_missionList : this.m_achievementList;

        // The sort runs in place, so the stored m_missionList or m_achievementList itself is
        // reordered.
        missionInfo.Sort(MissionManager.DefaultSortings);

        generateMissionCell(missionInfo.Count);

        for(int i=0; i<m_missionCells.Count; i++)
        {
            if (i < missionInfo.Count)
            {
                m_missionCells[i].SetMissionList(missionInfo[i], OnSelectIconCell);
                m_missionCells[i].gameObject.SetActive(true);
            }
            else
            {
                m_missionCells[i].gameObject.SetActive(false);
            }
        }

        // An empty list shows the completion object.
        m_objectMissionComplete.SetActive(missionInfo.Count == 0);
    }

    private void generateMissionCell(int requireCount)
    {
        // Only the shortfall is instantiated, so 3 cells and 5 missions create 2 more; nothing is
        // created or removed when enough cells exist.
        requireCount -= m_missionCells.Count;

        if(requireCount > 0)
        {
            GameObject prefab = ResourceManager.Instance.Load<GameObject>("Prefabs/Mission/Mission Cell");
            for(int i=0; i<requireCount; i++)
            {
                m_missionCells.Add(prefab.Instantiate<UIMissionCell>(m_scrollRect.content.transform));
            }
        }
    }

    public void OnSelectIconCell(int dataId)
    {
        TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton), null);
        // The sound plays before the result arrives. On error the callback does nothing; on
        // success it shows a reward message and rebuilds the list.
        TMonoSingleton<MissionManager>.Instance.MissionCleared((uint)dataId, (string error) =>
        {
            if (string.IsNullOrEmpty(error))
            {
                TMonoSingleton<UIDescriptionText>.Instance.AddMessage(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_getrewardmission"));
                Refresh();
            }
        });
    }

    private void recordIds(List<MissionInfo> missionInfo)
    {
        for(int i=0; i<missionInfo.Count; i++)
        {
            // Adds ids without duplicates, then saves the whole list.
            if (!m_clearedMissionIds.Contains(missionInfo[i].missionId))
            {
                m_clearedMissionIds.Add(missionInfo[i].missionId);
            }
        }

        save();
    }

    private void save()
    {
        // The key is the nickname plus a suffix, so each nickname keeps its own list.
        PlayerPrefs.SetString(string.Format("{0}_missionids", TMonoSingleton<UserManager>.Instance.Nickname), Utility.BytesToBase64String(BinaryUtil<List<uint>>.Serialize(m_clearedMissionIds)));
    }

    private void load()
    {
        m_clearedMissionIds = GetSavedClearMissionIds();
    }

    public static List<uint> GetSavedClearMissionIds()
    {
        if(PlayerPrefs.HasKey(string.Format("{0}_missionids", TMonoSingleton<UserManager>.Instance.Nickname)))
        {
            return BinaryUtil<List<uint>>.Deserialize(System.Convert.FromBase64String(PlayerPrefs.GetString(string.Format("{0}_missionids", TMonoSingleton<UserManager>.Instance.Nickname))));
        }

        // A missing key yields an empty list.
        return new List<uint>();
    }
}
