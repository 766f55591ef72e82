/*
 * Shows a compact summary of one monster card. The summary has a slot image, the card's name,
 * attack, defence and health texts (each written to a main and a shadow Text) and three skill
 * icons. SetMonsterCard fills everything from a ClientMonsterCard, or blanks it when the card is
 * null. ShowArrow compares two cards stat by stat and shows or hides one arrow per stat.
 * SetSkillDescriptionMonsterCard opens the shared skill tooltip next to the icon chosen by an
 * index. The embedded slot holds the displayed card, which GetCurrentMonsterCard hands back.
 */
using System.Collections.Generic;
using WelriMex.Logic;
using PelbeLor.Library;
using UnityEngine;
using UnityEngine.UI;

public class UIMonsterCardSimpleInformation : MonoBehaviour
{ 
    //Slot
    [SerializeField]
    private UIMonsterCardSlot m_slot;

    //Name
    [SerializeField]
    private Text m_textName;
    [SerializeField]
    private Text m_textNameShadow;

    //Attack Power
    [SerializeField]
    private Text m_textAttackPower;
    [SerializeField]
    private Text m_textAttackPowerShadow;

    //Defence Power
    [SerializeField]
    private Text m_textDefencePower;
    [SerializeField]
    private Text m_textDefencePowerShadow;

    //Health
    [SerializeField]
    private Text m_textHealth;
    [SerializeField]
    private Text m_textHealthShadow;

    /// <summary>
    /// Arrow sprites chosen by calStat. Element 1 is used when the compared card's stat is lower
    /// than the reference and element 0 when it is higher, so the list needs at least two entries.
    /// </summary>
    [SerializeField]
    private List<Sprite> m_imageArrowList = new List<Sprite>();

    [SerializeField]
    private Image m_imageAttackArrow;
    [SerializeField]
    private Image m_imageDefenseArrow;
    [SerializeField]
    private Image m_imageHealthArrow;

    //Skill
    [SerializeField]
    private UIMonsterCardSimpleInformationSkillIcon m_leaderSkillIcons;
    [SerializeField]
    private UIMonsterCardSimpleInformationSkillIcon m_passiveSkillIcons;
    [SerializeField]
    private UIMonsterCardSimpleInformationSkillIcon m_activeSkillIcons;
    
    /// <summary>
    /// Written by SetMonsterCard according to its index argument: index 0 stores the card here, and
    /// any other index stores it in m_currentInventoryMonsterCard.
    /// </summary>
    private ClientMonsterCard m_currentDeckMonsterCard;
    private ClientMonsterCard m_currentInventoryMonsterCard;

    [SerializeField]
    private UIMonsterCardSkillDescription uiMonsterCardSkillDescription;

    /// <summary>
    /// 현재 보고있는 몬스터 카드(인벤토리 리스트에서 카드를 클릭했을 때)를 반환한다
    /// </summary>
    public ClientMonsterCard GetCurrentMonsterCard()
    {
        // Returns whatever card SetMonsterCard last passed to the slot, whatever index it was
        // given. Returns null after a null card was set.
        return m_slot.GetCurrentMonsterCard();
    }

    /// <summary>
    /// 몬스터 카드의 정보를 세팅한다
    /// (인벤토리 리스트에서 카드를 클릭했을 때)
    /// </summary>
    public void SetMonsterCard(ClientMonsterCard monsterCard, int index = 0, UIMonsterCardDeck.InventoryType inventoryType = UIMonsterCardDeck.InventoryType.Default)
    {
        if (0 == index)
        {
            m_currentDeckMonsterCard = monsterCard;
        }
        else
        {
            m_currentInventoryMonsterCard = monsterCard;
        }
        //1. Slot
        m_slot.SetMonsterCard(monsterCard, false);
        // Hiding the description also turns the slot's level label back on. The null callback
        // disables the slot button, so this summary slot cannot be clicked.
        m_slot.DisplayDescriptionObject(false);
        m_slot.SetSelectSlotEvent(0, null);

        // A null card blanks the name, zeroes all three stats and passes skill id 0, which makes
        // each skill icon show its empty placeholder.
        if (null == monsterCard)
        {
            setName(string.Empty);
            setEmptyCurrentDeckSelectedMonsterCard();
            m_leaderSkillIcons.SetSkillId(0, inventoryType);
            m_passiveSkillIcons.SetSkillId(0, inventoryType);
            m_activeSkillIcons.SetSkillId(0, inventoryType);
        }
        else
        {
            //2. Name
            setName(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.
                                     GetString(monsterCard.Data.name));
            //3. 공격력
            setAttackPower((int)monsterCard.Attack);
            //4. 방어력
            setDefencePower((int)monsterCard.Defence);
            //5. 체력
            setHealth((int)monsterCard.Health);
            //6. Skill
            m_leaderSkillIcons.SetSkillId(null == monsterCard.skillLeader ? 0 : monsterCard.skillLeader.GetSkillId(), inventoryType);
            // A card without a given skill sends id 0, the same placeholder case as a null card.
            m_passiveSkillIcons.SetSkillId(null == monsterCard.skillPassive ? 0 : monsterCard.skillPassive.GetSkillId(), inventoryType);
            m_activeSkillIcons.SetSkillId(null == monsterCard.skillActive ? 0 : monsterCard.skillActive.GetSkillId(), inventoryType);
        }
    }

