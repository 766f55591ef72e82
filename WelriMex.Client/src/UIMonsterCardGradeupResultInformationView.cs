/*
 * Fills a grade-up or synthesis result panel from a ClientMonsterCard, then plays a staged reveal
 * of what changed. SetInformationView makes a copy of the card one grade lower and shows that
 * copy's cost, skills and stats. StartEffectCouroutine then swaps in the new values one at a time,
 * switching on a highlight animator for each. SetInformationViewForSynthesis shows the card's
 * final values straight away. Both setup methods hide every animator and clear isStartEnd, and
 * only the coroutine's last step sets it true, so the flag tells whether the most recently started
 * effect has finished.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using WelriMex;
using WelriMex.Logic;
using PelbeLor.Library;

public class UIMonsterCardGradeupResultInformationView : MonoBehaviour
{
    /// <summary>
    /// There is one highlight animator for each value that can change. Each is switched on by
    /// activating its GameObject at the matching step of the effect, and all of them are switched
    /// off together at setup and at the end.
    /// </summary>
    [SerializeField]
    Animator m_costUpAnimator;
    [SerializeField]
    Animator m_leaderSkillAnimator;
    [SerializeField]
    Animator m_passiveSkillAnimator;
    [SerializeField]
    Animator m_activeSkillAnimator;
    [SerializeField]
    Animator m_attackAnimator;
    [SerializeField]
    Animator m_defenceAnimator;
    [SerializeField]
    Animator m_healthAnimator;


    [SerializeField]
    Text m_textMonsterName;

    [SerializeField]
    Image m_imageSymbol;

    /// <summary>
    /// Indexed by Data.symbol - 1, so symbol values are treated as 1-based: symbol 1 uses element
    /// 0, and a value outside 1..Count throws.
    /// </summary>
    [SerializeField]
    List<Sprite> m_spriteListSymbol;

    [SerializeField]
    Text m_textCost;

    [SerializeField]
    Image m_imageEquipment;

    [SerializeField]
    Image m_imageEquipmentGrade;

    /// <summary>
    /// Indexed by the equipment's grade - 1, so grade 1 uses element 0; a grade above Count or
    /// below 1 throws.
    /// </summary>
    [SerializeField]
    List<Sprite> m_spriteListEquipmentGrade;

    [SerializeField]
    Image m_imageLeaderSkill;

    [SerializeField]
    Image m_imagePassiveSkill;

    [SerializeField]
    Image m_imageActiveSkill;

    [SerializeField]
    Text m_textStatusAttack;

    [SerializeField]
    Text m_textStatusDefence;

    [SerializeField]
    Text m_textStatusHealth;

    GameObject m_objectMonster;

    /// <summary>
    /// Only SetInformationView builds this lower-grade copy. StartEffectCouroutine compares its
    /// skills against m_resultMonsterCard to decide which skill icons to reveal.
    /// </summary>
    ClientMonsterCard m_resultBeforeMonsterCard;
    ClientMonsterCard m_resultMonsterCard;

    public bool isStartEnd;

    /// <summary>
    /// Shows the card's final values at once, with no before and after split. Cost, skills and
    /// stats all come from monsterCard, and m_resultBeforeMonsterCard is not touched.
    /// </summary>
    public void SetInformationViewForSynthesis(ClientMonsterCard monsterCard)
    {
        m_resultMonsterCard = monsterCard;

        m_textMonsterName.text = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(monsterCard.Data.name);
        PelbeLor.Library.ExtensionMethods.EnableSprite(
            m_imageSymbol,
            m_spriteListSymbol[m_resultMonsterCard.Data.symbol - 1],
            true,
            0.7f,
            1.0f);

        m_textCost.text = m_resultMonsterCard.CardCost.ToString();

        // The equipment images are set only when the card has equipment; otherwise they keep
        // whatever a previous call set.
        if (m_resultMonsterCard.Equipment != null)
        {
            // The equipment id is cast to int to key the data dictionary, and an id that is not in
            // it throws KeyNotFoundException.
            EquipmentData equipmentData = TMonoSingleton<LogicDataManager>.Instance.EquipmentDataStorage.EquipmentDataDict[(int)m_resultMonsterCard.Equipment.DataId];

            PelbeLor.Library.ExtensionMethods.EnableSprite(
                m_imageEquipment,
                CommonDCUILogic.GetItemResourcePath(equipmentData.resource),
                true,
                0.5f,
                1.0f);

            PelbeLor.Library.ExtensionMethods.EnableSprite(
                m_imageEquipmentGrade,
                m_spriteListEquipmentGrade[m_resultMonsterCard.Equipment.EquipmentData.grade - 1],
                true,
                0.7f,
                1.0f);
        }

        // Each skill slot takes its icon name from the matching data table and its sprite from the
        // "skillicon" asset bundle. It gets null when the card lacks that skill.
        if (m_resultMonsterCard.skillLeader != null)
        {
            string icon = TMonoSingleton<LogicDataManager>.Instance.SkillLeaderDataStorage.SkillLeaderDataDict[m_resultMonsterCard.skillLeader.GetSkillId()].icon;
            setLeaderSkill(TMonoSingleton<AssetBundleDownLoader>.Instance.GetAsset<Sprite>("skillicon", icon));
        }
        else
        {
            setLeaderSkill(null);
        }

        if (m_resultMonsterCard.skillPassive != null)
        {
            string icon = TMonoSingleton<LogicDataManager>.Instance.SkillPassiveDataStorage.SkillPassiveDataDict[m_resultMonsterCard.skillPassive.GetSkillId()].icon;
            setPassiveSkill(TMonoSingleton<AssetBundleDownLoader>.Instance.GetAsset<Sprite>("skillicon", icon));
        }
        else
        {
            setPassiveSkill(null);
        }

        if (m_resultMonsterCard.skillActive != null)
        {
            string icon = TMonoSingleton<LogicDataManager>.Instance.SkillActiveDataStorage.SkillActiveDataDict[m_resultMonsterCard.skillActive.GetSkillId()].icon;
            setActiveSkill(TMonoSingleton<AssetBundleDownLoader>.Instance.GetAsset<Sprite>("skillicon", icon));
        }
        else
        {
            setActiveSkill(null);
        }

        setStatus(m_textStatusAttack, (int)m_resultMonsterCard.Attack);
        setStatus(m_textStatusDefence, (int)m_resultMonsterCard.Defence);
        setStatus(m_textStatusHealth, (int)m_resultMonsterCard.Health);

        // The animators start hidden so StartEffect can switch them on one at a time.
        m_costUpAnimator.gameObject.SetActive(false);
        m_leaderSkillAnimator.gameObject.SetActive(false);
        m_passiveSkillAnimator.gameObject.SetActive(false);
        m_activeSkillAnimator.gameObject.SetActive(false);
        m_attackAnimator.gameObject.SetActive(false);
        m_defenceAnimator.gameObject.SetActive(false);
        m_healthAnimator.gameObject.SetActive(false);

        isStartEnd = false;
    }

    /// <summary>
    /// Prepares the before state for StartEffect: the CopyTo copy is moved down one grade with
    /// ChangeGrade, so a grade 3 card gives a grade 2 copy. That copy supplies the cost, skill
    /// presence and stats shown here, while name, symbol and equipment come from the upgraded card.
    /// </summary>
    public void SetInformationView(ClientMonsterCard monsterCard)
    {
        m_resultMonsterCard = monsterCard;
        m_resultBeforeMonsterCard = m_resultMonsterCard.CopyTo();
        m_resultBeforeMonsterCard.ChangeGrade(m_resultMonsterCard.Grade - 1);

        m_textMonsterName.text = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(monsterCard.Data.name);
        PelbeLor.Library.ExtensionMethods.EnableSprite(
            m_imageSymbol,
            m_spriteListSymbol[m_resultMonsterCard.Data.symbol - 1],
            true,
            0.7f,
            1.0f);

        // The cost starts at the lower-grade value, and StartEffectCouroutine replaces it with the
        // new cost.
        m_textCost.text = m_resultBeforeMonsterCard.CardCost.ToString();

        if (m_resultMonsterCard.Equipment != null)
        {
            EquipmentData equipmentData = TMonoSingleton<LogicDataManager>.Instance.EquipmentDataStorage.EquipmentDataDict[(int)m_resultMonsterCard.Equipment.DataId];

            PelbeLor.Library.ExtensionMethods.EnableSprite(
                m_imageEquipment,
                CommonDCUILogic.GetItemResourcePath(equipmentData.resource),
                true,
                0.5f,
                1.0f);

            PelbeLor.Library.ExtensionMethods.EnableSprite(
                m_imageEquipmentGrade,
                m_spriteListEquipmentGrade[m_resultMonsterCard.Equipment.EquipmentData.grade - 1],
                true,
                0.7f,
                1.0f);
        }

        // Whether a skill slot is filled follows the lower-grade copy, so a skill gained by the
        // grade-up stays empty until the effect reveals it. The icon itself is looked up with the
        // upgraded card's skill id.
        if (m_resultBeforeMonsterCard.skillLeader != null)
        {
            string icon = TMonoSingleton<LogicDataManager>.Instance.SkillLeaderDataStorage.SkillLeaderDataDict[m_resultMonsterCard.skillLeader.GetSkillId()].icon;
            setLeaderSkill(TMonoSingleton<AssetBundleDownLoader>.Instance.GetAsset<Sprite>("skillicon", icon));
        }
        else
        {
            setLeaderSkill(null);
        }

        if (m_resultBeforeMonsterCard.skillPassive != null)
        {
            string icon = TMonoSingleton<LogicDataManager>.Instance.SkillPassiveDataStorage.SkillPassiveDataDict[m_resultMonsterCard.skillPassive.GetSkillId()].icon;
            setPassiveSkill(TMonoSingleton<AssetBundleDownLoader>.Instance.GetAsset<Sprite>("skillicon", icon));
        }
        else
        {
            setPassiveSkill(null);
        }

        if (m_resultBeforeMonsterCard.skillActive != null)
        {
            string icon = TMonoSingleton<LogicDataManager>.Instance.SkillActiveDataStorage.SkillActiveDataDict[m_resultMonsterCard.skillActive.GetSkillId()].icon;
            setActiveSkill(TMonoSingleton<AssetBundleDownLoader>.Instance.GetAsset<Sprite>("skillicon", icon));
        }
        else
        {
            setActiveSkill(null);
        }

        // Stats are truncated to int for display; the effect later writes the higher values.
        setStatus(m_textStatusAttack, (int)m_resultBeforeMonsterCard.Attack);
        setStatus(m_textStatusDefence, (int)m_resultBeforeMonsterCard.Defence);
        setStatus(m_textStatusHealth, (int)m_resultBeforeMonsterCard.Health);

        m_costUpAnimator.gameObject.SetActive(false);
        m_leaderSkillAnimator.gameObject.SetActive(false);
        m_passiveSkillAnimator.gameObject.SetActive(false);
        m_activeSkillAnimator.gameObject.SetActive(false);
        m_attackAnimator.gameObject.SetActive(false);
        m_defenceAnimator.gameObject.SetActive(false);
        m_healthAnimator.gameObject.SetActive(false);

        isStartEnd = false;
    }

    /// <summary>
    /// Starts the coroutine by name, so the string must match the method name exactly. It expects
    /// SetInformationView to have run first so that the lower-grade copy exists.
    /// </summary>
    public void StartEffect()
    {
        StartCoroutine("StartEffectCouroutine");
    }

    /// <summary>
    /// Reveals in a fixed order: cost, then each newly gained skill, then attack, defence and
    /// health. With no new skills the waits total 0.02 + 0.15 + 3 × 0.32 = 1.13 seconds. Each
    /// gained skill adds 0.04 + 0.32 = 0.36 seconds, so gaining all three makes 2.21 seconds.
    /// </summary>
    IEnumerator StartEffectCouroutine()
    {
        m_costUpAnimator.gameObject.SetActive(true);
        // The short delay lets the cost animator start before the number changes.
        yield return new WaitForSeconds(0.02f);
        m_textCost.text = m_resultMonsterCard.CardCost.ToString();
        yield return new WaitForSeconds(0.15f);

        // A skill is animated only when the lower grade lacked it and the new grade has it. Skills
        // present at both grades were already drawn by SetInformationView.
        if(m_resultBeforeMonsterCard.skillLeader == null &&
            m_resultMonsterCard.skillLeader != null)
        {
            m_leaderSkillAnimator.gameObject.SetActive(true);
            yield return new WaitForSeconds(0.04f);

            string icon = TMonoSingleton<LogicDataManager>.Instance.SkillLeaderDataStorage.SkillLeaderDataDict[m_resultMonsterCard.skillLeader.GetSkillId()].icon;
            setLeaderSkill(TMonoSingleton<AssetBundleDownLoader>.Instance.GetAsset<Sprite>("skillicon", icon));

            yield return new WaitForSeconds(0.32f);
        }

        if (m_resultBeforeMonsterCard.skillPassive == null &&
            m_resultMonsterCard.skillPassive != null)
        {
            m_passiveSkillAnimator.gameObject.SetActive(true);
            yield return new WaitForSeconds(0.04f);

            string icon = TMonoSingleton<LogicDataManager>.Instance.SkillPassiveDataStorage.SkillPassiveDataDict[m_resultMonsterCard.skillPassive.GetSkillId()].icon;
            setPassiveSkill(TMonoSingleton<AssetBundleDownLoader>.Instance.GetAsset<Sprite>("skillicon", icon));

            yield return new WaitForSeconds(0.32f);
        }

        if (m_resultBeforeMonsterCard.skillActive == null &&
            m_resultMonsterCard.skillActive != null)
        {
            m_activeSkillAnimator.gameObject.SetActive(true);
            yield return new WaitForSeconds(0.04f);

            string icon = TMonoSingleton<LogicDataManager>.Instance.SkillActiveDataStorage.SkillActiveDataDict[m_resultMonsterCard.skillActive.GetSkillId()].icon;
            setActiveSkill(TMonoSingleton<AssetBundleDownLoader>.Instance.GetAsset<Sprite>("skillicon", icon));

            yield return new WaitForSeconds(0.32f);
        }

        // Each stat's text changes to the upgraded value as its animator turns on, with 0.32
        // seconds between stats.
        setStatus(m_textStatusAttack, (int)m_resultMonsterCard.Attack);
        m_attackAnimator.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.32f);

        setStatus(m_textStatusDefence, (int)m_resultMonsterCard.Defence);
        m_defenceAnimator.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.32f);

        setStatus(m_textStatusHealth, (int)m_resultMonsterCard.Health);
        m_healthAnimator.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.32f);

        // All animators are hidden again before the flag is raised, so the panel is still once
        // isStartEnd reads true.
        m_costUpAnimator.gameObject.SetActive(false);
        m_leaderSkillAnimator.gameObject.SetActive(false);
        m_passiveSkillAnimator.gameObject.SetActive(false);
        m_activeSkillAnimator.gameObject.SetActive(false);
        m_attackAnimator.gameObject.SetActive(false);
        m_defenceAnimator.gameObject.SetActive(false);
        m_healthAnimator.gameObject.SetActive(false);

        isStartEnd = true;
    }

    /// <summary>
    /// Receives null when the card lacks this skill, as the setup methods do in their else
    /// branches.
    /// </summary>
    void setLeaderSkill(Sprite sprite)
    {
        PelbeLor.Library.ExtensionMethods.EnableSprite(m_imageLeaderSkill, sprite, false, 1.0f, 1.0f);
    }

    void setPassiveSkill(Sprite sprite)
    {
        PelbeLor.Library.ExtensionMethods.EnableSprite(m_imagePassiveSkill, sprite, false, 1.0f, 1.0f);
    }

    void setActiveSkill(Sprite sprite)
    {
        PelbeLor.Library.ExtensionMethods.EnableSprite(m_imageActiveSkill, sprite, false, 1.0f, 1.0f);
    }

    /// <summary>
    /// The value arrives already truncated to int, so the text never shows a fraction.
    /// </summary>
    void setStatus(Text text, int pow)
    {
        text.text = pow.ToString();
    }
}
