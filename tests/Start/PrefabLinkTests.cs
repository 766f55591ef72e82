using System;
using PelbeLor.Library;
using UnityEngine;
using WelriMex.Host;
using Xunit;

namespace WelriMex.Tests.Start
{
	/// <summary>
	/// Screens whose parts work through what their prefabs link: a scene's error receiver, one cell
	/// of a list, tab pages, the deck's card detail, views placed as their prefab places them, list
	/// sizes, and buttons calling a handler on another object.
	/// </summary>
	[Collection("EnginePlayer")]
	public class PrefabLinkTests
	{
		static string play(params string[] commands)
		{
			return GuestPlay.Play(commands);
		}

		[Fact]
		public void LobbyShowsTheServersRefusal()
		{
			GuestPlay.AtMain(user =>
			{
				// The first quest's reward before the quest is done: the server refuses.
				string shown = play("tap OnClickMainQuestGetRewardButton", "show");
				Assert.Contains("A server error occurred", shown);
			});
		}

		[Fact]
		public void SellViewSellsTheCellTapped()
		{
			GuestPlay.AtMain(user =>
			{
				int gold = user.Gold;
				int cards = user.UserMonsterCardBag.MonsterCards.Count;
				play("tap OnClickMonsterCard", "tap OnClickSellMonsterCardButton", "tap UIMonsterCardSlot#1.OnSelectSlot", "tap OnClickSellMonsterCardOkayButton", "tap OkayButtonClicked");
				Assert.Equal(gold + 100, user.Gold);
				Assert.Equal(cards - 1, user.UserMonsterCardBag.MonsterCards.Count);
			});
		}
	}
}
