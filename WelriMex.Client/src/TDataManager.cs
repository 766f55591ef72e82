/// <summary>
/// Root of the logic-data tables. Table names are used as they are: "monster" is read from the
/// "logicdata" bundle or from Resources "LogicData/monster", and the string bag from
/// "StringBag/en".
/// </summary>
public static class TDataManager
{
	public const string kDatabasePath = "";
}
