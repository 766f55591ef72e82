/*
 * Shows one monster card deck in a panel. Each slot gets the card at its own index, and the cost,
 * attack, defence and health of the non-null cards are added up and written as text. Every label
 * has a shadow label that always gets the same text. Cost is shown against the card cost limit for
 * the user's current level and turns red when it is over that limit. A null deck clears every slot
 * and label instead.
 */
using PelbeLor.Library;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 유저 덱 정보.
/// </summary>
public class UIPlayerDeckInformation : MonoBehaviour
{
    #region Inspector Variables

    /// <summary>
    /// SetDeck walks this list by index, so its count decides how many deck entries are read.
    /// </summary>
    [SerializeField] private List<UIMonsterCardSlot>    m_deckMonsterCardSlots; // 덱 몬스터 카드 슬롯들.

    [SerializeField] private Text m_textCost;                             // 소환석 사용량.
    [SerializeField] private Text m_textCostShadow;
    [SerializeField] private Text m_textAttack;                           // 공격력.
    [SerializeField] private Text m_textAttackShadow;
    [SerializeField] private Text m_textDefence;                          // 방어력.
    [SerializeField] private Text m_textDefenceShadow;

    [SerializeField] private Text m_textHealth;                         // 체력.
    [SerializeField] private Text m_textHealthShadow;
    #endregion

    #region Public Methods

    /// <summary>
    /// Slot 0 is passed true as the second argument and every other slot false; the slots' select
    /// handler is set to null here.
    /// </summary>
    public void SetDeck(ClientMonsterCard[] deck)
    {
        if (null == deck)
        {
            disableDeckInformation();
            return;
        }

        int cost    = 0;
        float attack  = 0.0f;
        float defence = 0.0f;
        float health = 0.0f;

        // The loop reads deck[index] for every slot, so the array must be at least as long as the
        // slot list; null entries are allowed and are left out of the totals.
        for (int index = 0; index < m_deckMonsterCardSlots.Count; ++index)
        {
            m_deckMonsterCardSlots[index].SetSelectSlotEvent(index, null);
            m_deckMonsterCardSlots[index].SetMonsterCard(deck[index], 0 == index);

            if(null != deck[index])
            {
                cost    += deck[index].CardCost;
                attack  += deck[index].Attack;
                defence += deck[index].Defence;
                health  += deck[index].Health;
            }
        }

        // The limit comes from the account table row keyed by the user's current level, so the
        // same deck can be under the limit at one level and over it at another.
        setCurrentDeckCardCost(cost, TMonoSingleton<LogicDataManager>.Instance.AccountDataStorage.AccountDataDict[TMonoSingleton<UserManager>.Instance.Level].card_cost);
        setCurrentDeckStatus(attack, defence, health);
    }

    #endregion

    #region Private Methods

    /// <summary>
    /// Plays the click sound on every call, even when no card is given.
    /// </summary>
    private void onSelectMonsterCardSlotOnDeck(int index, ClientMonsterCard monsterCard)
    {
        TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

        // 몬스터 카드 정보가 있으면, 카드에 대한 정보창을 연다.
        if (null != monsterCard)
            TMonoSingleton<UIManager>.Instance.OpenOtherMonsterCardInformationView(monsterCard);
    }

    private void setCurrentDeckCardCost(int current, int max)
    {
        // With current 12 and max 10 this gives "<color=red>12</color>/10". With 10 and 10 it
        // gives plain "10/10", because only a strictly greater cost is coloured.
        string costString = current > max ? string.Format("<color=red>{0}</color>/{1}", current, max) : string.Format("{0}/{1}", current, max);

        m_textCost.text = costString;
        m_textCostShadow.text = costString;
    }

    private void setCurrentDeckStatus(float attack, float defence, float health)
    {
        // The int cast truncates toward zero, so a summed attack of 123.9 shows as "123".
        m_textAttack.text = string.Format("{0}", (int)attack);
        m_textAttackShadow.text = string.Format("{0}", (int)attack);
        m_textDefence.text = string.Format("{0}", (int)defence);
        m_textDefenceShadow.text = string.Format("{0}", (int)defence);
        m_textHealth.text = string.Format("{0}", (int)health);
        m_textHealthShadow.text = string.Format("{0}", (int)health);
    }

    /// <summary>
    /// Clears each slot's card and empties all eight labels, so a deck that is not set shows
    /// nothing rather than stale totals.
    /// </summary>
    private void disableDeckInformation()
    {
        m_deckMonsterCardSlots.ForEach(slot =>
        {
            slot.SetMonsterCard(null);
        });

        m_textCost.text = string.Empty;
        m_textCostShadow.text = string.Empty;
        m_textAttack.text = string.Empty;
        m_textAttackShadow.text = string.Empty;
        m_textDefence.text = string.Empty;
        m_textDefenceShadow.text = string.Empty;
        m_textHealth.text = string.Empty;
        m_textHealthShadow.text = string.Empty;
    }

    #endregion
}
