/*
 * Battle HUD hub that routes setup and visibility calls to the character, monster, boss and two
 * PvP views, and formats the turn and wave counters from dungeon state. SetEnemy picks either the
 * boss view or the monster view and shows only that one. The wave label doubles as the scatter
 * bonus counter. It turns green while bonus turns remain and goes back to the white wave display
 * when they run out.
 */
using UnityEngine;
using UnityEngine.UI;
using WelriMex.Logic;
using PelbeLor.Library;

public class CreatureInfoView : MonoBehaviour
{
    [SerializeField] private CharacterView m_characterView;
    [SerializeField] private MonsterView m_monsterView;
    [SerializeField] private BossView m_bossView;

    [SerializeField] private MonsterView m_pvpUserMonsterView;
    [SerializeField] private MonsterView m_pvpEnemyMonsterView;

    [SerializeField] private Text m_remainingWaveText;
    [SerializeField] private Text m_remainingWaveTextShadow;

    [SerializeField] private GameObject m_infiniteTurnObject;
    [SerializeField] private Text m_remainingTurnText;
    [SerializeField] private Text m_remainingTurnTextBackGround;

    [SerializeField] private GameObject m_pvpTurnObject;
    [SerializeField] private Text m_remainingPvPTurnTextShadow;
    [SerializeField] private Text m_remainingPvPTurnText;


    /// <summary>
    /// Denominator of the scatter bonus label.
    /// </summary>
    public int ScatterMaxCount;

    public BossView GetBossView() { return m_bossView; }
    public MonsterView GetMonsterView() { return m_monsterView; }

    public MonsterView GetPvPView() { return m_pvpUserMonsterView; }
    public MonsterView GetPvPEnemyView() { return m_pvpEnemyMonsterView; }

    public void SettingTurn()
    {
        // In infinite battle the count is infinite_energy_turn minus CurrentSlotTurnIndex plus
        // one, so 20 turns at index 5 shows 16. Other play types always show 15.
        int turn = TMonoSingleton<DungeonManager>.Instance.playType == PlayType.kBattleInfinite ?
            TMonoSingleton<LogicDataManager>.Instance.GlobalValueDataStorage.GlobalValueData.infinite_energy_turn - TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().CurrentSlotTurnIndex + 1 : 15;
        m_remainingTurnText.text = string.Format("{0}", turn);
        m_remainingTurnTextBackGround.text = string.Format("{0}", turn);
    }

    public void SettingPvPTurn()
    {
        EnablePvPTurnView(true);

        // Same count as the infinite mode, but based on pvp_battle_turn; the PvP turn view is
        // turned on first.
        m_remainingPvPTurnText.text = string.Format("{0}", TMonoSingleton<LogicDataManager>.Instance.GlobalValueDataStorage.GlobalValueData.pvp_battle_turn -
            TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().CurrentSlotTurnIndex + 1);

        m_remainingPvPTurnTextShadow.text = string.Format("{0}", TMonoSingleton<LogicDataManager>.Instance.GlobalValueDataStorage.GlobalValueData.
            pvp_battle_turn - TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().CurrentSlotTurnIndex + 1);
    }

    public void ResetWave()
    {
        // Resets the label to the first wave, whatever the dungeon's current wave is.
        m_remainingWaveText.text = string.Format("{0}/{1}", 1, TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetTotalWaveCount());
        m_remainingWaveTextShadow.text = m_remainingWaveText.text;
        m_remainingWaveText.color = Color.white;
    }

    public void SettingWave()
    {
        // Wave is shown plus one, so a Wave of 0 reads "1/total".
        m_remainingWaveText.text = string.Format("{0}/{1}", TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().Wave + 1, TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetTotalWaveCount());
        m_remainingWaveTextShadow.text = m_remainingWaveText.text;
        m_remainingWaveText.color = Color.white;
    }

    public void SetScatterBonus(int scatterTurn)
    {
        // Zero or fewer bonus turns fall back to the wave display, which also restores the white
        // colour.
        if (scatterTurn <= 0)
        {
            SettingWave();
            return;
        }

        // For example, 2 bonus turns with a ScatterMaxCount of 5 reads "2/5".
        m_remainingWaveText.text = string.Format("{0}/{1}", scatterTurn, ScatterMaxCount);
        m_remainingWaveTextShadow.text = m_remainingWaveText.text;
        m_remainingWaveText.color = Color.green;
    }

    public CharacterSlot GetCharacterSlot()
    {
        return m_characterView.GetCharacterSlot();
    }


    public void SetCharacter(Creature character)
    {
        m_characterView.SetCharacter(character);
    }

    public void SetPvPUserMonster()
    {
        // The flag passed is false for the player's side and true for the enemy's.
        m_pvpUserMonsterView.SetPvPMonster(false);
    }

    public void SetPvPEnemyMonster()
    {
        m_pvpEnemyMonsterView.SetPvPMonster(true);
    }

    public void SetPvPHpChangedEvent(Creature creature)
    {
        m_pvpUserMonsterView.SetHpChangedEvent(creature);
    }

    public void DisplayCharacters()
    {
        m_characterView.Display(true);
    }

    public void DisplayPvPCharacters()
    {
        m_pvpUserMonsterView.DisplayPvP(true);
    }

    public void DisplayPvPEnemy()
    {
        m_pvpEnemyMonsterView.DisplayPvP(true);
    }

    public void SetEnemy()
    {
        bool isBoss = TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().IsBoss();

        // Only the chosen view is configured; the other keeps whatever it showed before and is
        // hidden below.
        if (isBoss)
            m_bossView.SetBoss();
        else
            m_monsterView.SetEnemy();

        EnableMonsterView(!isBoss);
        EnableBossView(isBoss);
    }

    public void EnableMonsterView(bool enable)
    {
        m_monsterView.Display(enable);
    }

    public void EnableBossView(bool enable)
    {
        m_bossView.Display(enable);
    }

    public void DisableCharacterView()
    {
        m_characterView.Display(false);
    }

    public void DisablePvPCharacterView()
    {
        m_pvpUserMonsterView.DisplayPvP(false);
    }

    public void EnableTurnView(bool enable)
    {
        m_infiniteTurnObject.SetActive(enable);

        // Showing the turn counter hides the character portrait; hiding the counter does not bring
        // the portrait back.
        if (enable)
            m_characterView.GetCharacterSlot().DisableFaceImage();
    }

    public void EnablePvPTurnView(bool enable)
    {
        m_pvpTurnObject.SetActive(enable);
    }
}
