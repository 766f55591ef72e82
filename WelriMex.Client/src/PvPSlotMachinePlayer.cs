/*
 * Holds a PvP player's slot machine, creature group and the per-spin "event" that walks the five
 * wheels left to right. The constructor builds the slot machine from the player info, creates one
 * creature per creature info and works out which weapon slot types have no matching card.
 * SetCurrentWheelIndex starts an event, MakeWheelIndex advances the wheel, and MakeSlotIndex picks
 * a row next to the previous pick and appends it to m_eventSlotIndexList. The DrawBoarder,
 * DrawLine and DrawAllBoarder methods read that list to draw the pay line. DisplaySlotEvent
 * animates the picked slot, or fires the stop action after a second when the pick is -1. SpinStop
 * and ForceStopSpin end the event through m_spinStopAction, and CheckLuckySlot compares the fifth
 * wheel's result with the stored event slot type.
 */
using UnityEngine;

using System.Collections.Generic;

using System;


using System.Linq;


using WelriMex.Logic;

using PelbeLor.Library;



public class PvPSlotMachinePlayer : Player

{

    /// <summary>
    /// Created by SlotMachineFactory and cast with as, so it is null if the factory returns a
    /// different slot machine type.
    /// </summary>
    protected SlotMachineNormal m_slotMachine;

    private Action m_spinStopAction;

    /// <summary>
    /// Weapon slot types (bow, hammer, wand, sword) that no card in the current deck or the friend
    /// card carries; filled once in the constructor.
    /// </summary>
    private List<SlotType> m_disableSlotTypeList;

    public List<Creature> AnimationDummyCreatureList;

    private SlotType m_currentEventSlotType;

    /// <summary>
    /// Column of the wheel the event is on. Later code indexes wheels 0 to 4, and CheckLuckySlot
    /// treats 4 as the last wheel.
    /// </summary>
    private int m_currentEventWheelIndex;

    /// <summary>
    /// Row of the slot chosen on the current wheel, from 0 to 3. It becomes -1 when tutorial story
    /// data gives a slot_select of 0.
    /// </summary>
    private int m_currentEventSlotIndex;

    /// <summary>
    /// One picked row per wheel visited, in wheel order. MakeSlotIndex(true) recreates it, so a
    /// first call must come before any other use.
    /// </summary>
    private List<int> m_eventSlotIndexList;

    /// <summary>
    /// Set true by SetCurrentWheelIndex and by a successful pick. Cleared when no pick is possible
    /// or the spin is stopped; while it is false, MakeSlotIndex only repeats the last row.
    /// </summary>
    public bool IsEventPlaying;

    public bool IsPerfect;

    public List<MonsterCardSlot> ExpectCardList;


    public PvPSlotMachinePlayer(PlayerInfo info, PlayerType type) : base(info)

	{

		// The slot machine is built before makeCreature runs, so it exists before any creature
		// does.
		this.m_slotMachine = SlotMachineFactory.CreateSlotMachine(info.slotmachineInfo) as SlotMachineNormal;

        this.ExpectCardList = new List<MonsterCardSlot>();

        this.makeCreature(info, type);

        this.setDisableSlotTypeList();

	}

    public SlotMachineNormal SlotMachine

    {

        get { return this.m_slotMachine; }

    }



    private void makeCreature(PlayerInfo info, PlayerType type)

	{

		// Positions are numbered from 1 in the order of info.creatureInfos; for example, three
		// infos get pos 1, 2 and 3.
		int numeric = 1;

		foreach (CreatureInfo creatureInfo in info.creatureInfos)

		{

            // Cards owned by the PvP user become kMonsterPvP creatures; all other cards become kMonsterPvPEnemy.
            creatureInfo.type = type == PlayerType.kPvPUser ? CreatureType.kMonsterPvP : CreatureType.kMonsterPvPEnemy;

            // A new MonsterInfo replaces any existing one; its dataId comes from the creature's
            // monster card.
            creatureInfo.monsterInfo = new MonsterInfo();

			creatureInfo.pos = numeric++;

            creatureInfo.monsterInfo.dataId = (int)creatureInfo.monsterCard.DataId;

            Creature creature = CreatureFactory.CreateCreature(creatureInfo);

			this.m_creatureGroup.AddCreature(creature);

		}



        // The batch count is 2 for the PvP user and 1 for anything else.
        this.m_creatureGroup.SetCreatureBatchs(type == PlayerType.kPvPUser ? 2 : 1);

        this.m_creatureGroup.SortOrder(SpriteSortingManager.SortingType.kZ);

        this.m_creatureGroup.AddLayerSorting();

    }

