/// <summary>
/// Pop-up kinds None, Top and Left, numbered 0 to 2 in order.
/// </summary>
public enum PopUpType
{
	None = 0,
	Top,
	Left,
}
