/// <summary>
/// Scene transition animations and scene types; transition values 3 and 4 are unused, and Count (7)
/// is one past the highest.
/// </summary>
public enum SceneTransitionAnimationType
{
	kInvalid = 0,
	kBasic = 1,
	kFadeInOut = 2,
	kCharacterLoading = 5,
	kTutorialTip = 6,
	Count = 7,
}

public enum SceneType
{
	kInvalid = 0,
	kLogoScene,
	kLoginScene,
	kMain,
	kGame,
	kTermScene,
	kLoadingGame,
	kPvP,
}
