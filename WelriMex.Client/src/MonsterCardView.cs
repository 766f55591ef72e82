/*
 * Drives the row of monster-card skill slots on the battle screen. Init fills the slots from the
 * user's deck plus a friend card, and PvPInit fills them from a dungeon player's creatures. The
 * pointer handlers share one named coroutine: a press held for one second opens the slot
 * description, and the release either closes it or tries to open the skill popup. Other methods
 * either broadcast to every slot or pick one slot by index, card or weapon type. AutoPlay plays
 * the first usable slot in list order and otherwise falls back to a normal attack.
 */
using UnityEngine;
using UnityEngine.UI;

using System.Collections;
using System.Collections.Generic;
using UnityEngine.EventSystems;

using PelbeLor.Library;


public class MonsterCardView : MonoBehaviour
{
    [SerializeField]
    List<MonsterCardSlot> m_slots;

    [SerializeField]
    MonsterCardSlotDescription m_description;

    [SerializeField]
    MonsterCardSlotPopup m_popup;

    [SerializeField]
    List<Transform> m_enableParents;

    [SerializeField]
    List<Transform> m_disableParents;

    /// <summary>
    /// Only PvPInit sets isEnemy and isPvP; after Init alone both stay false, so the view acts as
    /// the user's own non-PvP row.
    /// </summary>
    bool isEnemy;
    bool isPvP;

	/// <summary>
	/// Returns true when an open skill popup was closed, which tells the caller the back press was
	/// consumed.
	/// </summary>
	public bool OnBackPressed()
	{
		if (m_popup != null && m_popup.IsEnable)
		{
			m_popup.OnClickCancel ();
			return true;
		}
		return false;
	}

    public void PvPInit(bool enemy)
    {
        isEnemy = enemy;
        isPvP = true;

        // The popup is found by child name under the in-game UI and replaces any popup assigned in
        // the inspector.
        m_popup = ((UIInGame)UIManager.Instance.GetUI(UIType.kInGame)).transform.FindChild("ActiveSkill Popup").GetComponent<MonsterCardSlotPopup>();

        List<ClientMonsterCard> monsterCards = new List<ClientMonsterCard>();

        Player tPlayer = isEnemy ? DungeonManager.Instance.GetCurrentDungeon().GetEnemy() : DungeonManager.Instance.GetCurrentDungeon().GetUser();

        // Enemy slots map straight across, slot n to creature n, and only the fourth slot (counter
        // 3) gets the final true flag.
        if (isEnemy)
        {
            int counter = 0;
            foreach (MonsterCardSlot mcs in m_slots)
            {
                mcs.Initalize(m_disableParents[counter], m_enableParents[counter], tPlayer.GetCreatureGroup().GetCreatures()[counter].GetInfo().monsterCard, isEnemy, counter == 3);

                mcs.SetPvPEnemyPortrait();

                ++counter;
            }
        }
        else
        {
            // Own slots are filled in reverse: index runs 3, 2, 1, 0, so slot 0 takes creature 3
            // with parents 0, and only that first slot gets the true flag. This expects exactly
            // four slots and four creatures.
            int index = 3;
            foreach (MonsterCardSlot mcs in m_slots)
            {
                mcs.Initalize(m_disableParents[3 - index], m_enableParents[3 - index], tPlayer.GetCreatureGroup().GetCreatures()[index].GetInfo().monsterCard, isEnemy, index == 3);

                --index;
            }
        }
    }

    public void Init()
    {
        m_popup = ((UIInGame)UIManager.Instance.GetUI(UIType.kInGame)).transform.FindChild("ActiveSkill Popup").GetComponent<MonsterCardSlotPopup>();
        List<ClientMonsterCard> monsterCards = UserManager.Instance.UserMonsterCardBag.GetCurrentDeckCards();

        int counter = 0;

        // The first four slots take deck cards 0 to 3, with only slot 0 flagged; every slot after
        // them is given the friend's card.
        foreach (MonsterCardSlot mcs in m_slots)
        {
            if (counter < 4)
            {
                mcs.Initalize(m_disableParents[counter], m_enableParents[counter], monsterCards[counter], isEnemy, counter == 0);
            }
            else
            {
                mcs.Initalize(m_disableParents[counter], m_enableParents[counter], UserManager.Instance.UserMonsterCardBag.FriendMonsterCard, isEnemy, false);
            }

            ++counter;
        }
    }

