/*
 * Join screen for the day-of-week dungeon. SetStage fills the title, stamina cost, boss, monster
 * slots, reward icons and level through the base view's helpers. Refresh also shows
 * dayOfWeekEnergy against dayofweek_energy_max, but only after SetStageData or SetStage has stored
 * stage data. ProcessJoinDungeon blocks entry when dayOfWeekEnergy is below 1.
 */
using WelriMex.Logic;
using PelbeLor.Library;
using UnityEngine;
using UnityEngine.UI;
using System;

/// <summary>
/// ST予備情報.
/// </summary>
public class UIJoinDayOfWeekDungeonView : UIJoinDungeonView
{
    /// <summary>
    /// Kept for Refresh and for the pointer handlers, which read view_boss and view_monList from
    /// it.
    /// </summary>
    DayOfWeekStageData m_currentStageData;

    [SerializeField]
    Text m_textEnergy;
    [SerializeField]
    Text m_textEnergyShadow;

    /// <summary>
    /// ステージ情報のセット.
    /// </summary>
    /// <param name="currentStageData"></param>
    public void SetStageData(DayOfWeekStageData currentStageData)
    {
        // Only stores the data. Nothing is drawn until Refresh or SetStage runs.
        m_currentStageData = currentStageData;
    }

    public void Refresh()
    {
        if(m_currentStageData != null)
        {
            SetStage(m_currentStageData);
            // Energy comes from UserProperty.dayOfWeekEnergy, not from the infinite-dungeon
            // stamina.
            setCurrentEnergy(TMonoSingleton<UserManager>.Instance.UserProperty.dayOfWeekEnergy, TMonoSingleton<LogicDataManager>.Instance.GlobalValueDataStorage.GlobalValueData.dayofweek_energy_max);
        }
    }

    void setCurrentEnergy(int current , int total)
    {
        // Only the main text gets color markup. The shadow text shows plain "current/total".
        m_textEnergy.text = string.Format("<color=#08CCFF>{0}</color>/{1}", current, total);
        m_textEnergyShadow.text = string.Format("{0}/{1}", current, total);
    }

    /// <summary>
    /// ステージ情報のセット.
    /// </summary>
    /// <param name="stageData"></param>
    public void SetStage(DayOfWeekStageData stageData)
    {
        m_currentStageData = stageData;

        // ステージ名のセット.
        setTitle(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(stageData.stage_name));

        // 消費体力のセット.
        setRequireStamina(stageData.energy);

        // モンスターアイコン.
        setBossMonster(stageData.view_boss);
        // The boss is set in its own slot before the normal monster slots.
        setNormalMonsterSlots(stageData.view_monList);

        // ドロップアイテム.
        setItemIcons(stageData.view_rewardList);

        // Refreshes the user information after the stage fields have been filled.
        RefreshUserInformation();

		// レベル
		setDungeonLevel( stageData.enemy_atk );
    }

    /// <summary>
    /// モンスターに指をかざした時の処理.
    /// </summary>
    /// <param name="index"></param>
    public void PointerDownMonster(int index)
    {
        // Index 0 means the boss, and index n means view_monList[n - 1]. With 2 monsters, indices
        // 0 to 2 use real ids, and a larger index sends id 0.
        if (index <= m_currentStageData.view_monList.Count)// 仮のサイズ.
        {
            int iden = (index == 0) ? m_currentStageData.view_boss : m_currentStageData.view_monList[index - 1];
            m_monsterDescription.SetDescription(iden, m_imageListMonsterSlotRect[index]);
        }
        else
        {
            // 空データのため表示しない.
            m_monsterDescription.SetDescription(0, m_imageListMonsterSlotRect[index]);
        }
    }

    /// <summary>
    /// モンスターに指をかざした時の処理.
    /// </summary>
    public void PointerEnterMonster(int index)
    {
        // Hovering updates the description only while it is already shown.
        if (m_monsterDescription.IsEnable)
        {
            if (index <= m_currentStageData.view_monList.Count)// 仮のサイズ.
            {
                int iden = (index == 0) ? m_currentStageData.view_boss : m_currentStageData.view_monList[index - 1];
                m_monsterDescription.SetDescription(iden, m_imageListMonsterSlotRect[index]);
            }
            else
            {
                // 空データのため表示しない.
                m_monsterDescription.SetDescription(0, m_imageListMonsterSlotRect[index]);
            }
        }
    }

    public override bool ProcessJoinDungeon()
    {
        // スタミナの確認.
        if(TMonoSingleton<UserManager>.Instance.UserProperty.dayOfWeekEnergy < 1)
        {
            // Shows the alert and returns false, so the base join logic does not run.
            TMonoSingleton<UIManager>.Instance.PopupController.DisplayAlertPopup(
                TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_notenoughchallengecount"),
                false);

            return false;
        }
        // With at least 1 energy, the decision is left to the base view.
        return base.ProcessJoinDungeon();
    }
}
