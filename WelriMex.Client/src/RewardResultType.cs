/// <summary>
/// Reward result kinds numbered from Gold (0); Count is 8, the number of kinds.
/// </summary>
public enum RewardResultType
{
	Gold = 0,
	Cash,
	Stamina,
	FriendPoint,
	Item,
	Equipment,
	UserInfo,
	Character,
	Count,
}
