using WelriMex.Host;
using WelriMex.Logic;
using WelriMex.Tests.Start;
using Xunit;

namespace WelriMex.Tests.Server
{
	/// <summary>
	/// In the start, what the client charges on the monster card screen for a deck and card slots
	/// is what the stand-in takes: its landing data, as a new login brings it, has the same figures.
	/// </summary>
	[Collection( "EnginePlayer" )]
	public class TableStartTests
	{
		[Fact]
		public void DeckAndSlotPurchasesLeaveTheSameFiguresOnBothSides()
		{
			GuestPlay.AtMain( user =>
			{
				long gold = user.Gold;
				long cash = user.Cash;
				GuestPlay.Play( "tap OnClickMonsterCard", "tap OnClickDeckNumberButton 2", "tap OnClickDeckBuyButton", "tap OnClickMonsterSlotPurchaseButton", "tap OnClickPurchaseButton" );
				Assert.True( user.Gold < gold && user.Cash < cash );
				gold = user.Gold;
				cash = user.Cash;
				int slots = user.UserProperty.monsterCardSlot;

				string received = null;
				user.RequestUserData( error => received = error );
				Assert.True( GameStart.RunUntil( () => null != received, 3000 ) );
				UserBasicInfo server = user.GetGameLandingUserDataResult().userInfo;
				Assert.Equal( gold, (long)server.gold );
				Assert.Equal( cash, (long)server.cash );
				Assert.Equal( slots, (int)server.monstercardSlot );
			} );
		}
	}
}
