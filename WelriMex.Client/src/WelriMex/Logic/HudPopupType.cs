namespace WelriMex.Logic
{
	/// <summary>
	/// This enum has no zero member, so default(HudPopupType) is 0, which matches no member.
	/// </summary>
	public enum HudPopupType
	{
		kNotice = 1,							// dcbrave-master/Codes/ServerNotice.cs - UI.ServerNotice 상속 클래스
		kEventNotice = 2,						// dcbrave-master/Codes/EventNotice.cs - UI.ServerNotice 상속 클래스		
	}
}