    private void setDisableSlotTypeList()
    {
        m_disableSlotTypeList = new List<SlotType>();

		// The friend card, when set, is added to the deck list before the check, so its symbol
		// also counts.
		List<ClientMonsterCard> cards = TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.GetCurrentDeckCards();

		if (null != TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.FriendMonsterCard)
		{

			cards.Add(TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.FriendMonsterCard);

		}

		foreach (SlotType type in System.Enum.GetValues(typeof(SlotType)))
		{

			// Only these four weapon types can be disabled. A type is disabled when no non-null
			// card has Data.symbol equal to the type's int value; for example, a deck with only
			// sword and bow symbols disables hammer and wand.
			if (type == SlotType.kBow || type == SlotType.kHammer
				|| type == SlotType.kWand || type == SlotType.kSword)
			{

				bool exist = true;

				for (int i = 0; i < cards.Count; ++i)
				{

					if (null != cards[i] && cards[i].Data.symbol == (int)type)

					{

						exist = false;

						break;

					}



				}

				if (exist == true)

				{

					this.m_disableSlotTypeList.Add(type);

                }

			}

		}
    }



    public void SetSpinStopAction(Action action)

    {

        this.m_spinStopAction = action;

    }



    /// <summary>
    /// Fires the stop action only while an event is playing and clears the flag first, so repeated
    /// calls trigger it once.
    /// </summary>
    public void SpinStop()

    {

        if (null != this.m_spinStopAction && this.IsEventPlaying == true)

        {

            this.IsEventPlaying = false;

            this.m_spinStopAction();

        }

    }



    /// <summary>
    /// Unlike SpinStop, this fires the stop action even when no event is playing.
    /// </summary>
    public void ForceStopSpin()

    {

        if (null != this.m_spinStopAction)

        {

            this.IsEventPlaying = false;

            this.m_spinStopAction();

        }

    }



    /// <summary>
    /// Returns true when the type is usable, that is, not in the disabled list, and false when it
    /// is disabled.
    /// </summary>
    public bool CheckDisable(SlotType type)

    {

        if(this.m_disableSlotTypeList.Contains(type))

        {

            return false;

        }



        return true;

    }



    public int GetCurrentWheelIndex()

    {

        return this.m_currentEventWheelIndex;

    }



    /// <summary>
    /// Also marks an event as playing, which MakeSlotIndex needs before it will pick a new row.
    /// </summary>
    public void SetCurrentWheelIndex(int index)

    {

        this.m_currentEventWheelIndex = index;

        this.IsEventPlaying = true;

    }



    public int GetCurrentSlotIndex()

    {

        return this.m_currentEventSlotIndex;

    }



    public void MakeWheelIndex()

    {

        this.m_currentEventWheelIndex++;

    }



    /// <summary>
    /// The candidate rows depend on the previous row, so each pick stays at most one row away. On
    /// the first call all four rows 0 to 3 are candidates; otherwise a previous row of 0 allows 0
    /// to 1, 1 allows 0 to 2, 2 allows 1 to 3, and 3 allows 2 to 3. Fixed or locked slots are
    /// removed from the candidates.
    /// </summary>
    public void MakeSlotIndex(bool isFirst = false)

