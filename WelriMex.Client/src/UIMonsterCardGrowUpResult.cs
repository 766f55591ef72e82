/*
 * Plays the result screen after a card gains experience. SetData draws the starting level,
 * experience bar and base stats, and Display(true) then runs two coroutines side by side. One
 * fills the bar by m_addLevel, measured in bar widths, and raises the shown level each time the
 * bar wraps. The other counts the stats up to the table values for the final level. SetData has to
 * come before Display(true), because both coroutines read the card, m_addLevel and
 * resultLevelStatusData.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using PelbeLor.Library;
using WelriMex.Logic;

public class UIMonsterCardGrowUpResult : MonoBehaviour
{
    ClientMonsterCard m_monsterCard;

    [SerializeField]
    UIMonsterCardSlot m_monsterCardslot;

    [SerializeField]
    Slider m_sliderExp;

    [SerializeField]
    Text m_textExp;
    [SerializeField]
    Text m_textExpShadow;

    [SerializeField]
    Text m_textName;
    [SerializeField]
    Text m_textNameShadow;

    [SerializeField]
    Text m_textAttack;
    [SerializeField]
    Text m_textAttackShadow;

    [SerializeField]
    Text m_textDefence;
    [SerializeField]
    Text m_textDefenceShadow;

    [SerializeField]
    Text m_textHealth;
    [SerializeField]
    Text m_textHealthShadow;

    [SerializeField]
    Animator m_portraitEffect;

    [SerializeField]
    Animator m_expEffect;

    /// <summary>
    /// Levels to add, whole and fractional; the fractional part is where the bar ends.
    /// </summary>
    float m_addLevel;

    /// <summary>
    /// The level shown in the title and slot, raised by the bar animation each time it wraps.
    /// </summary>
    int m_cardLevel;

    /// <summary>
    /// The status row for the final level; its value array is indexed by the grade's atk_table,
    /// def_table and life_table to get the target stats.
    /// </summary>
    MonsterCardStatusData resultLevelStatusData = new MonsterCardStatusData();

    /// <summary>
    /// The effects are hidden first so each Display(true) replays them from the start.
    /// </summary>
    public void Display(bool display)
    {
        gameObject.SetActive(display);

        if (display == true)
        {
            m_expEffect.gameObject.SetActive(false);
            m_portraitEffect.gameObject.SetActive(false);
            StartAnimation();
        }
    }

    public void SetData(ClientMonsterCard card, float addLevel)
    {
        m_monsterCard = card;

        m_cardLevel = m_monsterCard.Level;
        m_addLevel = addLevel;

        m_monsterCardslot.SetMonsterCard(m_monsterCard, false);
        m_monsterCardslot.SetSelectSlotEvent(0, null);

        // Only the whole part of addLevel is added, so level 5 with addLevel 2.6 gives 7. That
        // level must exist in the status dictionary or the lookup throws.
        int resultLevel = m_cardLevel + (int)addLevel;

        m_monsterCardslot.SetLevel(m_cardLevel);
        updateTitle(m_cardLevel);

        resultLevelStatusData = TMonoSingleton<LogicDataManager>.Instance.MonsterCardStatusDataStorage.MonsterCardStatusDataDict[resultLevel];

        // The bar starts at the current experience fraction, computed in float: 30 of 120 gives
        // 0.25, shown as 25%.
        setExp((float)m_monsterCard.Exp / (float)m_monsterCard.RequireExpForNextLevel);
        setAttackStat(m_monsterCard.OriAttack);
        setDefenceStat(m_monsterCard.OriDefence);
        setHealthStat(m_monsterCard.OriHealth);
    }

    void StartAnimation()
    {
        StartCoroutine(MonsterCardExpRoutine());
        StartCoroutine(StatUpdate());
    }

    void updateTitle(int level)
    {
        setNameText(string.Format(
            "<color=#FFC502FF>Lv.{0}</color> {1}",
            level,
            TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(m_monsterCard.Data.name)));
    }

    void setNameText(string name)
    {
        m_textName.text = name;
        m_textNameShadow.text = name;
    }

    void setExp(float per)
    {
        m_sliderExp.value = per;

        // The percentage is truncated, so 0.999 shows 99%.
        string value = string.Format("{0}%", (int)(per * 100));
        m_textExp.text = value;
        m_textExpShadow.text = value;
    }

    void setAttackStat(float stat)
    {
        // The n0 format rounds to a whole number with group separators, so animated fractional
        // values show as integers.
        m_textAttack.text = stat.ToString("n0");
        m_textAttackShadow.text = stat.ToString("n0");
    }

    void setDefenceStat(float stat)
    {
        m_textDefence.text = stat.ToString("n0");
        m_textDefenceShadow.text = stat.ToString("n0");
    }

    void setHealthStat(float stat)
    {
        m_textHealth.text = stat.ToString("n0");
        m_textHealthShadow.text = stat.ToString("n0");
    }


    /// <summary>
    /// Moves the bar one full width per second, over the distance m_addLevel minus the starting
    /// fill. With a fill of 0.25 and m_addLevel 2.6 it travels 2.35, wraps past 1.0 twice, shows
    /// two level-ups and stops near 0.6.
    /// </summary>
    IEnumerator MonsterCardExpRoutine()
    {
        m_expEffect.gameObject.SetActive(true);
        m_expEffect.Play("UI_ExpEffect", 0, 0);

        float t = Time.deltaTime;
        float addLevel = m_addLevel - m_sliderExp.value;
        while (addLevel > 0.0f)
        {
            addLevel -= t;
            float result = m_sliderExp.value + t;

            // Each wrap counts as a level-up. The loop breaks at a wrap when the card's stored
            // Level plus one equals its grade's max_level.
            if (result > 1.0f)
            {
                m_portraitEffect.gameObject.SetActive(true);
                m_portraitEffect.Play("UI_LevelEffect", 0, 0);

                updateTitle(++m_cardLevel);
                m_monsterCardslot.SetLevel(m_cardLevel);

                if (m_monsterCard.Level + 1 == m_monsterCard.GradeData.max_level)
                    break;
            }

            // Taking the remainder mod 1 wraps the bar, so 1.03 becomes 0.03.
            setExp(result % 1);
            yield return null;

            t = Time.deltaTime;
        }

        // The final state puts the title at the card's stored Level and the bar at the fractional
        // part of m_addLevel, so 2.6 gives 0.6.
        updateTitle(m_monsterCard.Level);
        setExp(m_addLevel % 1);
        yield return null;
    }

    /// <summary>
    /// Starts one second after the bar and adds 7 × deltaTime to the base stats each frame, about 7
    /// points per second. A stat stops updating once its next value would reach its target, the
    /// loop runs until all three have, and then all three are set exactly to their targets. A base
    /// attack of 100 with a target of 114 takes about 2 seconds.
    /// </summary>
    IEnumerator StatUpdate()
    {
        yield return new WaitForSeconds(1.0f);

        float t = Time.deltaTime * 7.0f;
        while (m_monsterCard.OriAttack + t < resultLevelStatusData.value[m_monsterCard.GradeData.atk_table] ||
               m_monsterCard.OriDefence + t < resultLevelStatusData.value[m_monsterCard.GradeData.def_table] ||
               m_monsterCard.OriHealth + t < resultLevelStatusData.value[m_monsterCard.GradeData.life_table])
        {
            if (m_monsterCard.OriAttack + t < resultLevelStatusData.value[m_monsterCard.GradeData.atk_table])
            {
                setAttackStat(m_monsterCard.OriAttack + t);
            }

            if (m_monsterCard.OriDefence + t < resultLevelStatusData.value[m_monsterCard.GradeData.def_table])
            {
                setDefenceStat(m_monsterCard.OriDefence + t);
            }

            if (m_monsterCard.OriHealth + t < resultLevelStatusData.value[m_monsterCard.GradeData.life_table])
            {
                setHealthStat(m_monsterCard.OriHealth + t);
            }

            t += Time.deltaTime * 7.0f;
            yield return null;
        }
        setAttackStat(resultLevelStatusData.value[m_monsterCard.GradeData.atk_table]);
        setDefenceStat(resultLevelStatusData.value[m_monsterCard.GradeData.def_table]);
        setHealthStat(resultLevelStatusData.value[m_monsterCard.GradeData.life_table]);
        yield return null;
    }
}
