namespace WelriMex.Logic
{
	/// <summary>
	/// The values leave a gap: web is 1 and letter is 11.
	/// </summary>
	public enum EventType
	{
		kInvalid = 0,
		kWeb = 1,							// 웹 이벤트
		kLetter = 11,						// 레터 이벤트
	}
}
