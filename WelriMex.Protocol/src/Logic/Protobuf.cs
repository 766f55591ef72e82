/*
 * Defines the protobuf-net message contracts for player, card, store, event, mission, PVP, mail
 * and reward data. Each member is bound to a fixed tag number, and that tag, not the member name,
 * identifies it on the wire. HelperEncdInfo and RewardBoxInfo can also turn themselves into a
 * string and back: they serialize through ProtobuffUtil and pass the bytes through
 * HttpBinaryEncodingUtility's Base64Url helpers, and their decode methods return null instead of
 * throwing. PlayerInfo.FromRawInfo is the one conversion between types. It takes a PlayerRawInfo
 * holding every character, card, deck, spinboard and equipment entry, and keeps only the entries
 * tied to one deck, the current character and spinboard, and the profile card. Nested contracts
 * such as MonsterCardInfo, EquipmentInfo and RewardInfo are reused inside several others.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using WelriMex.Data;

namespace WelriMex.Logic{
    /// <summary>
    /// Holds a list of helper entries plus an expiry and a counter, and round-trips as one string
    /// through DBEncode and DBDecode rather than member by member.
    /// </summary>
    [ProtoContract()]
    public class HelperEncdInfo{
        /// <summary>
        /// This field has no initializer, so a freshly constructed instance has null here until the
        /// list is assigned.
        /// </summary>
        [ProtoMember(1)] public List<HelperInfo> helpers; //[protobuff] helper infos list
        /// <summary>
        /// new DateTime() equals DateTime.MinValue, so an instance whose expiry was never set
        /// carries the earliest possible date and compares as earlier than any real date.
        /// </summary>
        [ProtoMember(2)] public DateTime expire = new DateTime(); //[protobuff(DateTime)] expire day
        [ProtoMember(3)] public int refreshCount = 0; //[protobuff] refresh count of day
        /*
        encode / decode function
        */
        public string  DBEncode(){
            // The whole object, including the helper list, expiry and counter, is serialized by
            // ProtobuffUtil, and the bytes are then turned into a string by the Base64Url helper.
            // DBDecode undoes the same two steps in the opposite order, so both methods must keep
            // using the matching pair of helpers.
            var encodedBytes = ProtobuffUtil<HelperEncdInfo>.Serialize(this);
            string encodedString = HttpBinaryEncodingUtility.ToBase64UrlString(encodedBytes);
            return encodedString;
        }
        /// <summary>
        /// Returns null for the empty string and for any input whose decoding or deserialization
        /// throws, so a null result does not tell the caller which of those cases happened.
        /// </summary>
        public static HelperEncdInfo DBDecode(string encodedString){
            // The empty-string check returns before any decoding is attempted. A null argument is
            // not equal to "" and so goes on into the try block.
            if ("" == encodedString){ return null; }
            // The bare catch swallows every exception type from both steps, not only format
            // errors.
            try{
                byte[] encodedBytes = HttpBinaryEncodingUtility.FromBase64UrlString(encodedString);
                // The local variable shares the class name. Where it is used as a value it refers
                // to the variable, while the generic argument still names the type.
                HelperEncdInfo HelperEncdInfo = ProtobuffUtil<HelperEncdInfo>.Deserialize(encodedBytes);
                return HelperEncdInfo;
            }catch{ return null; }
        }
    }

    /// <summary>
    /// One helper entry: a player's uid and nickname, the card shown on their profile together with
    /// that card's equipment, and a helper type number.
    /// </summary>
    [ProtoContract()]
    public class HelperInfo{
        [ProtoMember(1)] public ulong uid = 0; //[protobuff(Player)] uid
        [ProtoMember(2)] public string nickname; //[protobuff(Player)] nickname
        [ProtoMember(3)] public MonsterCardInfo profileMonster; //[protobuff(MonsterCardInfo)] profile monstercardinfo
        [ProtoMember(4)] public int helperType = 0; //[protobuff(HelperType)] request helper type
        [ProtoMember(5)] public EquipmentInfo equipInfo; //[protobuff(EquipmentInfo)] profile monstercard's equipment info
    }

    /// <summary>
    /// A data id paired with a count.
    /// </summary>
    [ProtoContract()]
    public class ItemInfo{
		/// <summary>
		/// Declaring the two-argument constructor removes C#'s implicit parameterless one. This
		/// empty constructor lets code create an ItemInfo with no arguments, leaving both values at
		/// zero until they are set.
		/// </summary>
		public ItemInfo () {}
        public ItemInfo (uint inId, uint inCount) {
			dataId = inId;
			count = inCount;
		}
        [ProtoMember(1)] public uint dataId { get; set; } 				//[protobuff]
        [ProtoMember(2)] public uint count { get; set; } 	//[protobuff]
    }

    /// <summary>
    /// Carries a login event's texts, one reward given by type, id and amount, and time limits in
    /// two forms: long timestamps and separate uint start and end times, plus a list of weekday
    /// numbers. How these limits combine is decided by whatever code reads them.
    /// </summary>
    [ProtoContract()]
    public class LoginEventInfo{
        [ProtoMember(1)] public ulong eventId { get; set; }        //[protobuff]
        [ProtoMember(2)] public string title { get; set; }        //[protobuff]
        [ProtoMember(3)] public string message { get; set; }        //[protobuff]
        [ProtoMember(4)] public string popup { get; set; }        //[protobuff]
        [ProtoMember(5)] public uint rewardType { get; set; }        //[protobuff(RewardType)]
        [ProtoMember(6)] public uint rewardId { get; set; }        //[protobuff]
        [ProtoMember(7)] public uint rewardAmount { get; set; }        //[protobuff]
        [ProtoMember(8)] public long startTimestamp { get; set; }        //[protobuff]
        [ProtoMember(9)] public long endTimestamp { get; set; }        //[protobuff]
        [ProtoMember(10)] public uint startTime { get; set; }        //[protobuff]
        [ProtoMember(11)] public uint endTime { get; set; }        //[protobuff]
        [ProtoMember(12)] public string processId { get; set; }        //[protobuff]
        [ProtoMember(13)] public uint mailLimit { get; set; }        //[protobuff]
        /// <summary>
        /// dayOfWeeks is a public field while the other members are properties. Both kinds are
        /// serialized, because each carries a ProtoMember tag.
        /// </summary>
        [ProtoMember(14)] public List<int> dayOfWeeks;        //[protobuff]
    }

    /// <summary>
    /// Pairs an eventId with a lastCheck time.
    /// </summary>
    [ProtoContract()]
    public class LoginEventReceiveInfo{
        [ProtoMember(1)] public ulong eventId { get; set; }        //[protobuff]
        [ProtoMember(2)] public long lastCheck { get; set; }        //[protobuff]
    }

    /// <summary>
    /// Tracks a mission's progress. currentValue and clearValue are two separate numbers and
    /// isCleared is its own flag, so nothing in this type keeps isCleared in step with them.
    /// </summary>
    [ProtoContract()]
    public class MissionInfo{
        [ProtoMember(1)] public uint missionId { get; set; }        //[protobuff]
        [ProtoMember(2)] public uint missionType { get; set; }        //[protobuff]
        [ProtoMember(3)] public uint missionClearType { get; set; }        //[protobuff]
        [ProtoMember(4)] public uint targetId1 { get; set; }        //[protobuff]
        [ProtoMember(5)] public uint targetId2 { get; set; }        //[protobuff]
        [ProtoMember(6)] public uint clearValue { get; set; }        //[protobuff]
        [ProtoMember(7)] public uint currentValue { get; set; }        //[protobuff]
        [ProtoMember(8)] public bool isCleared { get; set; }        //[protobuff]
        [ProtoMember(9)] public long expireTimestamp { get; set; }        //[protobuff]
    }

    [ProtoContract()]
    public class MonsterCardCollectionInfo{
        [ProtoMember(1)] public uint dataId { get; set; }
    }
    
    [ProtoContract()]
    public class MonsterCardCollectionLevelInfo{
        [ProtoMember(1)] public uint dataId { get; set; }
        [ProtoMember(2)] public uint grade { get; set; }
    }
    
    /// <summary>
    /// One deck entry linking a deckId to a cardId. FromRawInfo selects entries by deckId and then
    /// keeps only the cards whose cardId appears among them.
    /// </summary>
    [ProtoContract()]
    public class MonsterCardDeckInfo{
        [ProtoMember(1)] public uint deckId { get; set; }     					//[protobuff]
        [ProtoMember(2)] public uint symbol { get; set; } 		    			//[protobuff(int)]
        [ProtoMember(3)] public ulong cardId { get; set; } 						//[protobuff]
        [ProtoMember(4)] public long equipTimestamp { get; set; }             	//[protobuff
    }

    /// <summary>
    /// equip is the value FromRawInfo compares with EquipmentInfo.equipId when it decides which
    /// equipment to keep alongside the kept cards.
    /// </summary>
    [ProtoContract()]
    public class MonsterCardInfo{
        [ProtoMember(1)] public ulong cardId { get; set; } 				//[protobuff]
        [ProtoMember(2)] public uint dataId { get; set; } 				//[protobuff]
        [ProtoMember(3)] public uint grade { get; set; } 				//[protobuff]
        [ProtoMember(4)] public uint level { get; set; } 				//[protobuff]
        [ProtoMember(5)] public uint exp { get; set; } 					//[protobuff]
        [ProtoMember(6)] public ulong explore { get; set; } 			//[protobuff]
        [ProtoMember(7)] public ulong equip { get; set; } 				//[protobuff]
        [ProtoMember(8)] public uint activeSkillLevel { get; set; } 	//[protobuff]
        [ProtoMember(9)] public bool cardLock { get; set; } 			//[protobuff]
    }

    /// <summary>
    /// Mixes float life and defence properties with int atk and def fields, each under its own tag.
    /// rewardBox nests a RewardBoxInfo object directly, not its encoded string.
    /// </summary>
    [ProtoContract()]
    public class MonsterInfo{
        [ProtoMember(1)] public int dataId { get; set; }        //[protobuff]
        [ProtoMember(2)] public float life { get; set; }        //[protobuff]
        [ProtoMember(3)] public float defence { get; set; }        //[protobuff]
        [ProtoMember(4)] public RewardBoxInfo rewardBox;        //[protobuff]
        [ProtoMember(5)] public int pos = 0;
        [ProtoMember(6)] public int atk = 0;	// hp attack power
        [ProtoMember(7)] public int def = 0;	// hp defend power
    }

    /// <summary>
    /// A reduced player profile. Unlike PlayerRawInfo, its lists hold only the entries FromRawInfo
    /// picks for one deck, one character and one spinboard.
    /// </summary>
    [ProtoContract()]
    public class PlayerInfo{
        [ProtoMember(1)] public ulong uid = 0; //[protobuff]
        [ProtoMember(2)] public string nickname; //[protobuff]
        [ProtoMember(3)] public uint level = 0; //[protobuff]
        [ProtoMember(4)] public List<CharacterInfo> characterInfos;   //[protobuff]
        [ProtoMember(5)] public List<MonsterCardInfo> monsterCardInfos; //[protobuff]
        [ProtoMember(6)] public List<MonsterCardDeckInfo> monsterCardDeckInfos;   //[protobuff]
        [ProtoMember(7)] public List<SpinboardInfo> spinboardInfos;//[protobuff]
        [ProtoMember(8)] public ulong currentCharacterId = 0; //[protobuff]
        [ProtoMember(9)] public ulong currentSpinboardId = 0; //[protobuff]
        [ProtoMember(10)] public uint currentDeckId = 0; //[protobuff]
        [ProtoMember(11)] public ulong profileMonsterCardId = 0; //[protobuff]
        [ProtoMember(12)] public long lastRequestTime = 0; //[protobuff]
        [ProtoMember(13)] public List<EquipmentInfo> equipmentInfos; //[protobuff]
        /// <summary>
        /// Requires rawInfo.userInfo and all five raw lists to be non-null, since each is
        /// dereferenced without a check and a null one throws NullReferenceException. The deckId
        /// argument, not any value in userInfo, selects the deck. Each filter below reads the
        /// result of an earlier one, so the order of the assignments matters.
        /// </summary>
        public static PlayerInfo FromRawInfo(PlayerRawInfo rawInfo, uint deckId){
            PlayerInfo info = new PlayerInfo();
            info.uid = rawInfo.userInfo.uid;
            info.level = rawInfo.userInfo.level;
            info.nickname = rawInfo.userInfo.nickname;
            info.currentCharacterId = rawInfo.userInfo.gameCharacter;
            info.currentSpinboardId = rawInfo.userInfo.spinboard;
            info.currentDeckId = deckId;
            // List.Find returns null when no character matches the current id. The list is still
            // created with that single null element rather than left empty.
            info.characterInfos = new List<CharacterInfo>{ rawInfo.characterInfos.Find(x=>x.characterId == rawInfo.userInfo.gameCharacter) };
            // This must run before the card filter below, which reads info.monsterCardDeckInfos.
            // Duplicate deck entries are all kept.
            info.monsterCardDeckInfos = rawInfo.monsterCardDeckInfos.FindAll(x=>x.deckId == info.currentDeckId);
            // Keeps each raw card whose cardId appears in at least one entry of the chosen deck,
            // in the raw list's order. For example, deck entries with cardIds 10 and 11 keep cards
            // 10 and 11 and drop card 12. Every card scans all deck entries, so the cost grows
            // with the product of the two list sizes.
            info.monsterCardInfos = rawInfo.monsterCardInfos.FindAll(x=>info.monsterCardDeckInfos.Find(y=>y.cardId == x.cardId) != null);
            // When the profile card is not already among the deck cards, it is appended after
            // them. The list can therefore hold one card that belongs to no entry of the chosen
            // deck.
            if(info.monsterCardInfos.Find(x=>x.cardId == rawInfo.userInfo.profileMonsterCard) == null){
                // If the profile card id is not in the raw card list, Find returns null and no
                // entry is added.
                MonsterCardInfo profileCard = rawInfo.monsterCardInfos.Find(x => x.cardId == rawInfo.userInfo.profileMonsterCard);
                if(profileCard != null){ info.monsterCardInfos.Add(profileCard); }
            }
            // As with characterInfos, a spinboard id with no match yields a one-element list
            // holding null.
            info.spinboardInfos = new List<SpinboardInfo>{ rawInfo.spinboardInfos.Find(x=>x.spinboardId == info.currentSpinboardId) };
            info.profileMonsterCardId = rawInfo.userInfo.profileMonsterCard;
            info.lastRequestTime = rawInfo.userInfo.lastRequestTime;
            // This runs after the profile card may have been appended, so that card's equipment is
            // kept too. An equipment entry is kept when its equipId equals the equip value of any
            // kept card. For example, kept cards with equip 5 and 7 keep the equipment with
            // equipId 5 and 7 and drop the rest.
            info.equipmentInfos = rawInfo.equipmentInfos.FindAll(x => info.monsterCardInfos.Find(y => y.equip == x.equipId) != null);
            return info;
        }
    }

    /// <summary>
    /// The full, unfiltered player data that FromRawInfo reduces. It has no uid, level or nickname
    /// members of its own; FromRawInfo reads them from userInfo.
    /// </summary>
    [ProtoContract()]
    public class PlayerRawInfo{
        [ProtoMember(1)] public UserBasicInfo userInfo;
        [ProtoMember(2)] public List<CharacterInfo> characterInfos;     
        [ProtoMember(3)] public List<MonsterCardInfo> monsterCardInfos;
        [ProtoMember(4)] public List<MonsterCardDeckInfo> monsterCardDeckInfos;     
        [ProtoMember(5)] public List<SpinboardInfo> spinboardInfos;
        [ProtoMember(6)] public List<EquipmentInfo> equipmentInfos;
    }
    
    /// <summary>
    /// A per-package purchase count with the time of the last purchase as a long.
    /// </summary>
    [ProtoContract()]
    public class PackagePurchaseInfo{
        [ProtoMember(1)] public uint packageId { get; set; } 				//[protobuff(StorePackageInfoP.dataId)]
        [ProtoMember(2)] public uint count { get; set; } 		                //[protobuff]
        [ProtoMember(3)] public long lastPurchasedDate { get; set; } 		    //[protobuff]
    }

    /// <summary>
    /// A package with a count and a start and end date held as long values.
    /// </summary>
    [ProtoContract()]
    public class PackageInstanceInfo{
        [ProtoMember(1)] public uint packageId { get; set; } 				//[protobuff(StorePackageInfoP.dataId)]
        [ProtoMember(2)] public uint count { get; set; } 		                //[protobuff]
        [ProtoMember(3)] public long startDate { get; set; } 		    		//[protobuff]
        [ProtoMember(4)] public long endDate { get; set; } 		    			//[protobuff]
    }

    /// <summary>
    /// Keeps two separate windows, one for the event and one for its reward, each as a pair of long
    /// timestamps.
    /// </summary>
    [ProtoContract()]
    public class PurchaseEventGroupInfo{
        [ProtoMember(1)] public ulong eventGroupId { get; set; }			//[protobuff]
        [ProtoMember(2)] public long eventStartTimestamp { get; set; }		//[protobuff]
        [ProtoMember(3)] public long eventEndTimestamp { get; set; }		//[protobuff]
        [ProtoMember(4)] public long rewardStartTimestamp { get; set; }		//[protobuff]
        [ProtoMember(5)] public long rewardEndTimestamp { get; set; }		//[protobuff]
    }

    /// <summary>
    /// Each event carries an eventGroupId, the same member name PurchaseEventGroupInfo and
    /// PurchaseEventReceiveInfo hold, alongside its own price pair, texts and reward.
    /// </summary>
    [ProtoContract()]
    public class PurchaseEventInfo{
        [ProtoMember(1)] public ulong eventId { get; set; }			//[protobuff]
        [ProtoMember(2)] public ulong eventGroupId { get; set; }			//[protobuff]
        [ProtoMember(3)] public int startPrice { get; set; }			//[protobuff]
        [ProtoMember(4)] public int endPrice { get; set; }			//[protobuff]
        [ProtoMember(5)] public string title { get; set; }		//[protobuff]
        [ProtoMember(6)] public string message { get; set; }		//[protobuff]
        [ProtoMember(7)] public string popup { get; set; }		//[protobuff]
        [ProtoMember(8)] public uint rewardType { get; set; }		//[protobuff(RewardType)]
        [ProtoMember(9)] public uint rewardId { get; set; } 		//[protobuff]
        [ProtoMember(10)] public uint rewardAmount { get; set; } 	//[protobuff]
        [ProtoMember(11)] public string processId { get; set; }	//[protobuff]
        [ProtoMember(12)] public uint mailLimit { get; set; }		//[protobuff]
    }

    [ProtoContract()]
    public class PurchaseEventReceiveInfo{        
        [ProtoMember(1)] public ulong eventGroupId { get; set; }		//[protobuff]
        [ProtoMember(2)] public ulong eventId { get; set; }			//[protobuff]
    }

    /// <summary>
    /// platform and status are plain uint codes, and no mapping to named values is declared here.
    /// </summary>
    [ProtoContract()]
    public class PurchaseTransactionInfo{
        [ProtoMember(1)] public ulong transactionIndex { get; set; }		//[protobuff]
        [ProtoMember(2)] public string developerPayload { get; set; }		//[protobuff]
        [ProtoMember(3)] public uint purchaseId { get; set; }			//[protobuff]
        [ProtoMember(4)] public uint platform { get; set; } 			//[protobuff]
        [ProtoMember(5)] public long startTimestamp { get; set; } 	    //[protobuff]
        [ProtoMember(6)] public long finishTimestamp { get; set; }		//[protobuff]
        [ProtoMember(7)] public uint status { get; set; } 	            //[protobuff]
    }

    /// <summary>
    /// Counts results in two pairs, win and lose next to defence_win and defence_lose, each under
    /// its own tag, along with stamina and its last update time.
    /// </summary>
    [ProtoContract()]
    public class PVPInfo{
        [ProtoMember(1)] public uint stamina { get; set; }     					//[protobuff]
        [ProtoMember(2)] public long lastStaminaUpdateTimestamp { get; set; } 	//[protobuff]
        [ProtoMember(3)] public long lastClearTime { get; set; } 				//[protobuff]
        [ProtoMember(4)] public uint win { get; set; } 							//[protobuff]
        [ProtoMember(5)] public uint lose { get; set; } 						//[protobuff]
        [ProtoMember(6)] public uint continuous { get; set; } 					//[protobuff]
        [ProtoMember(7)] public uint point { get; set; } 						//[protobuff]
        [ProtoMember(8)] public uint week { get; set; } 						//[protobuff]
        [ProtoMember(9)] public long matchingAvailableTime { get; set; }		//[protobuff]
        [ProtoMember(10)] public uint defence_win { get; set; }		            //[protobuff]
        [ProtoMember(11)] public uint defence_lose { get; set; }		        //[protobuff]
        [ProtoMember(12)] public ulong uid { get; set; }		                //[protobuff]
    }

    /// <summary>
    /// Holds card, deck and equipment lists like PlayerInfo, but under different tag numbers, so
    /// the two types do not share a wire layout.
    /// </summary>
    [ProtoContract()]
    public class PVPMatchInfo{
        [ProtoMember(1)] public ulong uid = 0; //[protobuff]
        [ProtoMember(2)] public string nickname; //[protobuff]
        [ProtoMember(3)] public uint level = 0; //[protobuff]
        [ProtoMember(4)] public List<MonsterCardInfo> monsterCardInfos; //[protobuff]
        [ProtoMember(5)] public List<MonsterCardDeckInfo> monsterCardDeckInfos;   //[protobuff]
        [ProtoMember(6)] public ulong profileMonsterCardId = 0; //[protobuff]
        [ProtoMember(7)] public List<EquipmentInfo> equipmentInfos; //[protobuff]
        [ProtoMember(8)] public ulong matchId = 0; //[protobuff]
        [ProtoMember(9)] public uint rematch = 0; //[protobuff]
        [ProtoMember(10)] public long expireTimestamp = 0; //[protobuff]
    }

    /// <summary>
    /// ranking is a signed long while score is uint, and scoreFactor is stored as a separate
    /// double.
    /// </summary>
    [ProtoContract()]
    public class RankingInfo{
        [ProtoMember(1)] public ulong uid { get; set; } 			//[protobuff]
        [ProtoMember(2)] public long ranking { get; set; } 			//[protobuff]
        [ProtoMember(3)] public uint score { get; set; } 			//[protobuff]
        [ProtoMember(4)] public double scoreFactor { get; set; } 	//[protobuff]
    }

    /// <summary>
    /// A reward record with its give and reward triples, a mail flag value, insert and check times,
    /// and its own rewardContentIndex.
    /// </summary>
    [ProtoContract()]
    public class RewardContentInfo{
        [ProtoMember(1)] public ulong uid = 0;
        [ProtoMember(2)] public uint giveType = 0;
        [ProtoMember(3)] public uint giveValue = 0;
        [ProtoMember(4)] public uint rewardType = 0;
        [ProtoMember(5)] public uint rewardId = 0;
        [ProtoMember(6)] public uint rewardAmount = 0;
        [ProtoMember(7)] public uint mail = 0;
        [ProtoMember(8)] public long insertDate = 0;
        [ProtoMember(9)] public long lastCheck = 0;
        [ProtoMember(10)] public uint packageId = 0;
        [ProtoMember(11)] public string processId;
        [ProtoMember(12)] public ulong rewardContentIndex = 0;
    }

    /// <summary>
    /// spinboardId is the value FromRawInfo compares with userInfo.spinboard when it picks the
    /// current spinboard.
    /// </summary>
    [ProtoContract()]
    public class SpinboardInfo{
        [ProtoMember(1)] public ulong spinboardId;		//[protobuff]
        [ProtoMember(2)] public uint dataId;			//[protobuff]
        [ProtoMember(3)] public uint level;			//[protobuff]
    }
    
    /// <summary>
    /// Keeps start, end and available times as three separate long values; iapId and priority are
    /// plain numbers.
    /// </summary>
    [ProtoContract()]
    public class StorePackageInfo{
        [ProtoMember(1)] public uint packageId; //[protobuff]
        [ProtoMember(2)] public string name; //[protobuff]
        [ProtoMember(3)] public string desc; //[protobuff]
        [ProtoMember(4)] public uint tabType; //[protobuff]
        [ProtoMember(5)] public uint buyType; //[protobuff]
        [ProtoMember(6)] public uint buyValue; //[protobuff]
        [ProtoMember(7)] public uint buyCount; //[protobuff]
        [ProtoMember(8)] public string productImg; //[protobuff]
        [ProtoMember(9)] public string popupImg; //[protobuff]
        [ProtoMember(10)] public long startTimestamp; //[protobuff]
        [ProtoMember(11)] public long endTimestamp; //[protobuff]
        [ProtoMember(12)] public long availableTimestamp; //[protobuff]
        [ProtoMember(13)] public uint iapId; //[protobuff]
        [ProtoMember(14)] public uint priority;
    }

    [ProtoContract()]
    public class StoreSummonFreeInfo{
        [ProtoMember(1)] public uint storeSummonId { get; set; } 				//[protobuff(StorePackageInfoP.dataId)]
        [ProtoMember(2)] public uint button { get; set; } 		                //[protobuff]
        [ProtoMember(3)] public long availableTime { get; set; } 		    		//[protobuff]
    }

    /// <summary>
    /// stockList nests StoreSummonStockInfo entries, while buttonNum is stored as a separate count,
    /// so this type does not keep the two equal.
    /// </summary>
    [ProtoContract()]
    public class StoreSummonInfo{
        [ProtoMember(1)] public uint storeId;					//[protobuff]
        [ProtoMember(2)] public List<StoreSummonStockInfo> stockList;		//[protobuff]
        [ProtoMember(3)] public long startTimestamp;			//[protobuff]
        [ProtoMember(4)] public long endTimestamp;			//[protobuff]
        [ProtoMember(5)] public uint priority;				//[protobuff]
        [ProtoMember(6)] public uint buttonNum;				//[protobuff]
        [ProtoMember(7)] public uint productType;				//[protobuff]
        [ProtoMember(8)] public string name;					//[protobuff]
        [ProtoMember(9)] public string promoImg;				//[protobuff]
    }

    /// <summary>
    /// The member name freeAvaialableTimestamp is spelled as shown and must stay so for code that
    /// uses it. Renaming it would not change the wire data, which is identified by tag 5.
    /// </summary>
    [ProtoContract()]
    public class StoreSummonStockInfo{
        [ProtoMember(1)] public uint costType;				//[protobuff(CostType)]
        [ProtoMember(2)] public uint costValue;               //[protobuff]
        [ProtoMember(3)] public uint button;                  //[protobuff]
        [ProtoMember(4)] public bool freeable;                //[protobuff]
        [ProtoMember(5)] public long freeAvaialableTimestamp;     //[protobuff]
    }

    /// <summary>
    /// Uses the same time-limit shape as LoginEventInfo, with long timestamps, uint start and end
    /// times and a weekday list, but as fields. optionType and optionValue take the place of the
    /// reward members.
    /// </summary>
    [ProtoContract()]
    public class TimeEventInfo{
        [ProtoMember(1)] public ulong eventId;    		//[protobuff]
        [ProtoMember(2)] public uint optionType;			//[protobuf(TimeEventOptionType)]
        [ProtoMember(3)] public uint optionValue;           //[protobuff]
        [ProtoMember(4)] public long startTimestamp;        //[protobuff]
        [ProtoMember(5)] public long endTimestamp;          //[protobuff]
        [ProtoMember(6)] public uint startTime;             //[protobuff]
        [ProtoMember(7)] public uint endTime;               //[protobuff]
        [ProtoMember(8)] public string message;			//[protobuff]
        [ProtoMember(9)] public string icon;				//[protobuff]
        [ProtoMember(10)] public List<int> dayOfWeeks;				//[protobuff]
    }

    [ProtoContract()]
    public class UserSkillInfo{
        [ProtoMember(1)] public uint skillId { get; set; }     					//[protobuff]
        [ProtoMember(2)] public uint level { get; set; } 		    			//[protobuff(int)]
    }

    /// <summary>
    /// title, message and popup each have a separate number (title_type, message_type, popup_type),
    /// and message_attr pairs with message_attr_type. reward nests one RewardInfo directly.
    /// </summary>
    [ProtoContract()]
    public class PostInfo{
        [ProtoMember(1)] public ulong postId = 0; //[protobuff]
        [ProtoMember(2)] public string title; //[protobuff]
        [ProtoMember(3)] public string message; //[protobuff]
        [ProtoMember(4)] public uint message_attr_type = 0; //[protobuff]
        [ProtoMember(5)] public string message_attr; //[protobuff]
        [ProtoMember(6)] public long sendDateTimestamp = 0; //[protobuff]
        [ProtoMember(7)] public long expireDateTimestamp = 0; //[protobuff]
        [ProtoMember(8)] public RewardInfo reward; //[protobuff]
        [ProtoMember(9)] public string processId; //[protobuff]
        [ProtoMember(10)] public ulong postJobId = 0; //[protobuff]
        [ProtoMember(11)] public ulong uid = 0;
        [ProtoMember(12)] public string popup;
        [ProtoMember(13)] public uint title_type = 0;
        [ProtoMember(14)] public uint message_type = 0;
        [ProtoMember(15)] public uint popup_type = 0;
    }

    /// <summary>
    /// Wraps a list of RewardInfo entries and, like HelperEncdInfo, can be turned into a string and
    /// back.
    /// </summary>
    [ProtoContract()]
    public class RewardBoxInfo{
        // <summary>
        // encode / decode function
        // </summary>
        [ProtoMember(1)] public List<RewardInfo> rewardList;
        
        /// <summary>
        /// Same two steps as HelperEncdInfo.DBEncode: serialize with ProtobuffUtil, then turn the
        /// bytes into a string with the Base64Url helper.
        /// </summary>
        public string  DBEncode(){
            var encodedBytes = ProtobuffUtil<RewardBoxInfo>.Serialize(this);
            string encodedString = HttpBinaryEncodingUtility.ToBase64UrlString(encodedBytes);
            return encodedString;
        }
        /// <summary>
        /// Unlike HelperEncdInfo.DBDecode, there is no empty-string check first. Every input, empty
        /// included, goes to the decoder, and any exception from either step is caught and turned
        /// into null.
        /// </summary>
        public static RewardBoxInfo DBDecode(string encodedString){
            try{
                byte[] encodedBytes = HttpBinaryEncodingUtility.FromBase64UrlString(encodedString);
                RewardBoxInfo RewardBoxInfo = ProtobuffUtil<RewardBoxInfo>.Deserialize(encodedBytes);
                return RewardBoxInfo;
            }catch{ return null; }
        }
    }

    /// <summary>
    /// Pairs the decoded reward box with a RewardResultInfo under tags 1 and 2.
    /// </summary>
    [ProtoContract()]
    public class RewardClaimResultInfo{
        [ProtoMember(1)] public RewardBoxInfo rewardBoxInfo;
        [ProtoMember(2)] public RewardResultInfo rewardResultInfo;
    }

    /// <summary>
    /// typeId is a ulong while rewardType and amount are signed ints, and parameter is a free-form
    /// string.
    /// </summary>
    [ProtoContract()]
    public class RewardInfo{
        [ProtoMember(1)] public int rewardType = 0;
        [ProtoMember(2)] public ulong typeId = 0;
        [ProtoMember(3)] public int amount = 0;
        [ProtoMember(4)] public string parameter;
    }
}
