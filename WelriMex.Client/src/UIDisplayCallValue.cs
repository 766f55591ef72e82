/// <summary>
/// Display types passed to UIManager.Open for screens opened from elsewhere.
/// </summary>
public static class UIDisplayCallValue
{
	// The monster card screen opened straight on the detail view of the card already set with
	// SetDetailInformationView.
	public const int UIMonsterCardMaterialSelectTopDefault = (int)UIMonsterCard.ScreenType.DirectMonsterCardDetailInformation;
}