    public void EnableMonsterCard()
    {
        foreach (MonsterCardSlot mcs in m_slots)
        {
            mcs.SetEnableIdle();
        }
    }

    public void DisableMonsterCard()
    {
        foreach (MonsterCardSlot mcs in m_slots)
        {
            mcs.SetDisableIdle();
        }
    }

    public void AddCoolTime(int count)
    {
        foreach (MonsterCardSlot mcs in m_slots)
        {
            mcs.AddCoolTime(count);
        }
    }

    /// <summary>
    /// The coroutine is started by name so that PointUpMonsterCard can cancel it with StopCoroutine
    /// before the delay ends. Enemy rows never show descriptions.
    /// </summary>
    public void PointerDownMonsterCard(int index)
    {
        if(isEnemy == false)
            StartCoroutine("displaySlotDescription", m_slots[index]);
    }

    IEnumerator displaySlotDescription(MonsterCardSlot slot)
    {
        // WaitForSeconds counts scaled time, so multiplying by timeScale keeps the hold near one
        // real second. At timeScale 2 it waits 2 scaled seconds, which pass in one real second.
        yield return new WaitForSeconds(1f * Time.timeScale);

        m_description.SetMonsterCardSlot(slot);
    }

    public void PointerEnterMonsterCard(int index)
    {
        // While the description is showing, dragging onto another slot switches the description to
        // that slot.
        if (m_description.IsEnable)
        {
            m_description.SetMonsterCardSlot(m_slots[index]);
        }
    }

    public void PointUpMonsterCard(int index)
    {
        // A release before the one-second delay ends cancels the pending description.
        StopCoroutine("displaySlotDescription");

        // A release that closes the description stops here and never tries to use the skill.
        if (m_description.IsEnable)
        {
            m_description.Display(false);

            if (isEnemy && isPvP)
                return;
           
            return;
        }

        if (isEnemy && isPvP)
            return;

        // PvP and normal play use different usability checks on the slot.
        bool usable = isPvP ? m_slots[index].IsPvPUsable : m_slots[index].IsUsable;

        var currentDungeonPlayer = DungeonManager.Instance.GetCurrentDungeon().GetUser() as SlotMachinePlayer;

        if(usable)
        {
            // The popup opens only when the card is usable, the player is in kEnablePlay or
            // kDisablePlay, and auto play is off. Every other case shows a message instead.
            if (
                currentDungeonPlayer.GetState() == PlayerState.kEnablePlay ||
                currentDungeonPlayer.GetState() == PlayerState.kDisablePlay
                )
            {
                if (!DungeonManager.Instance.AutoPlay)
                {
                	m_popup.SetMonsterCardSlot(m_slots[index]);
                }
                else
                {
                    UIDescriptionText.Instance.AddMessage(LogicDataManager.Instance.StringBagStorage.GetString ("message_cannotuseskill"));
                }
            }
            else
            {
            	UIDescriptionText.Instance.AddMessage(LogicDataManager.Instance.StringBagStorage.GetString ("message_cannotuseskill"));
            }
        }
        else
        {
            // An unusable card shows "not ready" only in kEnablePlay; in any other state the
            // generic "cannot use" message is shown.
            if (currentDungeonPlayer.GetState() == PlayerState.kEnablePlay)
                UIDescriptionText.Instance.AddMessage(LogicDataManager.Instance.StringBagStorage.GetString ("message_skillisnotready"));
            else
            	UIDescriptionText.Instance.AddMessage(LogicDataManager.Instance.StringBagStorage.GetString ("message_cannotuseskill"));
        }

        // The tutorial advances after every release that reaches this point, whatever the outcome
        // above.
        if (TutorialManager.Instance.GetCurrentTutorial () == TutorialType.kTutorial)
        {
            TutorialManager.Instance.GetTutorialCanvas ().OnDelayAction ();
        }
    }