    {

        List<SlotRenderer> validSlot = new List<SlotRenderer>();



        if (isFirst == true)

        {

            for (int i = 0; i < 4; i++)

            {

                if (this.m_slotMachine.GetSlotMachineRenderer().GetWheelRenderer(this.m_currentEventWheelIndex).GetSlot(i).GetIsFixOrLock() == false)

                {

                    validSlot.Add(this.m_slotMachine.GetSlotMachineRenderer().GetWheelRenderer(this.m_currentEventWheelIndex).GetSlot(i));

                }

            }

            // The first pick resets IsPerfect and starts a new index list.
            this.IsPerfect = false;

            this.m_eventSlotIndexList = new List<int>();

        }



        else if(this.m_currentEventSlotIndex == 0)

        {

            for (int i = 0; i < 2; i++)

            {

                if (this.m_slotMachine.GetSlotMachineRenderer().GetWheelRenderer(this.m_currentEventWheelIndex).GetSlot(i).GetIsFixOrLock() == false)

                {

                    validSlot.Add(this.m_slotMachine.GetSlotMachineRenderer().GetWheelRenderer(this.m_currentEventWheelIndex).GetSlot(i));

                }

            }

        }

        else if (this.m_currentEventSlotIndex == 1)

        {

            for (int i = 0; i < 3; i++)

            {

                if (this.m_slotMachine.GetSlotMachineRenderer().GetWheelRenderer(this.m_currentEventWheelIndex).GetSlot(i).GetIsFixOrLock() == false)

                {

                    validSlot.Add(this.m_slotMachine.GetSlotMachineRenderer().GetWheelRenderer(this.m_currentEventWheelIndex).GetSlot(i));

                }

            }

        }

        else if (this.m_currentEventSlotIndex == 2)

        {

            for (int i = 1; i < 4; i++)

            {

                if (this.m_slotMachine.GetSlotMachineRenderer().GetWheelRenderer(this.m_currentEventWheelIndex).GetSlot(i).GetIsFixOrLock() == false)

                {

                    validSlot.Add(this.m_slotMachine.GetSlotMachineRenderer().GetWheelRenderer(this.m_currentEventWheelIndex).GetSlot(i));

                }

            }

        }

        else if (this.m_currentEventSlotIndex == 3)

        {

            for (int i = 2; i < 4; i++)

            {

                if (this.m_slotMachine.GetSlotMachineRenderer().GetWheelRenderer(this.m_currentEventWheelIndex).GetSlot(i).GetIsFixOrLock() == false)

                {

                    validSlot.Add(this.m_slotMachine.GetSlotMachineRenderer().GetWheelRenderer(this.m_currentEventWheelIndex).GetSlot(i));

                }

            }

        }





        // With no free candidate, or when the event was stopped, the previous row is appended
        // again and the event ends. For example, after picks [2, 3] with rows 2 and 3 locked on
        // the next wheel, the list becomes [2, 3, 3]. A previous row of -1 matches no branch
        // above, so it always lands here.
        if (validSlot.Count == 0 || this.IsEventPlaying == false)

        {

            this.m_eventSlotIndexList.Add(this.m_currentEventSlotIndex);

            this.IsEventPlaying = false;

        }

        else

        {



            TutorialType currentType = TMonoSingleton<TutorialManager>.Instance.GetCurrentTutorial();

            // During a tutorial whose data has a non-zero slot_story, the row comes from story
            // data indexed by the current slot turn and the wheel, not from random choice. A
            // respin uses a fixed story entry instead.
            if (TMonoSingleton<TutorialManager>.Instance.isPlayingTutorial &&

                TMonoSingleton<LogicDataManager>.Instance.TutorialDataStorage.TutorialDataDict.ContainsKey((int)currentType) &&

                TMonoSingleton<LogicDataManager>.Instance.TutorialDataStorage.TutorialDataDict[(int)currentType].slot_story != 0)

            {

                int storyIndex = TMonoSingleton<LogicDataManager>.Instance.TutorialDataStorage.TutorialDataDict[(int)currentType].slot_story;

                if(TMonoSingleton<DungeonManager>.Instance.IsRespin == true)

                {

                    storyIndex = 101;

                }

                this.m_currentEventSlotIndex = TMonoSingleton<LogicDataManager>.Instance.SlotMachineStoryDataStorage

                    .SlotMachineStoryDataDict[storyIndex].storyDic[TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().CurrentSlotTurnIndex].wheelList[this.m_currentEventWheelIndex].slot_select;

                // Story slot_select is one-based; the decrement makes it a row index, so a value
                // of 0 becomes -1, the "no slot" value.
                this.m_currentEventSlotIndex--;

            }

            else

            {

                // The result is used as an index into validSlot, so it must be below
                // validSlot.Count. The slot's own index is stored, not the position in the
                // candidate list.
                int random = RandomUtility.GenerateRange(0, validSlot.Count);

                this.m_currentEventSlotIndex = validSlot[random].GetSlotIndex();

            }



            this.m_eventSlotIndexList.Add(this.m_currentEventSlotIndex);

            this.IsEventPlaying = true;

        }

    }

    #region 연출 관련
    public void EventComboFailed()
    {

        if (UISettingsPopup.ComboFailedVibration)

        {

            Handheld.Vibrate();

        }

        this.SlotMachine.GetSlotMachineRenderer().GetPayLineRenderer().DisableAllBorder();

        this.SlotMachine.GetSlotMachineRenderer().GetPayLineRenderer().DisablePayLine(0);

        SlotEffectOff();

        ForceStopSpin();

    }



    public void DisplaySlotEvent()

    {

        List<SlotRenderer> validSlot = new List<SlotRenderer>();

        for (int i = 0; i < 3; i++)

        {

            if (this.m_slotMachine.GetSlotMachineRenderer().GetWheelRenderer(this.m_currentEventWheelIndex).GetSlot(i).GetIsFixOrLock() == false)

            {

                validSlot.Add(this.m_slotMachine.GetSlotMachineRenderer().GetWheelRenderer(this.m_currentEventWheelIndex).GetSlot(i));

            }

        }

        // Only wheels up to index 4 show anything, and nothing is shown in auto play or fever. In
        // those cases neither the animation nor the stop action runs here.
        if (this.m_currentEventWheelIndex <= 4  && TMonoSingleton<DungeonManager>.Instance.AutoPlay == false

            && TMonoSingleton<DungeonManager>.Instance.IsFever == false)

        {



            // A row of -1 ends the event and calls the stop action one second later, but only if a
            // dungeon is still current.
            if (this.m_currentEventSlotIndex == -1)

            {

                this.IsEventPlaying = false;

                UpdateTimer updateTimer = new UpdateTimer();

                updateTimer.Start(1f, () => {

                    if(TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon() != null) m_spinStopAction();

                });

            }

            else

            {

                this.m_slotMachine.GetSlotMachineRenderer().GetWheelRenderer(this.m_currentEventWheelIndex).GetSlot(this.m_currentEventSlotIndex).PlaySlotAnimation();

            }

               

        }

    }



