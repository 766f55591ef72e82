/*
 * Drives a fresh guest at the main screen through two shop flows by scripted taps, snapshotting
 * gems and card count first. The declined real-money product must leave both unchanged, while the
 * summon must cost 100 gems and add one card.
 */
using System;
using System.IO;
using PelbeLor.Library;
using WelriMex.Host;
using Xunit;

namespace WelriMex.Tests.Start
{
	/// <summary>
	/// The shops in the start: the currency shop lists its products and refuses a real-money one as
	/// unpaid; the summon store sells a monster card for gems.
	/// </summary>
	[Collection("EnginePlayer")]
	public class ShopTests
	{
		static string play(params string[] commands)
		{
			return GuestPlay.Play(commands);
		}

		[Fact]
		public void CurrencyShopListsProductsAndRefusesAnUnpaidCashProduct()
		{
			GuestPlay.AtMain(user =>
			{
				// Taken before any tap, so the final checks compare against the account's starting
				// balance.
				int cash = user.Cash;
				int cards = user.UserMonsterCardBag.MonsterCards.Count;
				string shown = play("tap OnClickShopButton", "tap UIShopCurrency.OnTab 2", "show");
				Assert.True(GameStart.IsShowing(SceneType.kMain, UIType.kCurrency));
				Assert.Contains("Purchase limit per account 0/1", shown);
				Assert.Contains("100 Gems", shown);
				Assert.Contains("400 Gems", shown);

				shown = play("tap UICurrencyProduct.OnClickSelect", "show");
				// Unchanged gems and card count show that the declined payment granted nothing.
				Assert.Contains("PaymentDeclined", shown);
				Assert.Equal(cash, user.Cash);
				Assert.Equal(cards, user.UserMonsterCardBag.MonsterCards.Count);
			});
		}

		[Fact]
		public void SummonStoreSellsAMonsterCardForGems()
		{
			GuestPlay.AtMain(user =>
			{
				int cash = user.Cash;
				int cards = user.UserMonsterCardBag.MonsterCards.Count;
				string shown = play("tap OnClickGachaButton", "tap UIGachaButton#1.OnClickButton", "show");
				Assert.Contains("Buy Summon 1?", shown);

				play("tap OkayButtonClicked");
				// Frames keep running, up to the limit, until the result view shows, since it may
				// appear only after the taps' own frames end.
				Assert.True(GameStart.RunUntil(() => GameStart.IsShowing(SceneType.kMain, UIType.kGachaResultView), 1000));
				Assert.Equal(cash - 100, user.Cash);
				Assert.Equal(cards + 1, user.UserMonsterCardBag.MonsterCards.Count);
			});
		}
	}
}