    public void ForceCloseSkillPopup()
    {
        m_popup.Display(false);
    }

    public bool GetUsable(WelriMex.Logic.WeaponType type)
    {
        // Weapon type values are one-based against the slot list: a type with value 1 reads slot
        // 0.
        return m_slots[(int)type - 1].IsUsable;
    }

    public void SetMonsterCardValue(MonsterCardSlot slot)
    {
        slot.SetCoolTime(1);
    }

    public void ResetSlot()
    {
        foreach (MonsterCardSlot mcs in m_slots)
        {
            mcs.Reset();
        }
    }

    public List<MonsterCardSlot> GetSlots()
    {
        return m_slots;
    }

    public MonsterCardSlot GetMonsterSlot(int index)
    {
        return m_slots[index];
    }

    /// <summary>
    /// Compares with ==, returns the first matching slot, or returns null when no slot holds the
    /// card.
    /// </summary>
    public MonsterCardSlot GetMonsterSlotForMonsterCard(ClientMonsterCard monsterCard)
    {
        foreach(MonsterCardSlot mcs in m_slots)
        {
            if (mcs.GetMonsterCard() == monsterCard)
                return mcs;
        }

        return null;
    }

    public List<MonsterCardSlot> GetWeaponSlots(WelriMex.Logic.WeaponType type)
    {
        List<MonsterCardSlot> ret = new List<MonsterCardSlot>();

        foreach (MonsterCardSlot mcs in m_slots)
        {
            if (mcs.GetMonsterCard() == null)
                continue;

            // A slot matches when its card's symbol equals the weapon type's integer value; empty
            // slots are skipped.
            if (mcs.GetMonsterCard().Data.symbol == (int)type)
                ret.Add(mcs);
        }

        return ret;
    }

    public void AutoPlay()
    {
        // Does nothing once no enemy remains.
        if(!DungeonManager.Instance.GetCurrentDungeon().CheckExistEnemy(true))
        {
            return;
		}

        if (DungeonManager.Instance.AutoPlay)
        {
            List<MonsterCardSlot> availableCards = new List<MonsterCardSlot>();

            foreach(MonsterCardSlot mcs in m_slots)
            {
                if(mcs.IsUsable)
                {
                    availableCards.Add(mcs);
                }
            }

            if(availableCards.Count != 0)
            {
                // Only the first usable slot in list order is played, so each call plays at most
                // one card or one attack.
                availableCards[0].AutoPlayUseCard();
            }
            else
            {
                attack();
            }
        }
        else
        {
            // Without auto play, the user is only returned to kEnablePlay.
            var currentDungeonPlayer = DungeonManager.Instance.GetCurrentDungeon().GetUser() as SlotMachinePlayer;
            currentDungeonPlayer.ChangeState(PlayerState.kEnablePlay, false);
        }
    }

    void attack()
    {
        SlotMachinePlayer player = DungeonManager.Instance.GetCurrentDungeon ().GetUser () as SlotMachinePlayer;
        // The state must be kEnablePlay before the attack button handler runs.
        player.ChangeState (PlayerState.kEnablePlay, false);

        UIInGame uii = UIManager.Instance.GetUI(UIType.kInGame) as UIInGame;
        uii.GetBottomMenuView().OnClickAttackButton();
    }

    /// <summary>
    /// Switches every dead creature in the user's group to kRevive and leaves living ones alone.
    /// </summary>
    void revive()
    {
        List<Creature> creatures = DungeonManager.Instance.GetCurrentDungeon().GetUser().GetCreatureGroup().GetCreatures();

        for(int i = 0; i < creatures.Count; ++i)
        {
            if(creatures[i].IsDie())
            {
                creatures[i].ChangeState(CreatureState.kRevive, false);
            }
        }
    }
}