    /// <summary>
    /// Needs at least five entries in m_eventSlotIndexList, one per wheel; with fewer, indexing the
    /// list throws.
    /// </summary>
    public void DrawAllBoarder()

    {

        for (int i = 0; i < 5; i++)

        {

            this.m_slotMachine.GetSlotMachineRenderer().GetPayLineRenderer().DrawFocusBorder(i, this.m_eventSlotIndexList[i]);

        }

    }



    /// <summary>
    /// Draws the border for the newest pick: its column is the list position and its row is the
    /// stored value.
    /// </summary>
    public void DrawBoarder()

    {

        this.m_slotMachine.GetSlotMachineRenderer().GetPayLineRenderer().DrawFocusBorder(this.m_eventSlotIndexList.Count-1, this.m_eventSlotIndexList[this.m_eventSlotIndexList.Count - 1]);



    }

    /// <summary>
    /// With lastLine set, it joins the last two picks. Otherwise it joins the two picks before the
    /// newest one, and only when more than two exist. For example, list [1, 2, 2] without lastLine
    /// draws from column 0 row 1 to column 1 row 2.
    /// </summary>
    public void DrawLine(bool lastLine = false)

    {

        if (lastLine == true)

        {

            this.m_slotMachine.GetSlotMachineRenderer().GetPayLineRenderer().DrawFocusLine(this.m_eventSlotIndexList.Count - 2, this.m_eventSlotIndexList[this.m_eventSlotIndexList.Count - 2], this.m_eventSlotIndexList[this.m_eventSlotIndexList.Count - 1]);

        }

        else

        {

            if (this.m_eventSlotIndexList.Count > 2)

            {

                this.m_slotMachine.GetSlotMachineRenderer().GetPayLineRenderer().DrawFocusLine(this.m_eventSlotIndexList.Count - 3, this.m_eventSlotIndexList[this.m_eventSlotIndexList.Count - 3], this.m_eventSlotIndexList[this.m_eventSlotIndexList.Count - 2]);

            }

        }

    }

    /// <summary>
    /// Walks the full grid of 5 wheels by 4 slots.
    /// </summary>
    public void SlotEffectOff()

    {

        for (int i = 0; i < 5; i++)

        {

            for (int j = 0; j < 4; j++)

            {

                this.m_slotMachine.GetSlotMachineRenderer().GetWheelRenderer(i).GetSlot(j).EventSlotOff();

            }

        }

    }

    #endregion

    public SlotType GetCurrentEventSlotType()

    {

        return this.m_currentEventSlotType;

    }



    public void SetCurrentEventSlotType(SlotType type)

    {

        this.m_currentEventSlotType = type;

    }



    public List<SlotType> GetDisableSlotTypes()

    {

        return this.m_disableSlotTypeList;

    }



    public List<int> GetEventSlotIndexList()

    {

        return this.m_eventSlotIndexList;

    }



    /// <summary>
    /// Only on the fifth wheel (index 4) with a real row: true when the spin result's symbol at
    /// that row equals the stored event slot type.
    /// </summary>
    public bool CheckLuckySlot()

    {

        if (this.m_currentEventWheelIndex == 4 && this.m_currentEventSlotIndex >= 0)

        {

            SlotMachineSpinResult result = this.SlotMachine.GetResult();

            SlotType type = result.wheels[this.m_currentEventWheelIndex].slots[this.m_currentEventSlotIndex];

            if(type == this.m_currentEventSlotType)

            {

                return true;

            }

        }



        return false;

    }



    public override PlayerType GetPlayerType()

    {

        return PlayerType.kSlotMachine;

    }



    public override int TurnOrder()

    {

        return 1;

    }



    public override void OnTurn()

    {

        // Starting a turn just moves the player to kTurnOn; IsTurnFinish reports done once the
        // state reaches kTurnFinish.
        this.ChangeState(PlayerState.kTurnOn, false);

    }



    public override bool IsTurnFinish()

    {

        return PlayerState.kTurnFinish == this.GetState();

    }

}
