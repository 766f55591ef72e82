/*
 * Exploration states with explicit values, from kInvalid (0) to kWaitAdvent (3).
 */
namespace WelriMex.Logic
{
	public enum ExploreState
	{
		kInvalid = 0,
		kOpen = 1,
		kInProgress = 2,
		kWaitAdvent = 3,
	}
}
