public static class GameDefine
{
	/// <summary>
	/// Button indexes that the alert popup reports: cancel 0, okay 1.
	/// </summary>
	public enum POPUP_BUTTON_INDEX
	{
		Cancel = 0,
		Confirm = 1,
	}
}
