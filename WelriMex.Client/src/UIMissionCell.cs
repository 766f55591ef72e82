/*
 * Fills one mission row from mission definitions and player progress, and sends the player to
 * other screens through mission shortcuts. Both SetMissionList overloads store the mission id and
 * a selection callback, then run the private setters for text, level badge, icon, progress, reward
 * slots and buttons. OnSelected and OnClickGoNowButton later use the stored id. The static gonow
 * turns a shortcut id into a screen: every branch that opens something first calls
 * clearUIHistories, and the screen opens inside its completion callback. The icon sprite pack
 * loads once per cell, on first use, and serves both the mission icon and the level badge.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using WelriMex.Logic;
using PelbeLor;
using PelbeLor.Library;
using System.Linq;

public class UIMissionCell : MonoBehaviour {
	/// <summary>
	/// Values are the shortcut ids stored in mission data. The chapter start and end values only
	/// mark the 1001–1999 range, which gonow handles with arithmetic before its switch, so no case
	/// exists for them.
	/// </summary>
	public enum GoNowType {
		Nothing				= 0,
		StoryDungeonMap		= 1000,
		StoryDungeonChapter_Start	= 1001,
		StoryDungeonChapter_End	 	= 1999,
		MonsterCardInventory= 2001,
		Cave				= 2002,
		InfiniteDungeon		= 2003,
		DayOfWeekDungeon 	= 2004,
		FieldRaid			= 2005,
		Inventory			= 2006,
		Friend				= 2007,
		Vip					= 2008,
		Shop					= 2009,
		Guild				= 2010,
		GuildRaid			= 2011,
		Character			= 2012,
		WeekDungeon		= 2013,
		Gacha				= 2014,
		PvP					= 2015,
	}
	
	[SerializeField] Image m_imageBackground		= null;
	[SerializeField] Sprite m_spriteDefaultBackground	= null; 
	[SerializeField] Sprite m_spritePossibleClearBackground = null; 
	[SerializeField] Sprite m_spriteClearedBackground	= null;
	[SerializeField] Image m_imageMissionIcon				= null;
	[SerializeField] Image m_imageMissionLevelBackground	= null;
	[SerializeField] Sprite m_spriteDefaultLevelBackground	= null;
	[SerializeField] Sprite m_spriteClearedLevelBackground	= null;
	[SerializeField] Image m_imageMissionLevelIcon			= null;
	[SerializeField] Text m_textName 				= null;
	[SerializeField] Text m_textDescription 		= null;
	[SerializeField] Slider m_slider				= null;
	[SerializeField] Text m_textRewardSubTitle		= null;
	[SerializeField] Text m_textRewardDoneSubTitle	= null;
	[SerializeField] System.Collections.Generic.List<UIMissionRewardObject> m_objectListReward;
	[SerializeField] Text m_textProgress			= null;
	[SerializeField] Text m_textProgressShadow		= null;
	[SerializeField] GameObject m_objectGetRewardButton	= null;
	[SerializeField] GameObject m_objectGoNowButton		= null;
	[SerializeField] Image m_imageClearedMark		= null;
	[SerializeField] Image m_imageRewardClearedMask	= null;
	[SerializeField] Image m_imageBackgroundMask	= null;
	[SerializeField] Mask m_maskBackgroundMask		= null;
	[SerializeField] Image m_imageBorder			= null;
	
	SpritePack m_missionSpritePack					= null;
	/// <summary>
	/// The first read loads the sprite pack prefab from Resources and calls Initialize, then caches
	/// it in the field. Because the field is per instance, each cell does one load on its first
	/// access.
	/// </summary>
	public SpritePack SpritePack {
		get {
			if (null == m_missionSpritePack) {
				m_missionSpritePack = Resources.Load<GameObject>("Prefabs/MissionIcon/MissionIconSpritePack").GetComponent<SpritePack>();
				m_missionSpritePack.Initialize();
			}
			return m_missionSpritePack;
		}
	}
	
	Action<int> m_onSelected							= null;	
	/// <summary>
	/// Key into MissionDataDict. It is passed to the selection callback and used to look up the
	/// shortcut, so a SetMissionList overload must run before either button is clicked.
	/// </summary>
	int m_dataId										= 0;
	
	public void SetMissionList(MissionInfo missionInfo, Action<int> onSelected) {
		m_dataId = (int)missionInfo.missionId;
		// The dictionary indexer throws KeyNotFoundException if the mission id has no definition.
		MissionData missionData				= TMonoSingleton<LogicDataManager>.Instance.MissionDataStorage.MissionDataDict[m_dataId];
		m_onSelected						= onSelected;
		
		setName(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(missionData.name));
		setDescription(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(missionData.desc));
		setLevel(2u == missionInfo.missionType ? missionData.account_level : 0);
		setMissionIcon(1u == missionInfo.missionType, SpritePack.GetSprite(missionData.icon));
		setProgress(missionInfo.currentValue, missionInfo.clearValue);
		setReward(missionData.reward_ID, missionInfo.isCleared);
		enableRewardView(!missionInfo.isCleared);
		m_slider.gameObject.SetActive(!missionInfo.isCleared);
		enableGetRewardButton((missionInfo.currentValue >= missionInfo.clearValue), missionInfo.isCleared);
		
		if (0 == missionData.shortcut) {
			m_objectGoNowButton.SetActive(false);
		}
		
		m_imageClearedMark.enabled 				= missionInfo.isCleared;	
		m_imageRewardClearedMask.enabled		= false;
	}
	
	/// <summary>
	/// Fills the cell from the static definition and an explicit cleared flag. It does not touch
	/// progress text or either button, so those keep whatever state they had before. A cleared
	/// mission here shows the reward-cleared mask instead of the cleared mark.
	/// </summary>
	public void SetMissionList(int dataId, MissionData missionData, bool isCleared, Action<int> onSelected) {
		m_dataId = dataId;
		m_onSelected						= onSelected;
		
		setName(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(missionData.name));
		setDescription(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(missionData.desc));
		setLevel(2 == missionData.type ? missionData.account_level : 0);
		setMissionIcon(1 == missionData.type, SpritePack.GetSprite(missionData.icon));
		setReward(missionData.reward_ID, isCleared);
		m_slider.gameObject.SetActive(!isCleared);
		enableRewardView(!isCleared);

		m_imageClearedMark.enabled 				= false;
		m_imageRewardClearedMask.enabled		= isCleared;
	}
	
	void setRewardSubTitle(string text) {
		m_textRewardSubTitle.text = text;
	}
	
	void setName(string name) {
		m_textName.text = name;
		m_textName.color = new Color(1.0f, 0.8f, 0.0f, 1.0f);
	}
	
	void setDescription(string description) {
		m_textDescription.text = description;
	}
	
	/// <summary>
	/// A level of 0 hides the badge. Any other level loads the sprite named "level" plus the
	/// number, for example 15 gives "level15". Cells without a level icon skip all of this.
	/// </summary>
	void setLevel(int level) {
		if (null == m_imageMissionLevelIcon) {
			return;
		}
		
		if (0 == level) {
			m_imageMissionLevelIcon.DisableSprite();
			m_imageMissionLevelBackground.enabled = false;
		} else {
			m_imageMissionLevelIcon.EnableSprite(SpritePack.GetSprite(string.Format("level{0}", level)), true);
			m_imageMissionLevelBackground.enabled = true;
		}
	}
	
	/// <summary>
	/// Uses float division, so a total of 0 throws nothing but gives the slider NaN or infinity.
	/// Example: 3 of 5 gives 0.6 and the text "3/5". The slider is always activated here, so
	/// callers hide it afterwards when needed.
	/// </summary>
	void setProgress(uint current, uint total) {
		m_slider.value = (float)current / (float)total;
		string progress = string.Format("{0}/{1}", current, total);
		m_textProgress.text = progress;
		m_textProgressShadow.text = progress;
		m_slider.gameObject.SetActive(true);
	}
	
	/// <summary>
	/// Each target is optional and is skipped when unassigned. A true flag hides the mask image,
	/// the Mask component and the border together.
	/// </summary>
	void setMissionIcon(bool isDaily, Sprite sprite) {
		if (null != m_imageBackgroundMask) {
			m_imageBackgroundMask.enabled = !isDaily;
		}
		if (null != m_maskBackgroundMask) {
			m_maskBackgroundMask.enabled = !isDaily;
		}
		if (null != m_imageBorder) {
			m_imageBorder.enabled = !isDaily;
		}
		if (null != m_imageMissionIcon) {
			m_imageMissionIcon.EnableSprite(sprite);
		}
	}
	
	/// <summary>
	/// Fills reward slots in order from the package's target list and hides any slots beyond the
	/// list's length. Example: 4 slots and 2 targets shows slots 0 and 1 and hides 2 and 3. A
	/// cleared mission hides every slot. An unknown reward id throws from the dictionary lookup.
	/// </summary>
	void setReward(int rewardId, bool isCleared) {
		PackageTableData packageTableData			= TMonoSingleton<LogicDataManager>.Instance.PackageTableDataStorage.PackageTableDataDict[rewardId];
		for (int i = 0; i < m_objectListReward.Count; ++i) {
			if (!isCleared && i < packageTableData.packageTableTargetList.Count) {
				m_objectListReward[i].SetReward(packageTableData.packageTableTargetList[i]);
				m_objectListReward[i].gameObject.SetActive(true);
			} else {
				m_objectListReward[i].gameObject.SetActive(false);
			}
		}
	}
	
	/// <summary>
	/// Shows exactly one of the two subtitles: true shows the reward subtitle, false shows the done
	/// subtitle. Each one is skipped if unassigned.
	/// </summary>
	void enableRewardView(bool enable) {
		if (null != m_textRewardDoneSubTitle) {
			m_textRewardDoneSubTitle.gameObject.SetActive(!enable);
		}
		if (null != m_textRewardSubTitle) {
			m_textRewardSubTitle.gameObject.SetActive(enable);
		}
	}
	
	/// <summary>
	/// The claim button needs both reached progress and an uncleared mission, while the go-now
	/// button depends only on progress. The background is reset to the default sprite in every
	/// case.
	/// </summary>
	void enableGetRewardButton(bool enable, bool isCleared) {
		m_objectGetRewardButton.SetActive(enable && !isCleared);
		m_objectGoNowButton.SetActive(!enable);
		
		m_imageBackground.EnableSprite(m_spriteDefaultBackground);	
	}
	
	/// <summary>
	/// Puts the cell in an inactive look: both buttons and the slider hidden, the reward-cleared
	/// mask shown.
	/// </summary>
	public void DisableCell() {
		m_objectGetRewardButton.SetActive(false);
		m_objectGoNowButton.SetActive(false);
		
		m_imageBackground.EnableSprite(m_spriteDefaultBackground);	
		m_slider.gameObject.SetActive(false);
		m_imageRewardClearedMask.enabled		= true;
	}
	
	/// <summary>
	/// The sound plays even when no callback was supplied.
	/// </summary>
	public void OnSelected() {
		PelbeLor.Library.TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.fx_weaponLevelUp));
		if (null != m_onSelected) {
			m_onSelected(m_dataId);
		}

	}

	/// <summary>
	/// Reads the shortcut from the definition at click time, using the id stored by SetMissionList.
	/// </summary>
	public void OnClickGoNowButton() {
		PelbeLor.Library.TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
		gonow(TMonoSingleton<LogicDataManager>.Instance.MissionDataStorage.MissionDataDict[m_dataId].shortcut);
	}
	
	/// <summary>
	/// Static, so it works without a cell. Ids 1001–1999 open the tower at a chapter; other ids go
	/// through the enum switch.
	/// </summary>
	public static void gonow(int id) {
		if (1001 <= id && 1999 >= id) {
			clearUIHistories(() => {
				UITower towerView = TMonoSingleton<UIManager>.Instance.Open(UIType.kTower, 1) as UITower;
				int storyDungeonIndex = 1;
				// Collects the player's clear records whose playType is 1, the value held in
				// storyDungeonIndex.
				System.Collections.Generic.List<DungeonClearInfo> clearedChapters = TMonoSingleton<DungeonManager>.Instance.DungeonClearInfos.FindAll((DungeonClearInfo clearInfo) => {
					return clearInfo.playType == storyDungeonIndex;
				} );
				int recentlyChapterId = 0;
				// Tracks the highest chapter reached. A cleared stage 10 counts the next chapter
				// as reached. Example: records (chapter 2, stage 10) and (chapter 3, stage 4) give
				// 3 in either order.
				for (int i = 0; i < clearedChapters.Count; ++i) {
					if (recentlyChapterId <= (int)clearedChapters[i].chapter) {
						recentlyChapterId = (int)clearedChapters[i].chapter;
						if (10 == clearedChapters[i].stage) {
							++recentlyChapterId;
						}
					}
				}
				
				// The chapter opened is capped by progress. With no records it opens chapter 1.
				// With id 1005 it opens chapter 5 if the reached chapter is 7, and chapter 3 if
				// the reached chapter is 3.
				int missionChapterId = (id % 1000);
				if (0 == recentlyChapterId) {
					towerView.SetChapterDataId(1);
				} else if (recentlyChapterId >= missionChapterId) {
					towerView.SetChapterDataId(missionChapterId);
				} else {
					towerView.SetChapterDataId(recentlyChapterId);
				}
			});
			return;
		}
		
		// Ids that match no case fall to default and do nothing.
		GoNowType type = (GoNowType)id;
		switch (type) {
		case GoNowType.StoryDungeonMap:
			clearUIHistories(() => {
				TMonoSingleton<UIManager>.Instance.Open(UIType.kTower, 0);
			});
			break;
		case GoNowType.MonsterCardInventory:
			clearUIHistories(() => {
				TMonoSingleton<UIManager>.Instance.Open(UIType.kMonsterCardDeck, 0);
			});
			break;
		case GoNowType.Cave:
			clearUIHistories(() => {
				TMonoSingleton<UIManager>.Instance.Open(UIType.kCave, 0);
			});
			break;
		case GoNowType.InfiniteDungeon:
			clearUIHistories(() => {
				// When the infinite dungeon is closed, a message is shown instead of opening it;
				// otherwise the competition view opens first and the dungeon view opens in its
				// callback.
				if (CommonDCUILogic.CheckIsClosedInfiniteDungeon()) {
					PelbeLor.Library.TMonoSingleton<UIDescriptionText>.Instance.AddMessage(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_infinitedungeonclosed"));
				} else {
					TMonoSingleton<UIManager>.Instance.OpenCompertitionView(() => {
						TMonoSingleton<UIManager>.Instance.OpenInfiniteDungeonView(true);
					});		
				}
			});
			break;
		case GoNowType.DayOfWeekDungeon:
			clearUIHistories(() => {
				TMonoSingleton<UIManager>.Instance.OpenDayOfWeekView();
			});
			break;
		case GoNowType.FieldRaid:
			clearUIHistories(() => {
				TMonoSingleton<UIManager>.Instance.OpenAdventureGuild(() => {
				});
			});
			break;
		case GoNowType.Inventory:
			clearUIHistories(() => {
				TMonoSingleton<UIManager>.Instance.Open(UIType.kInventory, 0);
			});
			break;
		case GoNowType.Friend:
			clearUIHistories(() => {
				TMonoSingleton<UIManager>.Instance.Open(UIType.kFriend, 0);
			});
			break;
		case GoNowType.Vip:
			clearUIHistories(() => {
				TMonoSingleton<UIManager>.Instance.Open(UIType.kUserInformation, 2);
			});
			break;
		case GoNowType.Shop:
			clearUIHistories(() => {
				TMonoSingleton<UIManager>.Instance.Open(UIType.kBlackMarket, 0);
			});
			break;
		case GoNowType.Guild:
			// If guild info is not loaded, it is requested after the clear, and the guild screen
			// opens whatever the error argument holds.
			if (null == TMonoSingleton<SocialManager>.Instance.MyGuildInfo) {
				UIIndicator.Display(true, true);
				clearUIHistories(() => {
					TMonoSingleton<SocialManager>.Instance.RequestRoutineGetMyGuildInformation(TMonoSingleton<UserManager>.Instance.UserProperty.uid, (string error) => {
						TMonoSingleton<UIManager>.Instance.Open(UIType.kGuild, 0);
						UIIndicator.Display(false, true);
					});
				});
			} else {
				UIIndicator.Display(true, true);
				clearUIHistories(() => {
					TMonoSingleton<UIManager>.Instance.Open(UIType.kGuild, 0);
					UIIndicator.Display(false, true);
				});
			}
			break;
		case GoNowType.GuildRaid:
			// After the request, page 3 opens only if guild info now exists; otherwise page 0
			// opens.
			if (null == TMonoSingleton<SocialManager>.Instance.MyGuildInfo) {
				clearUIHistories(() => {
					UIIndicator.Display(true, true);
					TMonoSingleton<SocialManager>.Instance.RequestRoutineGetMyGuildInformation(TMonoSingleton<UserManager>.Instance.UserProperty.uid, (string error) => {
						if (null == TMonoSingleton<SocialManager>.Instance.MyGuildInfo) {
							TMonoSingleton<UIManager>.Instance.Open(UIType.kGuild, 0);
						} else {
							TMonoSingleton<UIManager>.Instance.Open(UIType.kGuild, 3);
						}
						UIIndicator.Display(false, true);
					});
				});
			} else {
				UIIndicator.Display(true, true);
				clearUIHistories(() => {
					TMonoSingleton<UIManager>.Instance.Open(UIType.kGuild, 3);
					UIIndicator.Display(false, true);
				});
			}
			break;
		case GoNowType.Character:
			clearUIHistories(() => {
				TMonoSingleton<UIManager>.Instance.Open(UIType.kUserInformation, 5);
			});
			break;
		case GoNowType.WeekDungeon:
			clearUIHistories(() => {
				TMonoSingleton<UIManager>.Instance.OpenAdventureGuild(() => {
					
				});
			});
			break;
		case GoNowType.Gacha:
			clearUIHistories(() => {
				TMonoSingleton<UIManager>.Instance.Open(UIType.kMonsterGacha, 0);
			});
			break;
		case GoNowType.PvP:
			clearUIHistories(() => {
				// Same pattern as the infinite dungeon: a closed-match message, or the competition
				// view followed by the PvP view.
				if (CommonDCUILogic.CheckIsClosedPvP()) {
					PelbeLor.Library.TMonoSingleton<UIDescriptionText>.Instance.AddMessage(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_kPVPMatchClosed"));
				} else {
					TMonoSingleton<UIManager>.Instance.OpenCompertitionView(() => {
						TMonoSingleton<UIManager>.Instance.OpenPvPMainView();
					});		
				}
			});
			break;
		case GoNowType.Nothing:
		default:
			break;
		}
	}
	
	/// <summary>
	/// Shows the loading indicator, then clears the UI history. done runs only inside the clear's
	/// completion callback, so the target screen opens after the clear has finished, and the
	/// indicator hides after done returns.
	/// </summary>
	static void clearUIHistories(Action done = null) {
		UIIndicator.Display(true, true);
		TMonoSingleton<UIManager>.Instance.ClearHistories(() => {
			if (null != done) {
				done();
			}	
			UIIndicator.Display(false, true);
		});
	}
}
