using System.Collections.Generic;

namespace WelriMex.Logic
{
	public static class RewardResultInfoExtension
	{
		/// <summary>
		/// One entry per reward the result holds: each currency above 0, then one per monster card,
		/// item and equipment in list order, so the list-typed entries line up with their lists.
		/// </summary>
		public static List<RewardType> GetRewardTypes(this RewardResultInfo resultInfo)
		{
			List<RewardType> rewardTypes = new List<RewardType>();

			if (resultInfo.gold > 0) rewardTypes.Add(RewardType.kGold);
			if (resultInfo.cash > 0) rewardTypes.Add(RewardType.kCash);
			if (resultInfo.stamina > 0) rewardTypes.Add(RewardType.kStamina);
			if (resultInfo.friendPoint > 0) rewardTypes.Add(RewardType.kFriendPoint);
			if (resultInfo.guildPoint > 0) rewardTypes.Add(RewardType.kGuildPoint);

			addTypes(rewardTypes, resultInfo.monsterCardList, RewardType.kMonsterCard);
			addTypes(rewardTypes, resultInfo.itemList, RewardType.kItem);
			addTypes(rewardTypes, resultInfo.equipmentList, RewardType.kEquipment);

			return rewardTypes;
		}

		static void addTypes<T>(List<RewardType> rewardTypes, List<T> list, RewardType type)
		{
			if (list == null)
				return;

			for (int i = 0; i < list.Count; i++)
			{
				rewardTypes.Add(type);
			}
		}
	}
}
