/*
 * Shows the story missions of one chapter at a time, with the chapter's total reward below them.
 * The player's chapter is derived from the mission list: it is the chapter of the first uncleared
 * successor of a cleared mission. The chapter on screen starts there and moves with the arrow
 * buttons. Refresh recomputes the playing chapter, then rebuilds the cells, title and arrows for
 * the chapter on screen. The chapter reward can only be claimed while the playing mission is that
 * chapter's reward mission.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using WelriMex.Logic;
using PelbeLor.Library;

public class UIStoryMission : UIBase
{
    [SerializeField]
    private Text m_textTitle = null;
    [SerializeField]
    private Text m_textTitleShadow = null;

    [SerializeField]
    private GameObject m_objectLeftArrowButton = null;
    [SerializeField]
    private GameObject m_objectRightArrowButton = null;

    [SerializeField]
    private List<UIMissionCell> m_missionCells = new List<UIMissionCell>();

    [SerializeField]
    private List<UIExplorationReward> m_missionRewards = new List<UIExplorationReward>();

    // 전체보상.
    [SerializeField]
    private UIExplorationReward m_totalReward = null;
    [SerializeField]
    private Text m_textLastMissionName = null;
    [SerializeField]
    private Text m_textLastMissionRewardName = null;
    [SerializeField]
    private Button m_buttonGetTotalReward = null;

    [SerializeField]
    private Sprite m_spriteEnableGetTotalRewardButton = null;
    [SerializeField]
    private Sprite m_spriteDisableGetTotalRewardButton = null;

    /// <summary>
    /// Playing chapter and mission id come from findCurrentMissionChapter. The showing chapter is
    /// what the arrows move, and it matches the playing one only after a reset.
    /// </summary>
    private int m_currentPlayingChapter = 0;
    private int m_currentPlayingId = 0;
    private int m_currentShowingChapter = 0;

    /// <summary>
    /// Item1 is the shown chapter's reward mission id and Item2 its table entry. Set by
    /// setMissionCells and read by the reward button.
    /// </summary>
    private System.Tuple<int, MissionData> m_lastMission = null;
    /// <summary>
    /// Manager missions whose missionType is 3, fetched again on each Refresh.
    /// </summary>
    private List<MissionInfo> m_missions = null;

    public override void Initialize()
    {
        m_isInitialized = true;

        // The playing chapter must be computed before the reset copies it; otherwise the showing
        // chapter would stay 0.
        this.setCurrentPlayingChapter();
        this.ResetShowingChapter();
    }

    public void ResetShowingChapter()
    {
        m_currentShowingChapter = m_currentPlayingChapter;
    }

    public override void Dispose()
    {
    }

    public override void Open()
    {
        this.checkInitialize();
        this.gameObject.SetActive(true);
    }

    public override void Close()
    {
        this.gameObject.SetActive(false);
        SendClosedEvent();
    }

    public override bool OnBackPressed()
    {
        bool isBaseBackPressed = base.OnBackPressed();

        return isBaseBackPressed;
    }

    public override void Display(int type)
    {
        base.Display(type);

        this.Refresh();
    }

    public override UIType GetUIType()
    {
        return UIType.kStoryMission;
    }

    public void OnClickCloseButton()
    {
        TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
        this.Close();
    }

    public void Refresh()
    {
        // Recomputed each time, so a claim that finishes a chapter moves the playing chapter. The
        // showing chapter is not changed here.
        this.setCurrentPlayingChapter();
        this.setMissionCells();
        // Throws KeyNotFoundException if the showing chapter is not a key of the main table.
        this.setTitle(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(TMonoSingleton<LogicDataManager>.Instance.MissionMainDataStorage.MissionMainDataDict[m_currentShowingChapter].name));
        this.setArrowButtons();
    }

    private void setCurrentPlayingChapter()
    {
        int mainQuestIndex = 3;
        // getCurrentShowingChapterMissionDataDict uses the same value 3 for the table type.
        m_missions = TMonoSingleton<MissionManager>.Instance.MissionList.FindAll((MissionInfo mission) =>
        {
            return (int)mission.missionType == mainQuestIndex;
        });

        this.findCurrentMissionChapter(m_missions, out m_currentPlayingChapter, out m_currentPlayingId);
    }

    private void setMissionCells()
    {
        // Each mission's chapter is found by searching every chapter's list, so the cost grows
        // with missions times chapters.
        List<MissionInfo> missions = m_missions.FindAll((MissionInfo mission) =>
        {
            return this.getStoryMisstionChapter((int)mission.missionId) == m_currentShowingChapter;
        });
        Dictionary<int, MissionData> currentShowingChapterMissinoDataDict = this.getCurrentShowingChapterMissionDataDict();
        MissionMainData storyMissionData = TMonoSingleton<LogicDataManager>.Instance.MissionMainDataStorage.MissionMainDataDict[m_currentShowingChapter];
        // The chapter's mission_reward id names the mission whose reward is the chapter total.
        m_lastMission = new System.Tuple<int, MissionData>(storyMissionData.mission_reward, TMonoSingleton<LogicDataManager>.Instance.MissionDataStorage.MissionDataDict[storyMissionData.mission_reward]);
        int dataIndex = 0;

        // Sorted by id so that the i-th cell lines up with the i-th entry of the chapter's
        // missions list, which supplies the reward shown beside it.
        missions.Sort((MissionInfo mission1, MissionInfo mission2) =>
        {
            return mission1.missionId.CompareTo(mission2.missionId);
        });

        // dataIndex is raised in both branches, so it always equals i, and the chapter's missions
        // list must be at least as long as the cell list. Cells past the live missions show table
        // data in a disabled state, or are hidden when the id is not a type-3 mission of this
        // chapter.
        for (int i = 0; i < m_missionCells.Count; i++)
        {
            if (i < missions.Count)
            {
                m_missionCells[i].SetMissionList(missions[i], onSelectMissionCell);
                // Only the first target of each mission's reward package is shown.
                PackageTableTargetData rewardData = TMonoSingleton<LogicDataManager>.Instance.PackageTableDataStorage.PackageTableDataDict[currentShowingChapterMissinoDataDict[storyMissionData.missions[dataIndex]].reward_ID].packageTableTargetList[0];
                RewardInfo rewardInfo = new RewardInfo();
                rewardInfo.rewardType = rewardData.target;
                rewardInfo.amount = rewardData.count;
                ulong.TryParse(rewardData.option, out rewardInfo.typeId); // RewardType.kItem이 아닌 경우 option이 string.Empty일 수 있으므로 tryparse로 체크한다.
                m_missionRewards[i].SetRewardInfo(rewardInfo);
                m_missionCells[i].gameObject.SetActive(true);
                dataIndex++;
            }
            else
            {
                MissionData missionData;
                if (currentShowingChapterMissinoDataDict.TryGetValue(storyMissionData.missions[dataIndex], out missionData) == true)
                {
                    m_missionCells[i].SetMissionList(storyMissionData.missions[dataIndex], missionData, false, onSelectMissionCell);
                    m_missionCells[i].DisableCell();
                    PackageTableTargetData rewardData = TMonoSingleton<LogicDataManager>.Instance.PackageTableDataStorage.PackageTableDataDict[currentShowingChapterMissinoDataDict[storyMissionData.missions[dataIndex]].reward_ID].packageTableTargetList[0];
                    RewardInfo rewardInfo = new RewardInfo();
                    rewardInfo.rewardType = rewardData.target;
                    rewardInfo.amount = rewardData.count;
                    // A failed parse leaves typeId at 0.
                    ulong.TryParse(rewardData.option, out rewardInfo.typeId);
                    m_missionRewards[i].SetRewardInfo(rewardInfo);
                    m_missionCells[i].gameObject.SetActive(true);
                }
                else
                {
                    m_missionCells[i].gameObject.SetActive(false);
                }
                dataIndex++;
            }
        }

        m_textLastMissionName.text = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(m_lastMission.Item2.name);
        setLastMissionRewards(TMonoSingleton<LogicDataManager>.Instance.PackageTableDataStorage.PackageTableDataDict[m_lastMission.Item2.reward_ID].packageTableTargetList);
        // The button appears only on the playing chapter. It uses the enabled sprite only when the
        // playing mission is the chapter's reward mission.
        setLastMissionRewardGetButton(m_currentPlayingChapter == m_currentShowingChapter, m_lastMission.Item1 == m_currentPlayingId);
    }

    private void setLastMissionRewards(List<PackageTableTargetData> packageTableTargetList)
    {
        RewardInfo rewardInfo = new RewardInfo();
        rewardInfo.rewardType = packageTableTargetList[0].target;
        rewardInfo.amount = packageTableTargetList[0].count;
        ulong.TryParse(packageTableTargetList[0].option, out rewardInfo.typeId);
        m_totalReward.SetRewardInfo(rewardInfo);

        // The parsed id is reused as a random-gift key. If it is not one, the name text keeps
        // whatever it showed before.
        int itemKey = (int)rewardInfo.typeId;

        if (TMonoSingleton<LogicDataManager>.Instance.RandomGiftDataStorage.RandomGiftDataDict.ContainsKey(itemKey))
        {
            RandomGiftData messageData = TMonoSingleton<LogicDataManager>.Instance.RandomGiftDataStorage.RandomGiftDataDict[itemKey];
            m_textLastMissionRewardName.text = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(messageData.name);
        }

        m_totalReward.gameObject.SetActive(true);
    }

    private void setLastMissionRewardGetButton(bool enable, bool cleared)
    {
        m_buttonGetTotalReward.image.EnableSprite(cleared ? m_spriteEnableGetTotalRewardButton : m_spriteDisableGetTotalRewardButton, false);
        m_buttonGetTotalReward.gameObject.SetActive(enable);
    }

    private Dictionary<int, MissionData> getCurrentShowingChapterMissionDataDict()
    {
        Dictionary<int, MissionData> chapterMissionDataDict = new Dictionary<int, MissionData>();
        int type = 3;

        foreach (KeyValuePair<int, MissionData> pair in TMonoSingleton<LogicDataManager>.Instance.MissionDataStorage.MissionDataDict)
        {
            // Keyed by mission id, holding type-3 entries whose group equals the shown chapter.
            if (pair.Value.type == type && pair.Value.group == m_currentShowingChapter)
                chapterMissionDataDict.Add(pair.Key, pair.Value);
        }

        return chapterMissionDataDict;
    }

    private int getStoryMisstionChapter(int storyMissionId)
    {
        // Returns the first chapter, in dictionary order, whose list holds the id. Ids found in no
        // chapter fall back to chapter 1.
        foreach (KeyValuePair<int, MissionMainData> pair in TMonoSingleton<LogicDataManager>.Instance.MissionMainDataStorage.MissionMainDataDict)
        {
            if (pair.Value.missions.Contains(storyMissionId) == true)
                return pair.Key;
        }

        return 1;
    }

    private void onSelectMissionCell(int missionId)
    {
        TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
        MissionInfo missionInfo = TMonoSingleton<MissionManager>.Instance.GetMissionInfo(missionId);

        // A claim is sent only when the target is reached and the reward is not yet taken;
        // otherwise the click only plays the sound.
        if ((missionInfo != null) &&
            (missionInfo.isCleared == false) &&
            (missionInfo.currentValue >= missionInfo.clearValue))
        {
            TMonoSingleton<MissionManager>.Instance.MissionCleared((uint)missionId, (string error) =>
            {
                // Runs when the manager replies: adds the reward message and rebuilds the panel so
                // the cell shows its new state.
                TMonoSingleton<UIDescriptionText>.Instance.AddMessage(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_getrewardmission"));
                this.Refresh();
            });
        }
    }

    private void findCurrentMissionChapter(List<MissionInfo> missions, out int chapter, out int dataId)
    {
        chapter = 0;
        dataId = 0;

        // First pass: in list order, the first cleared mission whose successor is present and
        // uncleared marks the current one. With 301 cleared and its successor 302 uncleared,
        // chapter becomes 302's chapter and dataId becomes 302.
        for (int i = 0; i < missions.Count; i++)
        {
            if (missions[i].isCleared == true &&
                TMonoSingleton<LogicDataManager>.Instance.MissionDataStorage.NextMissionDict.ContainsKey((int)missions[i].missionId))
            {
                int nextMissionId = TMonoSingleton<LogicDataManager>.Instance.MissionDataStorage.NextMissionDict[(int)missions[i].missionId];
                MissionInfo nextMission = missions.Find((MissionInfo mission) =>
                {
                    return mission.missionId == nextMissionId;
                });

                if (nextMission != null && nextMission.isCleared == false)
                {
                    chapter = this.getStoryMisstionChapter((int)nextMission.missionId);
                    dataId = (int)nextMission.missionId;
                    break;
                }
            }
        }

        // Fallback when nothing matched, for example when no mission is cleared yet: chapter 1 and
        // its smallest mission id. If chapter 1 has no missions, UInt32.MaxValue cast to int
        // leaves dataId at -1.
        if (chapter == 0 && dataId == 0)
        {
            uint minStoryMissionId = System.UInt32.MaxValue;

            for (int i = 0; i < missions.Count; i++)
            {
                if (this.getStoryMisstionChapter((int)missions[i].missionId) == 1 &&
                    missions[i].missionId < minStoryMissionId)
                {
                    minStoryMissionId = missions[i].missionId;
                }
            }

            chapter = 1;
            dataId = (int)minStoryMissionId;
        }
    }

    private void setTitle(string title)
    {
        m_textTitle.text = title;
        m_textTitleShadow.text = title;
    }

    private void setArrowButtons()
    {
        // Chapters run from 1 to LastStoryMissionGroup, and each arrow is hidden at its end of
        // that range.
        m_objectLeftArrowButton.SetActive(m_currentShowingChapter > 1);
        m_objectRightArrowButton.SetActive(m_currentShowingChapter < TMonoSingleton<LogicDataManager>.Instance.MissionDataStorage.LastStoryMissionGroup);
    }

    public void OnClickLeftArrowButton()
    {
        // Repeats the bounds check, so a click on a stale arrow cannot leave the range.
        if (m_currentShowingChapter > 1)
        {
            m_currentShowingChapter--;
            this.Refresh();
        }
    }

    public void OnClickRightArrowButton()
    {
        if (m_currentShowingChapter < TMonoSingleton<LogicDataManager>.Instance.MissionDataStorage.LastStoryMissionGroup)
        {
            m_currentShowingChapter++;
            this.Refresh();
        }
    }

    public void OnClickLastMissionGetRewardButton()
    {
        TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

        // m_lastMission belongs to the shown chapter, so this matches only while the playing
        // mission is that chapter's reward mission.
        if (m_lastMission.Item1 == m_currentPlayingId)
        {
            TMonoSingleton<MissionManager>.Instance.MissionCleared((uint)m_lastMission.Item1, (string error) =>
            {
                // The first Refresh recomputes the playing chapter after the claim. The showing
                // chapter then jumps to it, and the second Refresh draws that chapter.
                this.Refresh();
                m_currentShowingChapter = m_currentPlayingChapter;
                this.Refresh();
            });
        }
        else
        {
            TMonoSingleton<UIDescriptionText>.Instance.AddMessage(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_mainquesttotalrewardbuttonfailed"));
        }
    }
}
