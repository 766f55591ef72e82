/// <summary>
/// String bag keys named in code; each value is the key itself.
/// </summary>
public static class DCUIString
{
	public const string message_disablepackagedescription = "message_disablepackagedescription";
	public const string message_purchasecurrency = "message_purchasecurrency";
	public const string message_notenoughgold = "message_notenoughgold";
	public const string message_notenoughcash = "message_notenoughcash";
	public const string message_guildshopisnotopened = "message_guildshopisnotopened";
	public const string message_storehudiconclickerror = "message_storehudiconclickerror";
}
