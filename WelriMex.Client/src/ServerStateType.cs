/// <summary>
/// Server states: kInvalid (0), then live, maintenance and close as 1 to 3.
/// </summary>
public enum ServerStateType
{
	kInvalid = 0,
	kLive,
	kMaintenance,
	kClose,
}
