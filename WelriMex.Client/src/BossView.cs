/*
 * Drives the boss health panel: the name, a mirrored portrait, an attack-turn counter that follows
 * the boss model, and two health sliders. The red slider previews pending damage through
 * m_applyCurrentDamageHealth, while the yellow slider shows committed health in
 * m_currentRemainingHealth. MoveRedSlider animates the preview and MoveYellowSlider commits it.
 * SetBoss must run first, since every slider target divides by m_maxHealth. Slider animations are
 * started by name so allStopCoroutine can cancel them, and each update path ends by showing or
 * hiding the predicted-death icon.
 */
using System.Collections;
using System.Collections.Generic;
using WelriMex.Logic;
using UnityEngine;
using UnityEngine.UI;
using PelbeLor.Library;

public class BossView : MonoBehaviour
{
    [SerializeField] private Text m_nameText;
    [SerializeField] private Image m_faceImage;
    [SerializeField] private RectTransform m_rectParent;

    [SerializeField] private Image m_currentPointImage;
    [SerializeField] private Slider m_yellowSlider;
    [SerializeField] private Slider m_redSlider;

    [SerializeField] private Text m_remainAttackTurnText;
    [SerializeField] private Text m_remainAttackTurnTextShadow;
    [SerializeField] private Image m_disableSlotImage;
    [SerializeField] private UIFollowObject m_followObject;
    [SerializeField] private Image m_imageFollowBackground;
    [SerializeField] private Sprite m_spriteBlackBackground;
    [SerializeField] private Sprite m_spriteRedBackground;

    protected Creature m_creature;

    /// <summary>
    /// Health after committed damage; the yellow slider tracks it as a fraction of m_maxHealth.
    /// </summary>
    private float m_currentRemainingHealth;
    /// <summary>
    /// Health after pending damage, which the red slider tracks; MoveRedSlider and
    /// SetImmediateSlider clamp it at zero.
    /// </summary>
    private float m_applyCurrentDamageHealth;
    private float m_maxHealth;

    [SerializeField] private Text m_textRemainingHealth;

    public void Display(bool enable)
    {
        gameObject.SetActive(enable);
    }

    public void SetBoss()
    {
        // The first creature of the current dungeon's enemy group is treated as the boss.
        List<Creature> creatureList = TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetEnemy().GetCreatureGroup().GetCreatures();
        m_creature = creatureList[0];

        setName(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(m_creature.GetName()));
        setBossRemainingTurnUIs(m_creature as Monster);

        MonsterData monsterData = TMonoSingleton<LogicDataManager>.Instance.MonsterDataStorage.MonsterDataDict[m_creature.GetInfo().id];

        setFaceImage(CommonDCUILogic.GetMonsterCardPortrait(monsterData.portrait, monsterData.portraitassetname));

        setBossHealthPoint(m_creature);

        ResetSliderUI();
    }

    public void setName(string name)
    {
        m_nameText.text = name;
    }

    private void setBossRemainingTurnUIs(Monster monster)
    {
        Vector3 position = new Vector3(0.0f, 2.2f, 0.0f);
        // The boss's turn callback is pointed at SetRemainAttackTurn, and the current value is
        // shown straight away.
        monster.RemainAttackTurnAction = SetRemainAttackTurn;
        SetRemainAttackTurn(monster.RemainAttackTurn);
        m_followObject.gameObject.SetActive(true);

        // A monster whose appear_effect is 2 gets its counter at an offset of (1.5, 0.2, 0) from
        // its renderer object instead of 2.2 above it.
        if (monster.GetMonsterData().appear_effect == 2)
            position = new Vector3(1.5f, 0.2f, 0.0f);

        m_followObject.SetTarget(monster.GetRenderer().GetObject(), position, true);
        m_followObject.Follow();
    }

    private void setFaceImage(Sprite sprite)
    {
        m_faceImage.EnableSprite(sprite, false);
        // A negative x scale mirrors the portrait horizontally.
        m_faceImage.transform.LocalScaleSetX(-1.0f);
    }



    /// <summary>
    /// All three values start at full health, so both sliders stay full until damage arrives.
    /// </summary>
    private void setBossHealthPoint(Creature creature)
    {
        m_maxHealth = creature.MaxHp;
        m_currentRemainingHealth = creature.MaxHp;
        m_applyCurrentDamageHealth = creature.MaxHp;
    }

    public void ResetSliderUI()
    {
        m_yellowSlider.value = 1.0f;
        m_redSlider.value = 1.0f;
    }

    public void MoveRedSlider(float point)
    {
        // Pending health is taken from committed health, not from the previous preview, so
        // repeated calls replace the preview. With 1000 max and committed, a point of 300 gives
        // 700 and a red target of 0.7. A point larger than committed health clamps to 0.
        m_applyCurrentDamageHealth = Mathf.Clamp(m_currentRemainingHealth - point, 0.0f, float.MaxValue);
        allStopCoroutine();
        // A positive point drains the red bar; zero or negative points take the rising branch.
        StartCoroutine("StartMoveSlider", point > 0);
    }

    private void allStopCoroutine()
    {
        StopCoroutine("StartMoveSlider");
        StopCoroutine("StartCurrentSliderMove");
    }

