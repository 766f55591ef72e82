/*
 * Fills one side of the PvP match screen: a level and nickname line, rank and score, and a row of
 * monster-card slots with the deck's summed attack, defence and health. Each value is written to a
 * main text and to its shadow text. Callers such as the PvP ready screen set each part through its
 * own method.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static CommonLogic;
using PelbeLor.Library;
using WelriMex.Logic;

public class UIPvPUserInformation : MonoBehaviour
{
    [SerializeField]
    private Text m_textUser;
    [SerializeField]
    private Text m_textUserShadow;

    [SerializeField]
    private List<UIMonsterCardSlot> m_deckMonsterCardSlots;

    [SerializeField]
    private Text m_textAttack;
    [SerializeField]
    private Text m_textAttackShadow;
    [SerializeField]
    private Text m_textDefence;
    [SerializeField]
    private Text m_textDefenceShadow;
    [SerializeField]
    private Text m_textHealth;
    [SerializeField]
    private Text m_textHealthShadow;

    [SerializeField]
    private Text m_textRank;
    [SerializeField]
    private Text m_textRankShadow;
    [SerializeField]
    private Text m_textScore;
    [SerializeField]
    private Text m_textScoreShadow;

    private List<ClientMonsterCard> m_deck;

    public void SetUserNickName(uint level, string nickname)
    {
        // Does nothing unless both texts are assigned. Only the main text wraps the level in a
        // rich-text colour tag, so the shadow stays plain: level 5 and "Ace" give "Lv.5 Ace".
        if (null != m_textUser && null != m_textUserShadow)
        {
            m_textUser.text = string.Format("<color=#F9B601FF>Lv.{0}</color> {1}", level, nickname);
            m_textUserShadow.text = string.Format("Lv.{0} {1}", level, nickname);
        }
    }

    public void SetUserRankAndScore(long rank, uint score)
    {
        // Rank 0 means unranked and shows the "static_nothing" string. Other ranks use "n0"
        // grouping, for example 12345 as "12,345" under an English culture.
        string strRank = rank == 0 ? TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_nothing") : rank.ToString("n0");

        string strScore = score.ToString("n0");

        m_textRank.text = strRank;
        m_textRankShadow.text = strRank;
        m_textScore.text = strScore;
        m_textScoreShadow.text = strScore;
    }

    public void SetUserDeckInformation(List<ClientMonsterCard> deck)
    {
        // The deck is stored before the null check. A null deck leaves the slots and stat texts as
        // they were.
        m_deck = deck;

        if (null == deck)
        {
            return;
        }

        int cost = 0;
        float totalAttack = 0f;
        float totalDefence = 0f;
        float totalHealth = 0f;

        // Loops over the slots, not the cards. Slots past the deck's end or holding null are
        // cleared, and only slot 0 gets the true flag. The totals add up only the real cards.
        for (int i = 0; i < m_deckMonsterCardSlots.Count; i++)
        {
            if (i < deck.Count && null != deck[i])
            {
                m_deckMonsterCardSlots[i].SetSelectSlotEvent(i, null);
                m_deckMonsterCardSlots[i].SetMonsterCard(deck[i], (0 == i));
                cost += deck[i].CardCost;
                totalAttack += deck[i].Attack;
                totalDefence += deck[i].Defence;
                totalHealth += deck[i].Health;
            }
            else
            {
                m_deckMonsterCardSlots[i].SetSelectSlotEvent(i, null);
                m_deckMonsterCardSlots[i].SetMonsterCard(null, (0 == i));
            }
        }
        
        setCurrentDeckStatus(totalAttack, totalDefence, totalHealth);
    }

    private void onSelectMonsterCardSlotOnDeck(int index, ClientMonsterCard monsterCard)
    {
        TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(
                LobbyAudioClipType.bt_smallButton));

        // An empty slot still plays the sound but opens no view.
        if (null != monsterCard)
        {
            TMonoSingleton<UIManager>.Instance.OpenOtherMonsterCardInformationView(monsterCard);
        }
    }

    private void setCurrentDeckStatus(float attack, float defence, float health)
    {
        // The int casts truncate toward zero, so an attack total of 12.9 shows as 12.
        m_textAttack.text = string.Format("{0}", (int)attack);
        m_textAttackShadow.text = string.Format("{0}", (int)attack);
        m_textDefence.text = string.Format("{0}", (int)defence);
        m_textDefenceShadow.text = string.Format("{0}", (int)defence);
        m_textHealth.text = string.Format("{0}", (int)health);
        m_textHealthShadow.text = string.Format("{0}", (int)health);
    }
}
