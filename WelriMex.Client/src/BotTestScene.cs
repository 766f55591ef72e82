/*
 * Drives test bots against the server one after another. Start creates managers, hooks
 * PlatformManager events and waits for logic data, then logs in the first bot. A successful login
 * unlocks a character and runs a chain of infinite-dungeon enter and clear requests. When that
 * chain finishes, the next bot starts. The nickname, password and bot counter are shared fields,
 * so only one bot runs at a time. Any error stops the chain because no error handler calls onward.
 */
using WelriMex;
using WelriMex.Auth;
using System.Collections;
using PelbeLor.Library;
using UnityEngine;
using WelriMex.Logic;
using System.Collections.Generic;
using WelriMex.Network;

public class BotTestScene : MonoBehaviour
{
	[SerializeField]
	string m_nickNameType;
	[SerializeField]
	int m_numberOfBots;
	[SerializeField]
	LoginRoutine m_loginRoutine;

	string m_currentNickname;
	string m_currentPassword;
	/// <summary>
	/// Numbering starts at 1 and is post-incremented in PlayBot.
	/// </summary>
	int m_currentBotNumber=1;

	IEnumerator Start()
	{
		createSingleTonManagers();
		registerPlatformManagerDelegate();
		TMonoSingleton<LogicDataManager>.Instance.LoadGlobalValueLogicData();
		// PlayBot runs only after the logic data routine has completed.
		yield return StartCoroutine(TMonoSingleton<LogicDataManager>.Instance.LoadLogicDataRoutine((int f1, int f2) => { }));
		PlayBot();
	}

	void PlayBot()
	{
		// With prefix "bot", the first call yields "bot1" and leaves the counter at 2.
		string tempNickname = string.Format("{0}{1}", m_nickNameType, m_currentBotNumber++);

		Login(tempNickname, "1234", false);
	}

	void checkAndPlayBot()
	{
		// The counter already points past the last bot played. With m_numberOfBots 3, bots 1 and 2
		// run, then 3 < 3 is false and the chain stops.
		if (m_currentBotNumber < m_numberOfBots)
		{
			PlayBot();
		}
	}

	void DisplayErrorMessage(string error)
	{
	}

	#region Init

	void createSingleTonManagers()
	{
		TMonoSingleton<NotificationSystemManager>.Create();
		TMonoSingleton<UserManager>.Create();
		TMonoSingleton<PlatformManager>.Create();
		TMonoSingleton<NetworkManager>.Create();
		TMonoSingleton<MissionManager>.Create();
		TMonoSingleton<StoreManager>.Create();
		TMonoSingleton<LogicDataManager>.Create();
	}

	void registerPlatformManagerDelegate()
	{
		TMonoSingleton<PlatformManager>.Instance.OnJoinSuccessEvent += joinSuccess;
		TMonoSingleton<PlatformManager>.Instance.OnJoinFailedEvent += joinFailed;

		TMonoSingleton<PlatformManager>.Instance.OnLoginSuccessEvent += loginSucceed;
		TMonoSingleton<PlatformManager>.Instance.OnLoginFailedEvent += loginFailed;
	}

	#endregion

	#region Join

	public void Join(string nickname, string password)
	{
		m_currentNickname = nickname;
		m_currentPassword = password;
		TMonoSingleton<PlatformManager>.Instance.Join(nickname, PlatformManager.GenerateTestDCPlatformData(nickname));
	}

	void joinSuccess()
	{
		Login(m_currentNickname, m_currentPassword, true);
	}

	void joinFailed(JoinErrorType error)
	{
		// A duplicate nickname is handled like a successful join and goes on to login. Other
		// errors only reach DisplayErrorMessage.
		if (error == JoinErrorType.kDuplicateNickname)
		{
			Login(m_currentNickname, m_currentPassword, true);
		}
		else
		{
			DisplayErrorMessage(error.ToString());
		}
	}

	#endregion

	#region Login

	public void Login(string nickname, string password, bool isSavedLoginData = true)
	{
		m_currentNickname = nickname;
		m_currentPassword = password;
		// Only the nickname feeds the generated platform data. The password is kept in the field
		// but is not passed on.
		TMonoSingleton<PlatformManager>.Instance.Login(PlatformManager.GenerateTestDCPlatformData(nickname), isSavedLoginData);
	}

	void loginSucceed(LoginResult result)
	{
		LoginFinished();
	}

	void loginFailed(LoginErrorType error)
	{
		DisplayErrorMessage(error.ToString());
		UIIndicator.Display(false, true);
	}

	#endregion

	void LoginFinished()
	{
		CharacterUnlockRequest characterUnlockRequest = new CharacterUnlockRequest();
		characterUnlockRequest.dataId = 1;
		characterUnlockRequest.isFirst = true;
		characterUnlockRequest.isCash = false;
		TMonoSingleton<NetworkManager>.Instance.RequestMessage<CharacterUnlockRequest, CharacterUnlockResult>(
			characterUnlockRequest,
			(CharacterUnlockResult characterUnlockResult) =>
			{
				// The count starts at 0 with a max of 4, so five enter/clear rounds run before
				// checkAndPlayBot.
				PlayInfiniteDungeon(0, 4, checkAndPlayBot);
			},
			(RequestErrorType error) =>
			{
				DisplayErrorMessage(error.ToString());
			}
			);
	}


	void PlayInfiniteDungeon(int currentCount, int maxCount, System.Action taskDone)
	{
		var battleInfiniteEnterRequest = new BattleInfiniteEnterRequest();
		battleInfiniteEnterRequest.deckId = 1;

		TMonoSingleton<NetworkManager>.Instance.RequestMessage<BattleInfiniteEnterRequest, BattleInfiniteEnterResult>(
			battleInfiniteEnterRequest,
		 	(BattleInfiniteEnterResult battleInfiniteEnterResult) =>
			{
				BattleInfiniteClearRequest battleInfiniteClearRequest = new BattleInfiniteClearRequest();
				battleInfiniteClearRequest.instanceId = battleInfiniteEnterResult.dungeonInfo.instanceId;
				// Unity's integer Random.Range excludes the maximum, so clearTurn is 1 or 2.
				battleInfiniteClearRequest.clearTurn = (uint)Random.Range(1, 3);
				battleInfiniteClearRequest.isSuccess = true;

				TMonoSingleton<NetworkManager>.Instance.RequestMessage<BattleInfiniteClearRequest, BattleInfiniteClearResult>(
					battleInfiniteClearRequest,
					(BattleInfiniteClearResult battleInfiniteClearResult) =>
					{
						// Recursion continues from the success callback, so rounds run strictly in
						// sequence. When currentCount equals maxCount, the callback fires instead
						// of another round.
						if (currentCount == maxCount)
						{
							if (taskDone != null)
							{
								taskDone();
							}
						}
						else
						{
							PlayInfiniteDungeon(++currentCount, maxCount, taskDone);
						}
					},
					(RequestErrorType error) =>
					{
						DisplayErrorMessage(error.ToString());
					}
				);

			},
			(RequestErrorType error) =>
			{
				DisplayErrorMessage(error.ToString());
			}
		);
	}
}
