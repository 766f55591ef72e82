/*
 * Shows the three cards chosen for a synthesis and its cost. SetMaterialMonsterCards stores the
 * list, fills the fixed slots, and uses the first card's grade to pick the description text, the
 * grade icon and the price. GetMaterialCards returns that same list to the caller that runs the
 * synthesis, so it is null until SetMaterialMonsterCards has been called.
 */
using PelbeLor.Library;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class UIMonsterCardSynthesisDetailView : MonoBehaviour
{
    [SerializeField]
    private List<UIMonsterCardSlot> m_monsterCardSlots;

    [SerializeField]
    private List<Sprite> m_spriteListGradeIcon;
    [SerializeField]
    private Image m_imageGradeIcon;

    private List<ClientMonsterCard> m_materialCards;

    [SerializeField]
    private PurchaseButton m_synthesisButton;

    [SerializeField]
    private Text m_textGradeupDescription;

    public void Display(bool display)
    {
        gameObject.SetActive(display);
    }

    public List<ClientMonsterCard> GetMaterialCards()
    {
        return m_materialCards;
    }

    public void SetMaterialMonsterCards(List<ClientMonsterCard> monsterCards)
    {
        m_materialCards = monsterCards;

        for (int i = 0; i < m_monsterCardSlots.Count; ++i)
        {
            // Slots past the end of the list are cleared with null, so a shorter list never leaves
            // stale cards from an earlier call.
            m_monsterCardSlots[i].SetMonsterCard((i < monsterCards.Count) ? monsterCards[i] : null, false);
            m_monsterCardSlots[i].SetSelectSlotEvent(0, null);
        }
        
        if (monsterCards.Count>0)
        {
            int grade = monsterCards[0].Grade;
            // The grade is put into the format string three times as offsets. For grade 2 the
            // arguments are 3, 1 and 3.
            m_textGradeupDescription.text = string.Format(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_monstercardsynthesisdescription"),
                (grade + 1), (grade - 1), (grade + 1));

            updateSynthesisButton(grade);
            
            // The grade is used directly as an index, so the sprite list needs an entry for every
            // grade that can reach this view.
            m_imageGradeIcon.EnableSprite(m_spriteListGradeIcon[grade], true);
        }
    }

    private void updateSynthesisButton(int materialCardGrade)
    {
        // The cost table is indexed by the material grade, and the long price is narrowed to int
        // for the button.
        long price = TMonoSingleton<LogicDataManager>.Instance.GlobalValueDataStorage.GlobalValueData.synthesisCost[materialCardGrade];
        m_synthesisButton.SetPrice((int)price);
        m_synthesisButton.SetDescription(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("button_synthesis"));
    }
}
