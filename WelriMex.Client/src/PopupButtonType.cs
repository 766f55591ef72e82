// Names the screens use for the button index a popup reports to PopupViewDelegate.ButtonClicked.
// The alert popup reports its cancel button as 0 and its okay button as 1 (UIAlertPopup).

public enum PopupButtonType
{
	kDouble = 1,	// okay button of the two-button alert
}

public enum AlertPopupResultType
{
	LeftButtonClicked = 1,	// okay button
}

public static class PopupView
{
	public enum Button
	{
		Positive = 1,
	}
}

public static class PopupManager
{
	public enum MessageBoxButton
	{
		OKButton = 1,
	}
}

/// <summary>
/// Indexes the popups pass to buttonClickEvent.
/// </summary>
public static class UIButtonEventIndex
{
	public const int Cancel = 0;
	public const int Ok = 1;
}
