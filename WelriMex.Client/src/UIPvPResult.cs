/// <summary>
/// PvP victory screen: the PvP result screen (both sides' cards, points, names and the done
/// button) opened as kPvPResult.
/// </summary>
public class UIPvPResult : UIPvPDefeatResult
{
    public override UIType GetUIType()
    {
        return UIType.kPvPResult;
    }
}
