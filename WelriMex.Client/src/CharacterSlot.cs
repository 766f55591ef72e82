/*
 * Player character slot that shows the nickname, level, portrait and HP text, and turns a click
 * into a one-time change of the current slot machine result. A click rewrites every slot symbol of
 * this character's type and then hands control to the renderer queue, which re-enables play when
 * it finishes. m_isReady allows one such change until Reset runs again.
 */
using System.Collections.Generic;
using WelriMex.Logic;
using PelbeLor.Library;
using UnityEngine;
using UnityEngine.UI;

public class CharacterSlot : CreatureSlot
{
    [SerializeField] private Text m_remainingHealth;
    [SerializeField] private Text m_remainingHealthShadow;
    [SerializeField] private Text m_nameText;
    [SerializeField] private Text m_nameTextShadow;
    [SerializeField] private Text m_levelText;
    [SerializeField] private Text m_levelTextShadow;

    [SerializeField] private List<Sprite> m_spriteListPortrait;

    private bool m_isReady;
    private int m_type;
    private int m_beforeSlotMachinePoint;

    public override void SetCharacter(Creature creature)
    {
        base.SetCharacter(creature);

        // Portraits are indexed from Id 1, so Id 1 uses the first sprite.
        setFaceImage(m_spriteListPortrait[creature.Id - 1]);

        m_type = creature.Type;
        // base.SetCharacter has already run Reset through setAttackType; this keeps the slot ready
        // either way.
        m_isReady = true;

        setName();
        setLevel(TMonoSingleton<UserManager>.Instance.Level);
    }

    protected override void setAttackType(int type)
    {
        // Every attack-type change also rearms the click.
        base.setAttackType(type);
        Reset();
    }

    public override void Reset()
    {
        m_beforeSlotMachinePoint = 0;
        m_isReady = true;
    }

    private void setName()
    {
       m_nameText.text = TMonoSingleton<UserManager>.Instance.Nickname;
       m_nameTextShadow.text = TMonoSingleton<UserManager>.Instance.Nickname;
    }

    private void setLevel(int level)
    {
        string levelStringValue = string.Format("Lv.{0}", level);
        m_levelText.text = levelStringValue;
		m_levelTextShadow.text = levelStringValue;
    }

    public int GetBeforeSlotMachinePoint() { return m_beforeSlotMachinePoint; }

    public void UpdateReviveBar(int current)
    {
        // The revive value is a percentage out of 100. It goes to the base bar directly, so the
        // override's "current/max" text is not written.
        base.UpdateHealthBar(current, 100.0f);

        m_remainingHealth.text = string.Format("{0}%", current);

        float percent = current / 100.0f;

        // Below half, the text shades from red toward yellow: 25 gives (1, 0.25, 0). From 50 up it
        // is white.
        if (percent < 0.5f)
            m_remainingHealth.color = new Color(1, percent, 0);
        else
            m_remainingHealth.color = Color.white;
    }

    public void OnClick()
    {
		SlotMachinePlayer player = (SlotMachinePlayer)TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetUser();

        // Clicks are ignored after the first one until Reset, and whenever the player is not in
        // the enabled play state.
        if (m_isReady && player.GetState() == PlayerState.kEnablePlay)
        {
            m_isReady = false;

            int type = player.GetCreatureGroup().GetCreatures()[0].Type;
            var changeType = SlotType.kWild;

            // If this slot's type matches the player's first creature, matching symbols turn wild;
            // otherwise they turn into that creature's type.
            if (m_type != type)
                changeType = (SlotType)type;

            reSpin((SlotType)m_type, changeType);
        }
    }

    private void reSpin(SlotType targetType, SlotType changeType)
    {
        SlotMachinePlayer player = (SlotMachinePlayer)TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetUser();
        SlotMachineSpinResult result = player.SlotMachine.GetResult();
		player.ResetCreturesAttackFactor(TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetDungeonType() == DungeonType.kPvP);
        Dictionary<int, WheelSpinResult> wheels = result.wheels;

        // The result is changed in place, then handed back to the slot machine before duplicate
        // pay lines are removed.
        foreach (var wheel in wheels)
            for (int i = 0; i < wheel.Value.slots.Count; i++)
                if (wheel.Value.slots[i] == targetType)
                    wheel.Value.slots[i] = changeType;

        player.SlotMachine.ChangeResult(result);
        player.SlotMachine.RemoveDuplicatePayLine();
        UIInGame inGame = TMonoSingleton<UIManager>.Instance.GetUI(UIType.kInGame) as UIInGame;

        TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().EnableAttack(false);
        // Play stays disabled until the queued renderer finishes, and its completion callback
        // re-enables it.
        player.ChangeState(PlayerState.kDisablePlay, false);
        inGame.ResetTotalText();
        FuncInfo info = new FuncInfo(RendererType.Func, 0, () => { return; }, 0.0f, 0.0f, () => { player.ChangeState(PlayerState.kEnablePlay, false); });
        TMonoSingleton<RendererManager>.Instance.AddRenderer(info);
        TMonoSingleton<RendererManager>.Instance.Play(true);
    }

    public override void UpdateHealthBar(float current, float max)
    {
        // Negative health shows as zero. The text truncates to whole numbers, so 87.6 of 120 reads
        // "87/120".
        if (current <= 0)
            current = 0;

        base.UpdateHealthBar(current, max);
        string hp = string.Format("{0}/{1}", (int)current, (int)max);
        m_remainingHealth.text = hp;
        m_remainingHealthShadow.text = hp;
    }


}
