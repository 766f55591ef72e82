namespace CodeStage.AdvancedFPSCounter
{
	//
	// Summary:
	//     Represents levels of FPS quality.
	public enum FPSLevel : byte
	{
		//
		// Summary:
		//     The normal FPS level.
		Normal = 0,
		//
		// Summary:
		//     The FPS level that have reached the Warning threshold.
		Warning = 1,
		//
		// Summary:
		//     The FPS level that have reached the Critical threshold.
		Critical = 2,
	}
}
