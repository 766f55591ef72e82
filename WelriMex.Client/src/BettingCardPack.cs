/// <summary>
/// The cards of one betting round; UIBettingView declares it but deals its cards itself.
/// </summary>
public class BettingCardPack
{
}
