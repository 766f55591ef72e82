namespace WelriMex.Logic
{
	/// <summary>
	/// Values are implicit. kUserChat is 1 and kNotice is 4, so new kinds go at the end.
	/// </summary>
	public enum ChatType
	{
		kInvalid = 0,
		kUserChat,						// 유저가 작성한 채팅,
		kMonsterCardGet,				// 몬스터 카드 획득
		kEquipmentGet,					// 장비 획득
		kNotice,						// 정식으로 패치가 완료된 이후 통신사 보상 지급
	}
}
