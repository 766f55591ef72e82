/*
 * Episode modes: invalid (0), normal (1) and hard (2).
 */
namespace WelriMex.Logic
{
	public enum EpisodeModeType
	{
		kInvalid = 0,
		kNormal,
		kHard,
	}
}
