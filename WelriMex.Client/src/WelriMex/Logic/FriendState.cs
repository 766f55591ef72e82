namespace WelriMex.Logic
{
	/// <summary>
	/// States run from 1 (kRequested) to 5 (kDeleted) by position.
	/// </summary>
	public enum FriendState
	{
		kInvalid = 0,
		kRequested,					// 신청 됨(상대방의 승인을 기다리는 상태)
		kWaitAccept,				// 승인 대기중
		kAccepted,					// 승인 되었음
		kRejected,					// 승인을 거부함.
		kDeleted,					// 삭제됨(이릍 테이블에 존재하는 친구삭제 이벤트 목록에서 삭제됨)
	}
}
