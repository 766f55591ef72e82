namespace CodeStage.AdvancedFPSCounter.Labels
{
	//
	// Summary:
	//     Represents each possbile text anchor / pivot / position on the screen.
	public enum LabelAnchor : byte
	{
		//
		// Summary:
		//     Upper left screen corner
		UpperLeft = 0,
		//
		// Summary:
		//     Upper right screen corner
		UpperRight = 1,
		//
		// Summary:
		//     Lower left screen corner
		LowerLeft = 2,
		//
		// Summary:
		//     Lower right screen corner
		LowerRight = 3,
		//
		// Summary:
		//     Upper center of the screen
		UpperCenter = 4,
		//
		// Summary:
		//     Lower center of the screen
		LowerCenter = 5,
	}
}
