/*
 * Wraps one PvP match entry with its ranking and point, and at construction turns the match's deck
 * slot records into a fixed four-slot list of client monster cards. Equipment is attached where
 * the match carries it, and empty slots are null.
 */
using System.Collections.Generic;
using WelriMex.Logic;

public class ClientPVPMatchData
{
	public PVPMatchInfo matchInfo;
	public long ranking;
	public uint point;
	public List<ClientMonsterCard> deckMonsterCards;
	
	public ClientPVPMatchData(PVPMatchInfo matchInfo, long ranking, uint point)
	{
		this.matchInfo = matchInfo;
		this.ranking = ranking;
		this.point = point;

		setDeckMonsterCards (matchInfo);
	}

	private void setDeckMonsterCards(PVPMatchInfo matchInfo)
	{
		// Slots are placed by symbol, so symbol 3 fills index 2. Symbols must run from 1 to 4. A
		// cardId of 0 leaves its slot null, and so does any slot that no record names.
		ClientMonsterCard[] tempArray = new ClientMonsterCard[4];
		for (int i=0; i < matchInfo.monsterCardDeckInfos.Count; ++i)
		{
			if (matchInfo.monsterCardDeckInfos[i].cardId != 0)
			{
				var monsterCardInfo = matchInfo.monsterCardInfos.Find(cardInfo => cardInfo.cardId == matchInfo.monsterCardDeckInfos[i].cardId);

				var clientMonsterCard = new ClientMonsterCard ((int)CardGradeType.kNormal, monsterCardInfo);

				if (matchInfo.equipmentInfos != null)
				{
					var equipmentInfo = matchInfo.equipmentInfos.Find(equipInfo => equipInfo.equipId == monsterCardInfo.equip);

					if (equipmentInfo != null)
					{
						clientMonsterCard.UpdateEquipment (equipmentInfo);
					}
				}
				
				tempArray[matchInfo.monsterCardDeckInfos[i].symbol - 1] = clientMonsterCard;
			}
			else
			{
				tempArray[matchInfo.monsterCardDeckInfos[i].symbol - 1] = null;
			}
		}

		deckMonsterCards = new List<ClientMonsterCard>();

		for (int i=0; i < tempArray.Length; ++i)
		{
			deckMonsterCards.Add(tempArray[i]);
		}
	}
}
