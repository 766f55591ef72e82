/*
 * Attendance kinds: kInvalid (0), then repeat, once and event as 1 to 3.
 */
namespace WelriMex.Logic
{
	public enum AttendanceType
	{
		kInvalid = 0,
		kRepeat,
		kOnce,
		kEvent,
	}
}