    IEnumerator StartMoveSlider(bool attack)
    {
        float targetRedSliderPointValue = m_applyCurrentDamageHealth / m_maxHealth;
        float currentRedSliderPointValue = m_redSlider.value;

        // Speed equals the whole gap per second, so the bar takes about one second whatever the
        // distance: going from 1.0 to 0.7 moves 0.3 per second.
        float speed = Mathf.Abs(targetRedSliderPointValue - currentRedSliderPointValue);

        if (attack)
        {
            // The loop stops before a step would pass the target, and the assignment after the
            // loop then lands exactly on it.
            while(currentRedSliderPointValue - Time.deltaTime * speed > targetRedSliderPointValue)
            {
                currentRedSliderPointValue -= Time.deltaTime * speed;
                m_redSlider.value = currentRedSliderPointValue;
                yield return null;
            }
        }
        else
        {
            while(currentRedSliderPointValue + Time.deltaTime * speed < targetRedSliderPointValue)
            {
                currentRedSliderPointValue += Time.deltaTime * speed;
                m_redSlider.value = currentRedSliderPointValue;
                yield return null;
            }
        }

        m_redSlider.value = targetRedSliderPointValue;

        //die
        checkPredictDiedCreatures();
    }

    private void checkPredictDiedCreatures()
    {
        // Pending health at or below zero means the previewed hit would kill the boss.
        DisplayPredictDieCreatureIcon(m_applyCurrentDamageHealth <= 0.0f);
    }

    public void ResetRemainAttackTurn()
    {
        m_remainAttackTurnText.text = string.Empty;
        m_remainAttackTurnTextShadow.text = string.Empty;
        m_imageFollowBackground.DisableSprite();
    }

    public void EnableAttackTurn(bool enable)
    {
        if (m_creature != null)
            m_followObject.gameObject.SetActive((!m_creature.IsDie() && enable));
        else
            m_followObject.gameObject.SetActive(false);
    }

    public void SetRemainAttackTurn(int attackTurn)
    {
        m_remainAttackTurnText.text = attackTurn.ToString();
        m_remainAttackTurnTextShadow.text = attackTurn.ToString();

        // One or fewer turns left switches the counter to the red background.
        m_imageFollowBackground.EnableSprite(attackTurn <= 1 ? m_spriteRedBackground : m_spriteBlackBackground, false);
    }

    public void MoveYellowSlider()
    {
        // Commits the preview: committed health takes the pending value before the yellow bar
        // animates toward it.
        m_currentRemainingHealth = m_applyCurrentDamageHealth;
        allStopCoroutine();
        StartCoroutine("StartCurrentSliderMove");
    }

    IEnumerator StartCurrentSliderMove()
    {
        float targetRedSliderPointValue = m_currentRemainingHealth / m_maxHealth;
        // The start is the red slider's value, so the yellow bar first jumps to where the red bar
        // stands and then moves from there.
        float currentRedSliderPointValue = m_redSlider.value;

        float speed = Mathf.Abs(targetRedSliderPointValue - currentRedSliderPointValue);

        // The direction comes from comparing the two bars: red below yellow means health went
        // down.
        if (m_redSlider.value < m_yellowSlider.value)
        {
            while(currentRedSliderPointValue - Time.deltaTime * speed > targetRedSliderPointValue)
            {
                currentRedSliderPointValue -= Time.deltaTime * speed;
                m_yellowSlider.value = currentRedSliderPointValue;
                yield return null;
            }
        }
        else
        {
            while(currentRedSliderPointValue + Time.deltaTime * speed < targetRedSliderPointValue)
            {
                currentRedSliderPointValue += Time.deltaTime * speed;
                m_yellowSlider.value = currentRedSliderPointValue;
                yield return null;
            }
        }

        m_yellowSlider.value = targetRedSliderPointValue;

        //die
        checkPredictDiedCreatures();
    }

    public void SetSlider(float point)
    {
        // This subtraction is not clamped. It also drops any pending preview by copying committed
        // health into it.
        m_currentRemainingHealth -= point;
        m_applyCurrentDamageHealth = m_currentRemainingHealth;

        float targetPointValue = m_currentRemainingHealth / m_maxHealth;
        // Both bars snap to the new fraction with no animation.
        m_redSlider.value = targetPointValue;
        m_yellowSlider.value = targetPointValue;

        //die
        checkPredictDiedCreatures();
    }

    public void SetImmediateSlider(float point)
    {
        // The hit is applied to both committed and pending health, so an existing preview keeps
        // its offset.
        m_currentRemainingHealth = Mathf.Clamp(m_currentRemainingHealth - point, 0.0f, float.MaxValue);
        m_applyCurrentDamageHealth = Mathf.Clamp(m_applyCurrentDamageHealth - point, 0.0f, float.MaxValue);
        // Only the red animation is restarted; the yellow bar is set directly below.
        StopCoroutine("StartMoveSlider");
        StartCoroutine("StartMoveSlider", point > 0);
        m_yellowSlider.value = m_currentRemainingHealth / m_maxHealth;

        //die
        checkPredictDiedCreatures();
    }

    public void ResetCurrentDamage()
    {
        // A zero point keeps committed health and drops the preview, snapping both bars to
        // committed health.
        SetSlider(0);
    }

    public void DisplayPredictDieCreatureIcon(bool display)
    {
        m_disableSlotImage.enabled = display;
    }

    public void updateHealthBarEvent(float health)
    {
        if(null != m_textRemainingHealth)
        {
        }
    }
}
