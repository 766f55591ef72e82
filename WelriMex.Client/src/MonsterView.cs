/*
 * Shows one combined health bar for a group of creatures, with each portrait slot placed along it
 * at its cumulative MaxHp boundary. Two values drive the bar as fractions of total MaxHp:
 * confirmed remaining health, drawn by the yellow slider, and health after pending damage, drawn
 * by the red slider. SetEnemy or SetPvPMonster must run first to bind the slots and fill the
 * totals. The damage methods then move those values and animate the sliders with coroutines
 * started by name. Each update ends by re-checking which portraits fall inside the pending-damage
 * span, so they can show a predicted-death marker.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using WelriMex.Logic;
using PelbeLor.Library;

public class MonsterView : MonoBehaviour
{
    [SerializeField]
    private List<MonsterSlot> m_slots;

    [SerializeField]
    private RectTransform m_rectParent;

    [SerializeField]
    private Slider m_yellowSlider;

    [SerializeField]
    private Slider m_redSlider;

    private List<float> m_enemyHpList;

    /// <summary>
    /// Confirmed remaining health of the group, shown by the yellow slider as a fraction of
    /// m_maxHealth.
    /// </summary>
    private float m_currentRemainingHealth = 0.0f;
    /// <summary>
    /// Health after pending (previewed) damage, shown by the red slider as a fraction of
    /// m_maxHealth.
    /// </summary>
    private float m_applyCurrentDamageHealth = 0.0f;

    /// <summary>
    /// Sum of MaxHp over every creature in the group; this is the denominator of every slider
    /// fraction and bar position.
    /// </summary>
    private float m_maxHealth = 0.0f;

    private bool m_isEnemy = false;

    [SerializeField] 
    private Text m_textNickname;

    [SerializeField]
    private Text m_textNicknameShadow;

    /// <summary>
    /// When hiding, each slot's DieCreature(false) runs before the slot is hidden. When showing,
    /// every slot is simply shown.
    /// </summary>
    public void Display(bool display)
    {
        gameObject.SetActive(display);

        for (int i = 0; i < m_slots.Count; ++i)
        {
            if (display == true)
                m_slots[i].Display(display);
            else
            {
                m_slots[i].DieCreature(false);
                m_slots[i].Display(display);
            }
        }
    }

    /// <summary>
    /// Binds enemy creatures to slots in order and places each portrait at its running MaxHp total.
    /// For example, a bar width of 600 with MaxHp 100, 200 and 300 gives X positions 100, 300 and
    /// 600. Both health values start at the summed MaxHp, not at current Hp, and the sliders are
    /// reset to full.
    /// </summary>
    public void SetEnemy()
    {
        m_maxHealth = 0.0f;

        List<Creature> enemyCreatures = TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetEnemy().GetCreatureGroup().GetCreatures();

        for (int i = 0; i < enemyCreatures.Count; ++i)
        {
            m_maxHealth += enemyCreatures[i].MaxHp;
        }

        float healthPoint = 0.0f;
        for (int i = 0; i < m_slots.Count; ++i)
        {
            if (i < enemyCreatures.Count)
            {
                // After binding, the monster's RemainAttackTurnAction is pointed at this slot so
                // later countdown changes reach it, and the current count is shown once.
                m_slots[i].SetCharacter(enemyCreatures[i]);
                {
                    (enemyCreatures[i] as Monster).RemainAttackTurnAction = m_slots[i].SetRemainAttackTurn;
                    m_slots[i].SetRemainAttackTurn((enemyCreatures[i] as Monster).RemainAttackTurn);
                }
               
                healthPoint += enemyCreatures[i].MaxHp;
                setMonsterPortraitUI(i, healthPoint, m_maxHealth);
            }
            else
            {
                // Slots beyond the creature count are emptied, which hides their follower.
                m_slots[i].SetCharacter(null);
            }
        }
        // If there are more creatures than slots, healthPoint sums only the bound creatures, while
        // m_maxHealth covers all of them.
        m_currentRemainingHealth = healthPoint;
        m_applyCurrentDamageHealth = healthPoint;
        ResetSliderUI();
        checkPredictDiedCreatures();
    }

    /// <summary>
    /// Same as Display, but toggles only the bar's parent rect and leaves this object active.
    /// </summary>
    public void DisplayPvP(bool display)
    {
        m_rectParent.gameObject.SetActive(display);

        for (int i = 0; i < m_slots.Count; ++i)
        {
            if (display == true)
                m_slots[i].Display(display);
            else
            {
                m_slots[i].DieCreature(false);
                m_slots[i].Display(display);
            }
        }
    }

    /// <summary>
    /// Picks either the local user's group or the enemy's. The enemy side uses the same
    /// left-to-right layout as SetEnemy. The own side is mirrored from the right edge: width 600
    /// with MaxHp 100, 200 and 300 gives 500, 300 and 0. Attack-turn counters are cleared here
    /// rather than hooked.
    /// </summary>
    public void SetPvPMonster(bool isEnemy)
    {
        m_maxHealth = 0.0f;
        m_isEnemy = isEnemy;

        Player player = !m_isEnemy ?
            TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetUser() :
            TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetEnemy();

        List<Creature> creatures = player.GetCreatureGroup().GetCreatures();

        setNickName((int)player.GetPlayerInfo().level, player.GetPlayerInfo().name);

        for (int i = 0; i < creatures.Count; ++i)
        {
            m_maxHealth += creatures[i].MaxHp;
        }

        float healthPoint = 0.0f;
        for (int i = 0; i < m_slots.Count; ++i)
        {
            if (i < creatures.Count)
            {
                m_slots[i].SetCharacter(creatures[i]);
                healthPoint += creatures[i].MaxHp;

                if (isEnemy)
                    setMonsterPortraitUI(i, healthPoint, m_maxHealth);
                else
                    setPvPMonsterPortraitUI(i, healthPoint, m_maxHealth);
            }
            else
            {
                m_slots[i].SetCharacter(null);
            }
        }
        m_currentRemainingHealth = healthPoint;
        m_applyCurrentDamageHealth = healthPoint;

        ResetSliderUI();
        ResetRemainAttackTurn();
    }

    private void setNickName(int level, string name)
    {
        // The rich-text color tag tints only the "Lv.N" part, and the shadow gets the identical
        // string.
        m_textNickname.text = string.Format("<color=#F9B601FF>Lv.{0}</color> {1}", level, name);
        m_textNicknameShadow.text = string.Format("<color=#F9B601FF>Lv.{0}</color> {1}", level, name);
    }

    /// <summary>
    /// Each call adds another subscription. The HP value passed by the event is ignored, because
    /// SetHpSlider recomputes from all of the user's creatures.
    /// </summary>
    public void SetHpChangedEvent(Creature creature)
    {
        creature.HPChanged += SetHpSlider;
    }

    /// <summary>
    /// Sums the current Hp of the user's creatures for the slots, empties slots past the creature
    /// count, and applies the drop from confirmed health. For example, remaining 500 and summed Hp
    /// 420 call SetImmediateSlider(80).
    /// </summary>
    public void SetHpSlider(float point)
    {
        List<Creature> creatures = TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetUser().GetCreatureGroup().GetCreatures();

        UIInGame gameui = TMonoSingleton<UIManager>.Instance.GetUI(UIType.kInGame) as UIInGame;

        float healthPoint = 0.0f;
        for (int i = 0; i < m_slots.Count; ++i)
        {
            if (i < creatures.Count)
            {
                healthPoint += creatures[i].Hp;
            }
            else
            {
                m_slots[i].SetCharacter(null);
            }
        }
        SetImmediateSlider(m_currentRemainingHealth - healthPoint);
    }

    private void setMonsterPortraitUI(int index, float currentHealthPoint, float maxHealthPoint)
    {
        // X is the fraction of cumulative MaxHp times the bar width, so the last creature lands at
        // the full width.
        float xPos = m_rectParent.sizeDelta.x * (currentHealthPoint / maxHealthPoint);
        m_slots[index].SetAnchoredPositionX(xPos);
    }

    private void setPvPMonsterPortraitUI(int index, float currentHealthPoint, float maxHealthPoint)
    {
        // Mirrored so positions are measured from the right; the last creature lands at X 0.
        float xPos = m_rectParent.sizeDelta.x * (1 - (currentHealthPoint / maxHealthPoint));
        m_slots[index].SetAnchoredPositionX(xPos);
    }

    public void ResetSliderUI()
    {
        m_yellowSlider.value = 1.0f;
        m_redSlider.value = 1.0f;
    }

    /// <summary>
    /// Pending health is measured from confirmed health, not from the previous pending value, so
    /// repeated calls replace the preview rather than add to it. For example, remaining 300 and
    /// point 350 clamp to 0. A positive point animates the red slider down; otherwise it animates
    /// up.
    /// </summary>
    public void MoveRedSlider(float point)
    {
        m_applyCurrentDamageHealth = Mathf.Clamp(m_currentRemainingHealth - point, 0, float.MaxValue); 

        allStopCoroutine();
        StopCoroutine("StartMoveSlider");
        StartCoroutine("StartMoveSlider", point > 0);
    }

    public float GetApplyCurrentDamageHealth()
    {
        return m_applyCurrentDamageHealth;
    }

    public float GetCurrentRemainingHealth()
    {
        return m_currentRemainingHealth;
    }

    /// <summary>
    /// The coroutines are started by name, so stopping them by the same string is what cancels a
    /// running slider animation.
    /// </summary>
    private void allStopCoroutine()
    {
        StopCoroutine("StartMoveSlider");
        StopCoroutine("StartCurrentSliderMove");
    }

    /// <summary>
    /// speed equals the whole distance, so the red slider covers any gap in about one second;
    /// moving from 1.0 to 0.5, it travels 0.5 per second. It steps each frame until the next step
    /// would pass the target, then snaps to the target and re-checks predicted deaths.
    /// </summary>
    IEnumerator StartMoveSlider(bool attack)
    {
        float targetRedSliderPointValue = (m_applyCurrentDamageHealth /  m_maxHealth);
        float currentRedSliderPointValue = m_redSlider.value;

        float speed = Mathf.Abs(targetRedSliderPointValue - currentRedSliderPointValue);
         
        if (attack == true)
        {
            while (currentRedSliderPointValue - Time.deltaTime * speed > targetRedSliderPointValue)
            {
                currentRedSliderPointValue -= Time.deltaTime * speed;
                m_redSlider.value = currentRedSliderPointValue;
                yield return null;
            }
        }
        else{
            while (currentRedSliderPointValue + Time.deltaTime * speed < targetRedSliderPointValue)
            {
                currentRedSliderPointValue += Time.deltaTime * speed;
                m_redSlider.value = currentRedSliderPointValue;
                yield return null;
            }
        }
        
        m_redSlider.value = targetRedSliderPointValue;
        checkPredictDiedCreatures();
    }

    /// <summary>
    /// Converts lost confirmed health and lost pending health into bar X positions. Only slots
    /// beyond the confirmed-loss point are updated, and each is marked if the pending-loss point
    /// reaches it. For example, with width and max both 600, remaining 600 and pending 350, xPos is
    /// 0 and applyXPos is 250. A slot at 100 is then marked, and slots at 300 and 600 are not.
    /// </summary>
    private void checkPredictDiedCreatures()
    {
        float xPos = ((m_maxHealth - m_currentRemainingHealth) / m_maxHealth) * m_rectParent.sizeDelta.x;
        float applyXPos = ((m_maxHealth - m_applyCurrentDamageHealth) / m_maxHealth) * m_rectParent.sizeDelta.x;

        // In PvP the markers live on the card view's slots, matched by index to this view's slot
        // positions.
        if (TMonoSingleton<DungeonManager>.Instance.playType == PlayType.kPvP)
        {
            UIInGame gameui = TMonoSingleton<UIManager>.Instance.GetUI(UIType.kInGame) as UIInGame;

            List<MonsterCardSlot> slots = gameui.GetPvPMonsterCardView().GetSlots();

            for (int i = 0; i < slots.Count; ++i)
            {
                if (xPos < m_slots[i].GetAnchoredPositionX())
                {
                    slots[i].DisplayDieImage(applyXPos >= m_slots[i].GetAnchoredPositionX());
                }
            }
        }
        else
        {
            for (int i = 0; i < m_slots.Count; ++i)
            {
                if (xPos < m_slots[i].GetAnchoredPositionX())
                {
                    m_slots[i].DisplayPredictDieCreatureIcon(applyXPos >= m_slots[i].GetAnchoredPositionX());
                }
            }
        }

    }


    private void checkMonsterHp()
    {
        UIInGame gameui = TMonoSingleton<UIManager>.Instance.GetUI(UIType.kInGame) as UIInGame;

        float currentDamagePoint = m_currentRemainingHealth - m_applyCurrentDamageHealth;

        List<Creature> creatures = TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetEnemy().GetCreatureGroup().GetCreatures();
        List<MonsterCardSlot> slots = gameui.GetPvPMonsterCardView().GetSlots();

        for (int i = creatures.Count; i > 0; --i)
        {
            if (creatures[i - 1].IsDie() == true)
                slots[i - 1].SetMonsterDie();
            else
            {
                slots[i - 1].DisplayDieImage(false);
                if (currentDamagePoint > 0 && creatures[i - 1].Hp < currentDamagePoint)
                {
                    currentDamagePoint = currentDamagePoint - creatures[i - 1].Hp;
                    slots[i - 1].DisplayDieImage(true);
                }
            }
        }

    }

    public void ResetRemainAttackTurn()
    {
        foreach (MonsterSlot slot in m_slots)
        {
            slot.ResetRemainAttackTurn();
        }
    }

    /// <summary>
    /// Each slot still hides its follower if it is empty or its creature is dead.
    /// </summary>
    public void EnableAttackTurn(bool enable)
    {
        foreach (MonsterSlot slot in m_slots)
        {
            slot.EnableAttackTurn(enable);
        }
    }

    /// <summary>
    /// Commits the pending preview: confirmed health takes the red value, and the yellow slider
    /// follows.
    /// </summary>
    public void MoveYellowSlider()
    {
        m_currentRemainingHealth = m_applyCurrentDamageHealth;
        allStopCoroutine();
        StartCoroutine("StartCurrentSliderMove");
    }

    /// <summary>
    /// Subtracts damage from confirmed health directly, without clamping and without touching the
    /// pending value.
    /// </summary>
    public void MoveYellowSlider(float damage)
    {
        m_currentRemainingHealth = m_currentRemainingHealth - damage;
        allStopCoroutine();
        StartCoroutine("StartCurrentSliderMove");
    }

    /// <summary>
    /// The start value equals the target, so speed is zero and neither loop runs. The yellow slider
    /// is set straight to the target within the same call, and predicted deaths are re-checked.
    /// </summary>
    IEnumerator StartCurrentSliderMove()
    {
        float targetRedSliderPointValue = (m_currentRemainingHealth / m_maxHealth);
        float currentRedSliderPointValue = targetRedSliderPointValue;

        float speed = Mathf.Abs(targetRedSliderPointValue - currentRedSliderPointValue);

        if (currentRedSliderPointValue < m_yellowSlider.value)
        {
            while (currentRedSliderPointValue - Time.deltaTime * speed > targetRedSliderPointValue)
            {
                currentRedSliderPointValue -= Time.deltaTime * speed;
                m_yellowSlider.value = currentRedSliderPointValue;
                yield return null;
            }
        }
        else
        {
            while (currentRedSliderPointValue + Time.deltaTime * speed < targetRedSliderPointValue)
            {
                currentRedSliderPointValue += Time.deltaTime * speed;
                m_yellowSlider.value = currentRedSliderPointValue;
                yield return null;
            }
        }

        m_yellowSlider.value = targetRedSliderPointValue;
        checkPredictDiedCreatures();
    }


    /// <summary>
    /// Applies point to confirmed health and drops any pending preview, setting both sliders at
    /// once with no animation. ResetCurrentDamage passes 0 only to discard the preview.
    /// </summary>
    public void SetSlider(float point)
    {
        m_currentRemainingHealth -= point;
        m_applyCurrentDamageHealth = m_currentRemainingHealth;

        float pointValue = m_currentRemainingHealth / m_maxHealth;

        m_redSlider.value = pointValue;
        m_yellowSlider.value = pointValue;

        checkPredictDiedCreatures();
    }

    /// <summary>
    /// Deepens the pending preview immediately and without clamping; confirmed health and the
    /// yellow slider stay as they are.
    /// </summary>
    public void SetRedSlider(float point)
    {
        m_applyCurrentDamageHealth -= point;

        m_redSlider.value = (m_applyCurrentDamageHealth /m_maxHealth);

        checkPredictDiedCreatures();
    }

    /// <summary>
    /// Takes point off both values, clamped at 0, then animates the red slider toward the new
    /// pending value and sets the yellow slider immediately. Only the red animation is stopped
    /// before the new one starts.
    /// </summary>
    public void SetImmediateSlider(float point)
    {
        m_currentRemainingHealth = Mathf.Clamp(m_currentRemainingHealth - point, 0, float.MaxValue);
        m_applyCurrentDamageHealth = Mathf.Clamp(m_applyCurrentDamageHealth - point, 0, float.MaxValue);

        StopCoroutine("StartMoveSlider");
        StartCoroutine("StartMoveSlider", point > 0);

        m_yellowSlider.value = m_currentRemainingHealth / m_maxHealth;

        checkPredictDiedCreatures();
    }

    /// <summary>
    /// Like SetImmediateSlider, but the two bars animate in sequence: StartImmediateSlider moves
    /// the red slider, then MoveYellowSlider commits pending health to the yellow slider.
    /// </summary>
    public void SetPvPImmediateSlider(float point)
    {

        m_currentRemainingHealth = Mathf.Clamp(m_currentRemainingHealth - point, 0, float.MaxValue);
        m_applyCurrentDamageHealth = Mathf.Clamp(m_applyCurrentDamageHealth - point, 0, float.MaxValue);

        StopCoroutine("StartImmediateSlider");
        StartCoroutine("StartImmediateSlider", point > 0);
    }

    /// <summary>
    /// Uses the same one-second stepping as StartMoveSlider, but finishes by committing pending
    /// health through MoveYellowSlider rather than re-checking predicted deaths directly.
    /// </summary>
    IEnumerator StartImmediateSlider(bool attack)
    {
        float targetRedSliderPointValue = (m_applyCurrentDamageHealth / m_maxHealth);
        float currentRedSliderPointValue = m_redSlider.value;

        float speed = Mathf.Abs(targetRedSliderPointValue - currentRedSliderPointValue);

        if (attack == true)
        {
            while (currentRedSliderPointValue - Time.deltaTime * speed > targetRedSliderPointValue)
            {
                currentRedSliderPointValue -= Time.deltaTime * speed;
                m_redSlider.value = currentRedSliderPointValue;
                yield return null;
            }
        }
        else {
            while (currentRedSliderPointValue + Time.deltaTime * speed < targetRedSliderPointValue)
            {
                currentRedSliderPointValue += Time.deltaTime * speed;
                m_redSlider.value = currentRedSliderPointValue;
                yield return null;
            }
        }

        m_redSlider.value = targetRedSliderPointValue;
        MoveYellowSlider();
    }

    public void ResetCurrentDamage()
    {
        SetSlider(0);
    }
}