    public void ShowArrow(ClientMonsterCard deckMonsterCard, ClientMonsterCard selectMonsterCard)
    {
        // A missing card counts as zero for every stat. With a null reference card, any positive
        // stat on the selected card differs and shows an arrow; with both cards null, all three
        // arrows are hidden.
        float attackNum = 0;
        float difenceNum = 0;
        float healthNum = 0;

        float currentAttackPower = 0;
        float currentDefencePower = 0;
        float currentHealth = 0;

        if (null != deckMonsterCard)
        {
            currentAttackPower = deckMonsterCard.Attack;
            currentDefencePower = deckMonsterCard.Defence;
            currentHealth = deckMonsterCard.Health;
        }

        if (null != selectMonsterCard)
        {
            attackNum = selectMonsterCard.Attack;
            difenceNum = selectMonsterCard.Defence;
            healthNum = selectMonsterCard.Health;
        }
        

        // Example: reference attack 120 and selected attack 150 give 120 < 150, so the attack
        // arrow shows sprite 0; equal values hide the arrow.
        calStat(currentAttackPower, attackNum, m_imageAttackArrow);
        calStat(currentDefencePower, difenceNum, m_imageDefenseArrow);
        calStat(currentHealth, healthNum, m_imageHealthArrow);
    }

    private void calStat(float current,float select ,Image m_imageArrow)
    {
        if (current > select)
        {
            m_imageArrow.EnableSprite(m_imageArrowList[1]);
            m_imageArrow.gameObject.SetActive(true);
        }
        else if (current < select)
        {
            m_imageArrow.EnableSprite(m_imageArrowList[0]);
            m_imageArrow.gameObject.SetActive(true);
        }
        else
        { // 화살표 없음
            m_imageArrow.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Each text setter writes the same string to the main Text and its shadow copy, so the two
    /// stay in step.
    /// </summary>
    private void setName(string name)
    {
        m_textName.text = name;
        m_textNameShadow.text = name;
    }

    private void setAttackPower(int attackPower) 
    {
        m_textAttackPower.text = attackPower.ToString();
        m_textAttackPowerShadow.text = attackPower.ToString();
    }

    private void setDefencePower(int defencePower)
    {
        m_textDefencePower.text = defencePower.ToString();
        m_textDefencePowerShadow.text = defencePower.ToString();
    }

    private void setHealth(int health)
    {
        m_textHealth.text = health.ToString();
        m_textHealthShadow.text = health.ToString();
    }

    /// <summary>
    /// Used for a null card so that numbers from the previous card are not left on screen.
    /// </summary>
    private void setEmptyCurrentDeckSelectedMonsterCard()
    {
        setAttackPower(0);
        setDefencePower(0);
        setHealth(0);
    }

    public void SetSkillDescriptionMonsterCard(ClientMonsterCard card, int index)
    {
        int skillId = 0;
        int level = 0;
        RectTransform rectTransform = null;
        UIMonsterCardSkillDescription.SkillType skillType = UIMonsterCardSkillDescription.SkillType.kInvalid;

        // The index maps through modulo 3: remainder 1 is the leader skill, 2 the passive and 0
        // the active. So index 4 opens the leader tooltip and index 3 the active one. Only the
        // active branch reads a level.
        if ((index % 3) == 1)
        {
            skillId = card.skillLeader.m_skillId;
            rectTransform = m_leaderSkillIcons.GetComponent<RectTransform>();
            skillType = UIMonsterCardSkillDescription.SkillType.kLeader;
        }
        else if ((index % 3) == 2)
        {
            skillId = card.skillPassive.m_skillId;
            rectTransform = m_passiveSkillIcons.GetComponent<RectTransform>();
            skillType = UIMonsterCardSkillDescription.SkillType.kPassive;
        }
        else
        {
            skillId = card.skillActive.m_skillId;
            level = card.skillActive.level;
            rectTransform = m_activeSkillIcons.GetComponent<RectTransform>();
            skillType = UIMonsterCardSkillDescription.SkillType.kActive;
        }

        // Indices below 4 place the tooltip with tab 1 (left), others with tab 2 (right). The
        // level passed is the active skill's, and 0 for the leader and passive skills, which have
        // no level.
        uiMonsterCardSkillDescription.SetDescription(skillId, rectTransform, skillType, level, index < 4 ? 1 : 2);
    }
}
