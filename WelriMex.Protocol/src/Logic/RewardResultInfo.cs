/*
 * Bundles the rewards of an in-game result as a protobuf message. Add merges another result into
 * this one by summing the counters, appending the lists and taking the other side's userInfo when
 * it has one.
 */
using System.Collections.Generic;
using ProtoBuf;

using WelriMex.Data;


//InGame Protocol

namespace WelriMex.Logic
{
	[ProtoContract]
	public class RewardResultInfo {
		[ProtoMember(1)] public int gold;
		[ProtoMember(2)] public int cash;
		[ProtoMember(3)] public int stamina;
		[ProtoMember(4)] public int friendPoint;
		[ProtoMember(5)] public List<ItemInfo> itemList;
		[ProtoMember(6)] public UserBasicInfo userInfo;
		[ProtoMember(7)] public List<CharacterInfo> characterList;
		[ProtoMember(8)] public List<MonsterCardInfo> monsterCardList;
		[ProtoMember(9)] public List<EquipmentInfo> equipmentList;
		[ProtoMember(10)] public int guildPoint;

		/// <summary>
		/// Example: gold 100 plus 50 gives 150. All four lists must be non-null on both sides, or
		/// AddRange throws. The int sums are not range-checked.
		/// </summary>
		public void Add(RewardResultInfo rewardResult) {
			this.gold += rewardResult.gold;
			this.cash += rewardResult.cash;
			this.stamina += rewardResult.stamina;
			this.friendPoint += rewardResult.friendPoint;

			this.itemList.AddRange(rewardResult.itemList);
			this.characterList.AddRange(rewardResult.characterList);
			this.monsterCardList.AddRange(rewardResult.monsterCardList);
			this.equipmentList.AddRange(rewardResult.equipmentList);
			this.guildPoint += rewardResult.guildPoint;

			// A null userInfo in the argument keeps the current one, so after several calls the
			// last non-null userInfo is kept.
			if (rewardResult.userInfo != null) {
				this.userInfo = rewardResult.userInfo;
			}
		}
	}
}
