/*
 * Holds the settings and run state for repeating a story dungeon: three stop conditions, a reward
 * list, a repeat counter and a playing flag. The constructor reads the saved conditions from
 * PlayerPrefs, sets the counter to zero and leaves the run stopped. Each condition setter writes
 * its value to PlayerPrefs as soon as it is assigned, so a choice survives a restart. Play and
 * Stop only flip the flag. Rewards pile up through AddRewardData, and the Rewards property hands
 * out that same list.
 */
using System.Collections.Generic;

using WelriMex.Logic;

public class RepeatStoryDungeonData
{
    private RepeatStoryDungeonCondition_Energy          m_energyCondition;
    private RepeatStoryDungeonCondition_MaxLevel        m_maxLevelCondition;
    private RepeatStoryDungeonCondition_Defeat          m_defeatCondition;

    /// <summary>
    /// Created once in loadDefaultSetting and never cleared by this class; Rewards returns this
    /// same instance, so callers see every later AddRewardData and can change the list themselves.
    /// </summary>
    private List<RewardResultInfo>                      m_rewards;

    /// <summary>
    /// Zeroed by the constructor; nothing in this class changes it after that.
    /// </summary>
    public int                                          RepeatCount;

    private bool                                        m_isPlaying;

    public RepeatStoryDungeonData()
    {
        loadDefaultSetting();

        RepeatCount = 0;
        Stop();
    }

    public RepeatStoryDungeonCondition_Energy EnergyCondition
    {
        get
        {
            return m_energyCondition;
        }
        set
        {
            m_energyCondition = value;
            // The key must match the one read in loadDefaultSetting. The enum is stored as its int
            // value, so renumbering the enum members would change what a saved setting means.
            UnityEngine.PlayerPrefs.SetInt("RepeatStoryDungeonCondition_Energy", (int)value);
        }
    }

    public RepeatStoryDungeonCondition_MaxLevel MaxLevelCondition
    {
        get
        {
            return m_maxLevelCondition;
        }
        set
        {
            m_maxLevelCondition = value;
            UnityEngine.PlayerPrefs.SetInt("RepeatStoryDungeonCondition_MaxLevel", (int)value);
        }
    }

    public RepeatStoryDungeonCondition_Defeat DefeatCondition
    {
        get
        {
            return m_defeatCondition;
        }
        set
        {
            m_defeatCondition = value;
            UnityEngine.PlayerPrefs.SetInt("RepeatStoryDungeonCondition_Defeat", (int)value);
        }
    }

    public List<RewardResultInfo> Rewards
    {
        get
        {
            return m_rewards;
        }
    }

    /// <summary>
    /// Only clears the flag; RepeatCount and the reward list keep their values.
    /// </summary>
    public void Stop()
    {
        m_isPlaying = false;
    }

    public void Play()
    {
        m_isPlaying = true;
    }

    public bool IsPlaying
    {
        get
        {
            return m_isPlaying;
        }
    }

    /// <summary>
    /// Also creates the reward list, so it must run before AddRewardData; the constructor calls it
    /// first for that reason.
    /// </summary>
    private void loadDefaultSetting()
    {
        m_rewards = new List<RewardResultInfo>();

        // A missing key falls back to the first option (0) of each condition.
        m_energyCondition = (RepeatStoryDungeonCondition_Energy)UnityEngine.PlayerPrefs.GetInt("RepeatStoryDungeonCondition_Energy", (int)RepeatStoryDungeonCondition_Energy.WaitUntilCharge);
        m_maxLevelCondition = (RepeatStoryDungeonCondition_MaxLevel)UnityEngine.PlayerPrefs.GetInt("RepeatStoryDungeonCondition_MaxLevel", (int)RepeatStoryDungeonCondition_MaxLevel.Ignore);
        m_defeatCondition = (RepeatStoryDungeonCondition_Defeat)UnityEngine.PlayerPrefs.GetInt("RepeatStoryDungeonCondition_Defeat", (int)RepeatStoryDungeonCondition_Defeat.Ignore);
    }

    public void AddRewardData( RewardResultInfo rewardResult )
    {
        m_rewards.Add(rewardResult);
    }
}
