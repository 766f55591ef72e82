/*
 * Shows a grade-up preview: the current card, a copy of it advanced by GradeUp as the result, a
 * chosen material card, and a purchase button priced from the target's grade data.
 * SetTargetMonsterCard has to run before SetMaterialMonsterCard, because the button price is read
 * from m_targetMonsterCard.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using WelriMex;
using WelriMex.Logic;

using PelbeLor.Library;

public class UIMonsterCardGradeupView : MonoBehaviour
{
    [SerializeField]
    UIMonsterCardSlot m_monsterCardSlot;

    [SerializeField]
    UIMonsterCardSlot m_resultMonsterCardSlot;
    ClientMonsterCard m_targetMonsterCard;

    [SerializeField]
    UIMonsterCardSlot m_materialMonsterCardSlot;
    ClientMonsterCard m_materialMonsterCard;

    [SerializeField]
    PurchaseButton m_gradeupButton;

    [SerializeField]
    Text m_textGradeupDescription;

    public void Display(bool display)
    {
        gameObject.SetActive(display);
    }

    public ClientMonsterCard GetTargetMonsterCard()
    {
        return m_targetMonsterCard;
    }

    /// <summary>
    /// The preview card is a CopyTo copy, so GradeUp changes only what is displayed and not the
    /// card passed in. The description receives the localized name and Grade + 1, so grade 2 shows
    /// 3.
    /// </summary>
    public void SetTargetMonsterCard(ClientMonsterCard monsterCard)
    {
        m_targetMonsterCard = monsterCard;
        ClientMonsterCard resultMonsterCard = monsterCard.CopyTo();
        resultMonsterCard.GradeUp();

        m_monsterCardSlot.SetMonsterCard(monsterCard, false);
        m_monsterCardSlot.SetSelectSlotEvent(0, null);

        m_resultMonsterCardSlot.SetMonsterCard(resultMonsterCard, false);
        m_resultMonsterCardSlot.SetSelectSlotEvent(0, null);

        m_textGradeupDescription.text = string.Format(
            TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_monstercardgradeupdescription"),
            TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(monsterCard.Data.name),
            monsterCard.Grade + 1);
    }

    public ClientMonsterCard GetMaterialMonsterCard()
    {
        return m_materialMonsterCard;
    }

    /// <summary>
    /// The material slot is activated only here, so it stays in its scene state until a material is
    /// chosen.
    /// </summary>
    public void SetMaterialMonsterCard(ClientMonsterCard materialMonsterCard)
    {
        m_materialMonsterCard = materialMonsterCard;

        m_materialMonsterCardSlot.gameObject.SetActive(true);
        m_materialMonsterCardSlot.SetMonsterCard(m_materialMonsterCard, false);
        m_materialMonsterCardSlot.SetSelectSlotEvent(0, null);
        updateGradeupButton();
    }

    /// <summary>
    /// The price is the grade_up_gold of the target card's current grade data, not the material's.
    /// </summary>
    void updateGradeupButton()
    {
        int commission = m_targetMonsterCard.GradeData.grade_up_gold;
        m_gradeupButton.SetPrice(commission);
        m_gradeupButton.SetDescription(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("button_gradeup"));
    }
}
