using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using PelbeLor.Library;
using WelriMex.Host;
using WelriMex.Logic;
using Xunit;

namespace WelriMex.Tests.Start
{
	/// <summary>
	/// The post box and the daily check-in in the start: a new guest's mail is taken from the post box,
	/// and the check-in shown after login sends its day's reward there.
	/// </summary>
	[Collection("EnginePlayer")]
	public class MailTests
	{
		static void play(params string[] commands)
		{
			GuestPlay.Play(commands);
		}

		static void run(Action<UserManager> job)
		{
			GuestPlay.AtMain(job, true);
		}

		[Fact]
		public void APostsRewardIsTakenFromThePostBox()
		{
			run(user =>
			{
				play("tap OnClickCloseButton", "tap OnClickMailBox");
				Assert.True(GameStart.RunUntil(() => GameStart.IsShowing(SceneType.kMain, UIType.kPostBox), 600));
				List<PostInfo> posts = new List<PostInfo>(user.PostBag.PostBox);
				Assert.Contains(posts, p => p.title == "welcome" && p.reward.rewardType == (int)RewardType.kCash && p.reward.amount > 0);
				int gold = user.Gold, cash = user.Cash;

				play("tap UIMailCell.GetButton");
				Assert.True(GameStart.RunUntil(() => user.PostBag.PostBox.Count == posts.Count - 1, 600));
				PostInfo taken = posts.Single(p => !user.PostBag.PostBox.Exists(q => q.postId == p.postId));
				Assert.Equal(gold + (taken.reward.rewardType == (int)RewardType.kGold ? taken.reward.amount : 0), user.Gold);
				Assert.Equal(cash + (taken.reward.rewardType == (int)RewardType.kCash ? taken.reward.amount : 0), user.Cash);
			});
		}

		[Fact]
		public void TheDailyCheckInRewardIsReceivedThroughThePostBox()
		{
			run(user =>
			{
				// The check-in books show themselves when the lobby comes back after the tutorial, after
				// the notice popup: the newbie book, then the daily one.
				play("tap OnClickUserInfo", "tap OnClickHome", "tap CancelButtonClicked", "tap OnClickCloseButton");
				Assert.True(GameStart.RunUntil(() => UnityEngine.Object.FindObjectOfType<UIAttendanceBookPopup>() != null, 600));
				AttendanceInfo attendance = user.AttendanceRewardResult[1].attendance;
				AttendanceDayData day = TMonoSingleton<LogicDataManager>.Instance.AttendanceDataStorage.AttendanceDataDict[1].dayData[(int)attendance.day];
				Assert.Equal(RewardType.kGold, (RewardType)day.reward_type);
				int reward = day.reward_value, gold = user.Gold;

				play("tap OnClickGoPostBoxButton");
				Assert.True(GameStart.RunUntil(() => GameStart.IsShowing(SceneType.kMain, UIType.kPostBox), 600));
				Assert.Contains(user.PostBag.PostBox, p => p.reward.rewardType == (int)RewardType.kGold && p.reward.amount == reward);
				int posted = user.PostBag.PostBox.Where(p => p.reward.rewardType == (int)RewardType.kGold).Sum(p => p.reward.amount);
				play("tap OnClickGetAll");
				Assert.True(GameStart.RunUntil(() => user.PostBag.PostBox.Count == 0, 600));
				Assert.Equal(gold + posted, user.Gold);
			});
		}
	}
}
