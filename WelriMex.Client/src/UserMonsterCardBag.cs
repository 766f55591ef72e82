/*
 * Keeps the user's owned monster cards, their decks and the card-collection records.
 * InitializeMonsterCards must run first; AddMonsterCard and AddMonsterCardList then fill
 * MonsterCards; InitializeMonsterCardDeck resolves deck slots against those cards. Decks map a
 * deck id to slots 1–4, and each slot holds a card or null. The selected deck number and the raw
 * deck entries are static, so every instance shares them. Deck queries, cost checks and grade
 * checks read the current deck, and most of them also count an optional friend card.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WelriMex.Data;
using WelriMex.Logic;

using PelbeLor.Library;

public class UserMonsterCardBag
{
    #region Members

    /// <summary>
    /// Sequence number given to the next new card; AddMonsterCard post-increments it, so the first
    /// new card after InitializeMonsterCards gets 0.
    /// </summary>
    int m_monsterCardSequence;
    /// <summary>
    /// Static and shared: set from PlayerPrefs on initialization and changed only through
    /// SaveUserDeckNumber.
    /// </summary>
    public static int m_currentSelectedDeckNumber;

    #endregion

    #region Properties

    public List<ClientMonsterCard> MonsterCards { get; private set; }
    /// <summary>
    /// Outer key is the deck id and inner key is the slot symbol; a null value marks an empty slot.
    /// The getters copy slot k into index k-1 of a four-element array, so slot keys must stay
    /// within 1–4.
    /// </summary>
    public Dictionary<int, Dictionary<int, ClientMonsterCard>> MonsterCardDecks { get; private set; }
    public List<MonsterCardCollectionInfo> MonsterCardCollectionInfoList { get; set; }
    public List<MonsterCardCollectionLevelInfo> MonsterCardCollectionLevelInfoList { get; set; }

    #endregion

    #region Public

    /// <summary>
    /// Must run before InitializeMonsterCardDeck and AddMonsterCard, which use these collections.
    /// The deck number read here depends on UserManager's nickname being available.
    /// </summary>
    public void InitializeMonsterCards()
    {
        m_currentSelectedDeckNumber = GetUserDeckNumber();
        MonsterCards = new List<ClientMonsterCard>();
        MonsterCardDecks = new Dictionary<int, Dictionary<int, ClientMonsterCard>>();
        MonsterCardCollectionInfoList = new List<MonsterCardCollectionInfo>();
        MonsterCardCollectionLevelInfoList = new List<MonsterCardCollectionLevelInfo>();
        m_monsterCardSequence = 0;
    }

    /// <summary>
    /// Holds the very list passed to InitializeMonsterCardDeck; AddDeck and UpdateDeck change it in
    /// place, and GetWeekDungeonDeckTimeStamp reads it.
    /// </summary>
    static List<MonsterCardDeckInfo> m_monsterCardDeckInfoList;

    public void InitializeMonsterCardDeck(List<MonsterCardDeckInfo> monsterCardDeckInfo)
    {
        m_monsterCardDeckInfoList = monsterCardDeckInfo;

        for (int i = 0; i < m_monsterCardDeckInfoList.Count; i++)
        {
            int deckId = (int)m_monsterCardDeckInfoList[i].deckId;
            int symbol = (int)m_monsterCardDeckInfoList[i].symbol;

            // Decks are created on their first entry; a second entry for the same deck and symbol
            // makes Dictionary.Add throw.
            if (!MonsterCardDecks.ContainsKey(deckId))
                MonsterCardDecks.Add(deckId, new Dictionary<int, ClientMonsterCard>());

            // A cardId of 0 marks an empty slot. Other ids resolve only against cards already
            // loaded, so a card missing from MonsterCards leaves a null slot.
            if (m_monsterCardDeckInfoList[i].cardId == 0)
                MonsterCardDecks[deckId].Add(symbol, null);
            else
                MonsterCardDecks[deckId].Add(symbol, FindMonsterCard(m_monsterCardDeckInfoList[i].cardId));
        }

        // Insert first index of card list, when equipped
        for (int i = 0; i < MonsterCards.Count; i++)
        {
            // Removing at i and inserting at 0 shifts only earlier items, so i+1 is still the next
            // unseen card. Equipped cards end up first, in reverse order: [A, B*, C, D*] becomes
            // [D, B, A, C].
            if (IsEquipped(MonsterCards[i]))
            {
                ClientMonsterCard card = MonsterCards[i];
                MonsterCards.Remove(card);
                MonsterCards.Insert(0, card);
            }
        }
    }

    /// <summary>
    /// Returns the latest equipTimestamp among entries with deck id 11. With no such entry it
    /// converts timestamp 0. It needs InitializeMonsterCardDeck to have set the static list.
    /// </summary>
    public static DateTime GetWeekDungeonDeckTimeStamp()
    {
        long time = 0;
        for (int i = 0; i < m_monsterCardDeckInfoList.Count; i++)
        {
            if (11 == m_monsterCardDeckInfoList[i].deckId && time < m_monsterCardDeckInfoList[i].equipTimestamp)
                time = m_monsterCardDeckInfoList[i].equipTimestamp;
        }

        // The result is shifted by the global time_offset value, taken as hours.
        return TimeUtility.GetTimeFromTimestamp(time).AddHours(TMonoSingleton<LogicDataManager>.Instance.GlobalValueDataStorage.GlobalValueData.time_offset);
    }

    /// <summary>
    /// Does nothing for an existing deck. Otherwise it creates four empty slots and adds four
    /// matching entries to the shared deck list, stamped with the current UTC time. When
    /// purchaseDeck is true, the deck UI must be a UIMonsterCardDeck so the new deck can be
    /// selected there.
    /// </summary>
    public void AddDeck(int deckNumber, bool purchaseDeck = true)
    {
        if (!MonsterCardDecks.ContainsKey(deckNumber))
        {
            MonsterCardDecks.Add(deckNumber, new Dictionary<int, ClientMonsterCard>());
            for (int i = 1; i <= 4; i++)
            {
                MonsterCardDecks[deckNumber].Add(i, null);

                MonsterCardDeckInfo monsterCardDeckInfo = new MonsterCardDeckInfo();
                monsterCardDeckInfo.deckId = (uint)deckNumber;
                monsterCardDeckInfo.symbol = (uint)i;
                monsterCardDeckInfo.cardId = 0;
                monsterCardDeckInfo.equipTimestamp = TimeUtility.GetUnixTimestamp(DateTime.UtcNow);
                m_monsterCardDeckInfoList.Add(monsterCardDeckInfo);
            }

            if (purchaseDeck)
                (TMonoSingleton<UIManager>.Instance.GetUI(UIType.kMonsterCardDeck) as UIMonsterCardDeck).OnClickDeckNumberButton(deckNumber);
        }
    }

    public void UpdateDeck(int deckNumber, List<ulong> cardIds)
    {
        // Only the first entry found for the deck gets the new stamp. GetWeekDungeonDeckTimeStamp
        // takes the maximum, so this is enough for it. If the deck has no entry, Find returns null
        // and this line throws.
        m_monsterCardDeckInfoList.Find((MonsterCardDeckInfo info) => (int)info.deckId == deckNumber).equipTimestamp = TimeUtility.GetUnixTimestamp(DateTime.UtcNow);

        // cardIds[i] goes into slot i+1. A shorter list leaves the later slots as they were, and
        // an unknown id stores null.
        for (int i = 0; i < cardIds.Count; i++)
            MonsterCardDecks[deckNumber][i + 1] = FindMonsterCard(cardIds[i]);
    }

    /// <summary>
    /// Returns null when the selected deck does not exist; otherwise it returns four entries in
    /// slot order, with null for empty slots.
    /// </summary>
    public List<ClientMonsterCard> GetCurrentDeckCards()
    {
        ClientMonsterCard[] result = new ClientMonsterCard[4];
        if (!MonsterCardDecks.ContainsKey(m_currentSelectedDeckNumber))
            return null;

        foreach (int key in MonsterCardDecks[m_currentSelectedDeckNumber].Keys)
            result[key - 1] = MonsterCardDecks[m_currentSelectedDeckNumber] == null ? null : MonsterCardDecks[m_currentSelectedDeckNumber][key];

        return result.ToList();
    }

    /// <summary>
    /// Same slot-to-index copy as GetCurrentDeckCards, returned as an array.
    /// </summary>
    public ClientMonsterCard[] GetCurrentDeckCardsArray()
    {
        ClientMonsterCard[] result = new ClientMonsterCard[4];
        if (!MonsterCardDecks.ContainsKey(m_currentSelectedDeckNumber))
            return null;

        foreach (int key in MonsterCardDecks[m_currentSelectedDeckNumber].Keys)
            result[key - 1] = MonsterCardDecks[m_currentSelectedDeckNumber][key];

        return result;
    }

    /// <summary>
    /// Same as GetCurrentDeckCards, but for an explicit deck number.
    /// </summary>
    public List<ClientMonsterCard> GetDeckNumberCards(int deckNumber)
    {
        ClientMonsterCard[] result = new ClientMonsterCard[4];
        if (!MonsterCardDecks.ContainsKey(deckNumber))
            return null;

        foreach (int key in MonsterCardDecks[deckNumber].Keys)
            result[key - 1] = MonsterCardDecks[deckNumber] == null ? null : MonsterCardDecks[deckNumber][key];

        return result.ToList();
    }

    public ClientMonsterCard[] GetDeckNumberCardArray(int deckNumber)
    {
        ClientMonsterCard[] result = new ClientMonsterCard[4];
        if (!MonsterCardDecks.ContainsKey(deckNumber))
            return null;

        foreach (int key in MonsterCardDecks[deckNumber].Keys)
            result[key - 1] = MonsterCardDecks[deckNumber] == null ? null : MonsterCardDecks[deckNumber][key];

        return result;
    }

    /// <summary>
    /// True only when every slot is empty. It reads slots 1..Count by key, so a missing deck or a
    /// gap in the keys throws.
    /// </summary>
    public bool GetDeckNumberNullCheck(int deckNumber)
    {
        for (int i = 0; i < MonsterCardDecks[deckNumber].Count; i++)
        {
            if (MonsterCardDecks[deckNumber][i + 1] != null)
                return false;
        }

        return true;
    }

    /// <summary>
    /// Integer division truncates: levels 10, 11 and a friend card of 12 give 33 / 3 = 11. Empty
    /// slots are skipped; a missing deck throws here.
    /// </summary>
    public int GetCurrentDeckMonsterCardLevelAverage()
    {
        int sum = 0;
        int count = 0;

        List<ClientMonsterCard> monsterCardList = GetCurrentDeckCards();
        for (int i = 0; i < monsterCardList.Count; i++)
        {
            if (monsterCardList[i] == null)
                continue;

            sum += monsterCardList[i].Level;
            count++;
        }

        // The friend card counts as one more member of the average.
        if (m_friendMonsterCard != null)
        {
            sum += m_friendMonsterCard.Level;
            count++;
        }

        return count == 0 ? 0 : sum / (count);
    }

    /// <summary>
    /// Like the average, this skips empty slots, and a null deck list throws.
    /// </summary>
    public int GetCurrentDeckMonsterCardHighestGrade()
    {
        // Starts at 0, so a deck with no cards and no friend card reports grade 0.
        int heighestGrade = 0;

        List<ClientMonsterCard> monsterCardList = GetCurrentDeckCards();
        for (int i = 0; i < monsterCardList.Count; i++)
        {
            if (monsterCardList[i] != null && heighestGrade < monsterCardList[i].Grade)
                heighestGrade = monsterCardList[i].Grade;
        }

        if (m_friendMonsterCard != null && heighestGrade < m_friendMonsterCard.Grade)
            heighestGrade = m_friendMonsterCard.Grade;

        return heighestGrade;
    }

    /// <summary>
    /// Includes null for every empty slot, and repeats a card once for each deck that holds it.
    /// </summary>
    public List<ClientMonsterCard> GetMonsterCardsInAllDecks()
    {
        List<ClientMonsterCard> cardList = new List<ClientMonsterCard>();
        // Get cardList that was used on all decks
        foreach (int DeckNumber in this.MonsterCardDecks.Keys)
        {
            foreach (int sequence in this.MonsterCardDecks[DeckNumber].Keys)
            {
                cardList.Add(this.MonsterCardDecks[DeckNumber][sequence]);
            }
        }
        return cardList;
    }

    /// <summary>
    /// Scans every slot of every deck and compares cards with ClientMonsterCard.IsEqual; empty
    /// slots are skipped.
    /// </summary>
    public bool IsEquipped(ClientMonsterCard monsterCard)
    {
        foreach (int deckNumber in MonsterCardDecks.Keys)
        {
            foreach (int sequence in MonsterCardDecks[deckNumber].Keys)
            {
                if (MonsterCardDecks[deckNumber][sequence] == null)
                    continue;

                if (ClientMonsterCard.IsEqual(MonsterCardDecks[deckNumber][sequence], monsterCard))
                    return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Matches the card's UniqueId against info.cardId; returns null when the card is not owned.
    /// </summary>
    public ClientMonsterCard FindMonsterCard(MonsterCardInfo info)
    {
        return MonsterCards.Find((ClientMonsterCard clientMonsterCard) => clientMonsterCard.UniqueId == info.cardId);
    }

    public ClientMonsterCard FindMonsterCard(ulong cardId)
    {
        return MonsterCards.Find(card => card.UniqueId == cardId);
    }

    /// <summary>
    /// FindAll returns an empty list, not null, when no card has that ExploreId.
    /// </summary>
    public List<ClientMonsterCard> FindExploreMonsterCards(ulong exploreId)
    {
        return MonsterCards.FindAll(card => card.ExploreId == exploreId);
    }

    /// <summary>
    /// AddMonsterCard uses this to record a collection entry the first time a dataId is seen.
    /// </summary>
    public bool FindMonsterCollection(uint dataId)
    {
        return null != MonsterCardCollectionInfoList.Find((MonsterCardCollectionInfo info) => info.dataId == dataId);
    }

    public bool FindMonsterCollectionLevel(uint grade, uint dataId)
    {
        return null != MonsterCardCollectionLevelInfoList.Find((MonsterCardCollectionLevelInfo info) => info.grade == grade && info.dataId == dataId);
    }

	/// <summary>
	/// SlotType is compared by its numeric value against each card's Data.symbol; empty slots in
	/// the current deck are skipped.
	/// </summary>
	public List<ClientMonsterCard> FindMonsterCardListOnCurrentDeck(SlotType slotType, bool addFriendMonsterCard = true)
	{
		int slot = (int)slotType;
		List<ClientMonsterCard> monsterCardList = new List<ClientMonsterCard>();
		// Unlike GetCurrentDeckCards, this indexes the selected deck directly, so a missing deck
		// throws.
		foreach (var sequence in MonsterCardDecks[m_currentSelectedDeckNumber].Keys)
		{
			if (MonsterCardDecks[m_currentSelectedDeckNumber][sequence] != null && MonsterCardDecks[m_currentSelectedDeckNumber][sequence].Data.symbol == slot)
				monsterCardList.Add(MonsterCardDecks[m_currentSelectedDeckNumber][sequence]);
		}

        // The friend card, when it matches the slot, is appended after the deck's own cards.
        if (addFriendMonsterCard)
        {
            if (m_friendMonsterCard != null && m_friendMonsterCard.Data.symbol == slot)
                monsterCardList.Add(m_friendMonsterCard);
        }

		return monsterCardList;
	}

    /// <summary>
    /// An incoming card whose UniqueId is already owned replaces the old object. It keeps the old
    /// Sequence but moves to the end of the list. Deck slots are not updated here, so a slot that
    /// held the old object still holds it.
    /// </summary>
    public void AddMonsterCard(MonsterCardInfo monsterCardInfo, bool sendEvent = true)
    {
        if (!FindMonsterCollection(monsterCardInfo.dataId))
        {
            MonsterCardCollectionInfo monsterCardCollectionInfo = new MonsterCardCollectionInfo();
            monsterCardCollectionInfo.dataId = monsterCardInfo.dataId;
            MonsterCardCollectionInfoList.Add(monsterCardCollectionInfo);
        }

        ClientMonsterCard newMonsterCard;
        ClientMonsterCard monsterCard = MonsterCards.Find((ClientMonsterCard card) => card.UniqueId == monsterCardInfo.cardId);
        if (monsterCard != null)
        {
            int roomNumber = monsterCard.Sequence;
            MonsterCards.Remove(monsterCard);
            newMonsterCard = ConvertMonsterCardInfoToClientMonsterCard(roomNumber, monsterCardInfo);
            MonsterCards.Add(newMonsterCard);
        }
        else
        {
            newMonsterCard = ConvertMonsterCardInfoToClientMonsterCard(m_monsterCardSequence++, monsterCardInfo);
            MonsterCards.Add(newMonsterCard);
        }
    }

    /// <summary>
    /// A nonzero equip id is looked up in ItemBag, so equipment resolves only if ItemBag is already
    /// loaded.
    /// </summary>
    public ClientMonsterCard ConvertMonsterCardInfoToClientMonsterCard(int sequence, MonsterCardInfo monsterCardInfo)
    {
        ClientMonsterCard monsterCard = new ClientMonsterCard(sequence, monsterCardInfo);
        if (monsterCardInfo.equip != 0)
            monsterCard.UpdateEquipment(TMonoSingleton<UserManager>.Instance.ItemBag.FindEquipment(monsterCardInfo.equip));

        return monsterCard;
    }

    /// <summary>
    /// Each entry goes through AddMonsterCard, so ids already owned replace their cards instead of
    /// duplicating them.
    /// </summary>
    public void AddMonsterCardList(List<MonsterCardInfo> monsterCardList, bool sendEvent = true)
    {
        for (int i = 0; i < monsterCardList.Count; i++)
            AddMonsterCard(monsterCardList[i]);
    }

    /// <summary>
    /// The card is resolved by cardId first. When no card matches, nothing is removed.
    /// </summary>
    public void RemoveMonsterCard(MonsterCardInfo monsterCard)
    {
        MonsterCards.Remove(FindMonsterCard(monsterCard));
    }

    public void RemoveMonsterCard(ClientMonsterCard monsterCard)
    {
        MonsterCards.Remove(monsterCard);
    }

    /// <summary>
    /// Clears only the owned-card list; decks, collection records and the sequence counter stay as
    /// they are.
    /// </summary>
    public void RemoveAllMonsterCard()
    {
        MonsterCards.Clear();
    }

    /// <summary>
    /// Returns 0 when the card is not owned.
    /// </summary>
    public int GetMonsterCardDataId(ulong cardId)
    {
        ClientMonsterCard monsterCard = MonsterCards.Find((ClientMonsterCard card) => card.UniqueId == cardId);
        if (monsterCard != null)
            return (int)monsterCard.DataId;
        return 0;
    }

    /// <summary>
    /// Unlike GetMonsterCardDataId, this throws when the card is not owned.
    /// </summary>
    public MonsterCardData GetMonsterCardData(ulong cardId)
    {
        return FindMonsterCard(cardId).Data;
    }

    /// <summary>
    /// Gets the user deck number.
    /// </summary>
    /// <returns>The user deck number.</returns>
    public static int GetUserDeckNumber()
    {
        // The key includes the nickname, so each account on the device keeps its own choice; deck
        // 1 is the default.
        return UnityEngine.PlayerPrefs.GetInt(string.Format("{0}_userdecknumber", TMonoSingleton<UserManager>.Instance.Nickname), 1);
    }

    /// <summary>
    /// Saves the user deck number.
    /// </summary>
    /// <param name="number">Deck number.</param>
    public static void SaveUserDeckNumber(int number)
    {
        // Only existing decks are accepted, and any accepted number becomes current. Only numbers
        // up to 3 are saved, so a higher deck stays selected only until the next initialization.
        if (TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.MonsterCardDecks.ContainsKey(number))
        {
            m_currentSelectedDeckNumber = number;
            if (number <= 3)
                UnityEngine.PlayerPrefs.SetInt(string.Format("{0}_userdecknumber", TMonoSingleton<UserManager>.Instance.Nickname), number);

        }
    }

    #endregion

    #region Friend's monster card

    /// <summary>
    /// A borrowed card that the average, highest-grade and slot queries count alongside the current
    /// deck.
    /// </summary>
    ClientMonsterCard m_friendMonsterCard;
    ulong m_friendMonsterCardOwnerUid;

    public ClientMonsterCard FriendMonsterCard { get { return m_friendMonsterCard; } }
    public ulong FriendMonsterCardOwnerUid { get { return m_friendMonsterCardOwnerUid; } }

    public void SetFriendMonsterCard(ClientMonsterCard monsterCard, ulong ownerUid)
    {
        m_friendMonsterCard = monsterCard;
        m_friendMonsterCardOwnerUid = ownerUid;
    }

    public void RemoveCurrentFriendMonsterCard()
    {
        m_friendMonsterCard = null;
        // Owner id 0 stands for no friend card.
        m_friendMonsterCardOwnerUid = 0;
    }

    #endregion

	#region Slot condition

    /// <summary>
    /// Passes when the total CardCost of the filled slots does not exceed the card_cost allowed at
    /// the user's level. For example, costs 5, 7 and 6 pass against a limit of 18 and fail against
    /// 17. The friend card is not counted. A missing deck gives a null list, a total of 0 and a
    /// pass.
    /// </summary>
    public bool CheckPossibleJoinDungeonCurrentDeckMonsterCardCost()
    {
        List<ClientMonsterCard> monsterCards = GetCurrentDeckCards();
        int cost = TMonoSingleton<LogicDataManager>.Instance.AccountDataStorage.AccountDataDict[TMonoSingleton<UserManager>.Instance.Level].card_cost;
        int cardCost = 0;
        for (int i = 0; monsterCards != null && i < monsterCards.Count; i++)
            if (monsterCards[i] != null)
                cardCost += monsterCards[i].CardCost;

        return cardCost > cost ? false : true;
    }

	#endregion

    /// <summary>
    /// Shows the busy indicator and hides it on both outcomes. Success and failure both call
    /// taskDone with an empty string, so the string alone cannot tell them apart.
    /// </summary>
    public void ReqeustEquipEquipment(ClientMonsterCard monsterCard, DCClient.Data.EquipmentItem equipment, System.Action<string> taskDone)
    {
        UIIndicator.Display(true);
        EquipmentEquipRequest request = new EquipmentEquipRequest();
        request.equipId = equipment.EquipmentId;
        request.monsterCardId = monsterCard.UniqueId;
        TMonoSingleton<NetworkManager>.Instance.RequestMessage(request, () =>
        {
            // The card's previous equipment is removed from ItemBag before the new item is
            // attached and flagged as equipped.
            if (monsterCard.Equipment != null)
                TMonoSingleton<UserManager>.Instance.ItemBag.RemoveEquipment(monsterCard.Equipment);

            monsterCard.UpdateEquipment(equipment);
            equipment.Equipped = true;
            taskDone(string.Empty);

            UIIndicator.Display(false);
        }, (error) =>
        {
            taskDone(string.Empty);

            UIIndicator.Display(false);
        });
    }
}
