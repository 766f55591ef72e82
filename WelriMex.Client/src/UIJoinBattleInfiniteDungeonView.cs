/*
 * Join screen for the infinite dungeon. It keeps a BattleInfiniteData record and the next level
 * number. SetInfiniteBattleData fills the title, stage number, stamina cost, monster slots and
 * level through the base view's helpers, and Refresh also shows the infinite energy against
 * infinite_energy_max. Refresh does nothing until SetStageData or SetInfiniteBattleData has stored
 * data. ProcessJoinDungeon blocks entry when BattleInfiniteEnergy is below 1.
 */
using WelriMex.Logic;
using PelbeLor.Library;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 無限ダンジョン参加画面.
/// </summary>
public class UIJoinBattleInfiniteDungeonView : UIJoinDungeonView
{
    /// <summary>
    /// Kept for Refresh and for the pointer handlers, which read view_boss and view_monList from
    /// it.
    /// </summary>
    BattleInfiniteData m_currentBattleInfiniteData;

    [SerializeField]
    Text m_textEnergy;

    [SerializeField]
    Text m_textEnergyShadow;

    /// <summary>
    /// 次に進む予定のステージを表示.
    /// </summary>
    [SerializeField]
    Text m_textCurrentStage;

    [SerializeField]
    Text m_textCurrentStageShadow;

    /// <summary>
    /// Stage number shown by Refresh through SetInfiniteBattleData.
    /// </summary>
    int m_nextLevel;
    /// <summary>
    /// ステージ情報のセット.
    /// </summary>
    /// <param name="currentStageData"></param>
    public void SetStageData(BattleInfiniteData currentStageData, int nextLevel)
    {
        m_currentBattleInfiniteData = currentStageData;
        m_nextLevel = nextLevel;
        // Only stores the data and updates the user information. Title, monsters and energy appear
        // after Refresh.
        RefreshUserInformation();

    }

    public void Refresh()
    {
        if(m_currentBattleInfiniteData != null)
        {
            SetInfiniteBattleData(m_currentBattleInfiniteData, m_nextLevel);
            // The stamina value is cast to int for display.
            SetCurrentEnergy((int)TMonoSingleton<UserManager>.Instance.BattleInfiniteInfo.stamina, TMonoSingleton<LogicDataManager>.Instance.GlobalValueDataStorage.GlobalValueData.infinite_energy_max);
        }
    }

    public void SetCurrentEnergy(int current, int total)
    {
        // Only the main text gets color markup. The shadow text stays plain, so both read, for
        // example, "3/5".
        m_textEnergy.text = string.Format("<color=#08CCFF>{0}</color>/{1}", current, total);
        m_textEnergyShadow.text = string.Format("{0}/{1}", current, total);
    }

    /// <summary>
    /// ステージ情報のセット.
    /// </summary>
    /// <param name="data"></param>
    public void SetInfiniteBattleData(BattleInfiniteData data, int nextLevel)
    {
        m_currentBattleInfiniteData = data;

        // ステージ名のセット.
        setTitle(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(data.stage_name));

        setCurrentStageNumber(nextLevel);

        // 消費体力のセット.
        setRequireStamina(data.energy);

        // モンスターアイコン.
        setNormalMonsterSlots(data.view_monList);

        RefreshUserInformation();

		// レベル
		setDungeonLevel( data.enemy_atk );
    }

    /// <summary>
    /// モンスターに指をかざした時の処理.
    /// </summary>
    /// <param name="index"></param>
    public override void PointerDownMonster(int index)
    {
        // Index 0 means the boss, and index n means view_monList[n - 1]. With 3 monsters, indices
        // 0 to 3 use real ids, and a larger index sends id 0 to the description.
        if (index <= m_currentBattleInfiniteData.view_monList.Count)// 仮のサイズ.
        {
            int iden = (index == 0) ? m_currentBattleInfiniteData.view_boss : m_currentBattleInfiniteData.view_monList[index - 1];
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
    public override void PointerEnterMonster(int index)
    {
        // Hovering updates the description only while it is already shown, for example after
        // PointerDownMonster.
        if (m_monsterDescription.IsEnable)
        {
            if (index <= m_currentBattleInfiniteData.view_monList.Count)// 仮のサイズ.
            {
                int iden = (index == 0) ? m_currentBattleInfiniteData.view_boss : m_currentBattleInfiniteData.view_monList[index - 1];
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
        if(TMonoSingleton<UserManager>.Instance.BattleInfiniteEnergy < 1)
        {
            // Returns false after showing the alert, so the base join logic does not run.
            TMonoSingleton<UIManager>.Instance.PopupController.DisplayAlertPopup(
                TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_notenoughchallengecount"),
                false);

            return false;
        }
        return base.ProcessJoinDungeon();
    }

    /// <summary>
    /// 次に進む予定のステージをセットする.
    /// </summary>
    /// <param name="stage"></param>
    void  setCurrentStageNumber(int stage)
    {
        // The same text goes to the label and to its shadow.
        m_textCurrentStage.text = stage.ToString();
        m_textCurrentStageShadow.text = stage.ToString();
    }
}
