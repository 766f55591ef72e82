/*
 * Plays a scripted story scene over the game: DoStory sets up the canvas, StartStory walks the
 * story's detail entries one at a time, and OnStoryFinish tears the scene down and runs the
 * caller's callback. Each entry's type picks a handler that shows a character or monster portrait
 * with dialog, plain text, a boss creature action, or a tutorial hand-off. Handlers arm
 * m_touchAction or m_delayAction. OnTouchParent and OnDelayAction pass the armed action, with
 * delayTime, to m_timer to reach the next entry. Portrait instances are cached in m_useDic by
 * object id, hidden between entries and destroyed by clear when the scene ends.
 */
using static DCEvent;
using System;
using System.Collections.Generic;
using WelriMex;
using UnityEngine;
using UnityEngine.UI;
using PelbeLor.Library;
using WelriMex.Logic;

public class StoryCanvas : MonoBehaviour
{
	public enum SkipType
	{
		Invalid = 0,
		CannotSkip = 1,
		CanSkip = 2,
	}
	public enum SpriteType
	{
		None = 0,
		left = 1,
		right = 2,
	}

	/// <summary>
	/// Overwritten from each entry's timing in StartStory, then handed to m_timer along with the
	/// touch or delay action.
	/// </summary>
	public float delayTime;
	private UpdateTimer m_timer;
	private Canvas m_canvas;
	private GraphicRaycaster m_graphicRaycaster;
	private StoryData m_data;
	private GameObject m_blockObject;

	private GameObject m_monsterLocationObject;
	private GameObject m_characterLocationObject;
	private Creature m_boss;
	private GameObject m_textObject;
	private GameObject m_skipObject;
	private Text m_nameText;
	private Text m_text;
	private Text m_outLineText;
	/// <summary>
	/// Cleared by clear when a scene ends, so the next DoStory reloads data for its own story id;
	/// while false, StartStory returns at once.
	/// </summary>
	private bool m_isIntialized;
	private int m_storyIndex;
	private Action m_touchAction;
	private Action m_skipAction;
	private Action m_delayAction;
	private Action m_finishAction;
	/// <summary>
	/// Portrait instances keyed by object id alone, shared by characters and monsters, and reused
	/// across the entries of one scene.
	/// </summary>
	private Dictionary<int, GameObject> m_useDic;

	private void intialize(int storyId)
	{
		m_canvas = GetComponent<Canvas>();
		m_graphicRaycaster = GetComponent<GraphicRaycaster>();
		m_canvas.worldCamera = CommonDCUILogic.FindCameraForLayer(m_canvas.gameObject.layer);
		m_canvas.renderMode = RenderMode.ScreenSpaceCamera;

		m_blockObject = transform.FindChild("BlockParent").gameObject;
		m_textObject = transform.FindChild("TextObject").gameObject;
		m_skipObject = transform.FindChild("TextObject/Button").gameObject;
		m_nameText = transform.FindChild("TextObject/CharacterNameText").GetComponent<Text>();
		m_outLineText = transform.FindChild("TextObject/CharacterNameOutLineText").GetComponent<Text>();
		m_text = transform.FindChild("TextObject/Text").GetComponent<Text>();
		m_useDic = new Dictionary<int, GameObject>();
		m_monsterLocationObject = transform.FindChild("MonsterImageObject").gameObject;
		m_characterLocationObject = transform.FindChild("CharacterImageObject").gameObject;
		// The indexer throws for an unknown id; StoryManager.CheckStory checks ContainsKey before
		// calling DoStory.
		m_data = TMonoSingleton<LogicDataManager>.Instance.StoryDataStorage.StoryDataDict[storyId];
		m_isIntialized = true;
		m_storyIndex = 0;
		m_timer = new UpdateTimer();

		m_textObject.SetActive(false);
		m_monsterLocationObject.SetActive(false);
		m_characterLocationObject.SetActive(false);

		// Only the CannotSkip value hides the skip button; any other value, Invalid (0) included,
		// shows it.
		if(m_data.skip_able == (int)SkipType.CannotSkip)
		{
			setActiveSkip(false);
		}
		else
		{
			setActiveSkip(true);
		}
	}

	public void OnTouchParent()
	{
		// Null after a boss entry or once the scene has finished, so taps then do nothing.
		if(m_touchAction != null)
		{
			m_timer.Start(delayTime,m_touchAction);
			return;
		}
	}
	public void OnDelayAction()
	{
		if(m_delayAction != null)
		{
			m_timer.Start(delayTime,m_delayAction);
		}
	}
	public void OnSkipAction()
	{
		// The armed action is OnStoryFinish, whose clear already nulls m_skipAction, so the action
		// runs at most once.
		if(m_skipAction != null)
		{
			m_skipAction();
			m_skipAction = null;
		}
	}

	/// <summary>
	/// Returns 0 both for the first child and when child is not under parent.
	/// </summary>
	int getChildIndex(Transform parent, GameObject child)
	{
		int index = 0;
		var childCount = parent.childCount;
		for (int i = 0; i < childCount; i++)
		{
			if (child.transform == parent.GetChild(i))
			{
				index = i;
				break;
			}
		}
		return index;
	}

	private void setCharacter(StoryDetailData data)
	{
		var id = data.object_id;
		switch ((StoryObjectType)data.object_type)
		{
		case StoryObjectType.kCharacter:
			m_textObject.SetActive(true);
			m_nameText.gameObject.SetActive(true);
			m_characterLocationObject.SetActive(true);

			// Reuses the instance made earlier in this scene, which StartStory had hidden.
			if (m_useDic.ContainsKey(id))
			{
				m_useDic[id].gameObject.SetActive(true);
			}
			else
			{
				GameObject load = TMonoSingleton<AssetBundleDownLoader>.Instance.GetAsset<GameObject>("story", "Character_" + id);

				if (null != load)
				{
					m_useDic.Add(id ,InstantiationHelper.Instantiate(load ,m_characterLocationObject.transform ,false));
					// Toggling off and on makes the new instance run its OnDisable and OnEnable
					// again.
					m_useDic[id].SetActive(false);
					m_useDic[id].SetActive(true);
				}
			}

			// No face part is set if the asset failed to load, since nothing was added for this id.
			Transform characterFacePartsTransform = m_useDic.ContainsKey(id) ? m_useDic[id].gameObject.transform.Find("CharacterFace") : null;

			if (null != characterFacePartsTransform)
			{
				// An empty face name hides the face image rather than keeping the previous sprite.
				if (string.IsNullOrEmpty(data.character_face))
				{
					characterFacePartsTransform.gameObject.GetComponent<Image>().enabled = false;
				}
				else
				{
					characterFacePartsTransform.gameObject.GetComponent<Image>().enabled = true;
					var sprite = TMonoSingleton<AssetBundleDownLoader>.Instance.GetAsset<Sprite>("story", data.character_face);
					characterFacePartsTransform.gameObject.GetComponent<Image>().sprite = sprite;
				}
			}

			// The id must be in CharacterDataDict or the indexer throws; the name and outline
			// texts get the same string.
			m_nameText.text = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(TMonoSingleton<LogicDataManager>.Instance.CharacterDataStorage.CharacterDataDict[id].name);
			m_outLineText.text = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(TMonoSingleton<LogicDataManager>.Instance.CharacterDataStorage.CharacterDataDict[id].name);
			m_text.text = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(data.dialog);
			break;
		case StoryObjectType.kMonster:
			m_textObject.SetActive(true);
			m_nameText.gameObject.SetActive(true);
			m_monsterLocationObject.SetActive(true);
			// Read before the cache check, so the id must be in MonsterDataDict even when an
			// instance is cached; an empty texture leaves no portrait.
			string texture = TMonoSingleton<LogicDataManager>.Instance.MonsterDataStorage.MonsterDataDict[id].texture;

			if (m_useDic.ContainsKey(id))
			{
				m_useDic[id].gameObject.SetActive(true);
			}
			else if(string.IsNullOrEmpty(texture) == false)
			{
				GameObject load = TMonoSingleton<AssetBundleDownLoader>.Instance.GetAsset<GameObject>("story", texture);

				if (null != load)
				{
					m_useDic.Add(id, InstantiationHelper.Instantiate(load, m_monsterLocationObject.transform ,false));
					m_useDic[id].SetActive(false);
					m_useDic[id].SetActive(true);
				}
			}

			m_nameText.text = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(TMonoSingleton<LogicDataManager>.Instance.MonsterDataStorage.MonsterDataDict[id].name);
			m_outLineText.text = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(TMonoSingleton<LogicDataManager>.Instance.MonsterDataStorage.MonsterDataDict[id].name);
			m_text.text = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(data.dialog);
			break;
		default:
			break;
		}
		// Tapping moves to the next entry after delayTime.
		m_touchAction = () =>
		{
			StartStory();
		};
	}

	private void setText(StoryDetailData data)
	{
		// Explanation entries hide the dialog panel, the name and both portrait areas; only
		// m_text's content is replaced.
		m_textObject.SetActive(false);
		m_nameText.gameObject.SetActive(false);
		m_characterLocationObject.SetActive(false);
		m_monsterLocationObject.SetActive(false);
		m_text.text = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(data.dialog);

		m_touchAction = () =>
		{
			StartStory();
		};
	}

	private Image getImage(GameObject gameObject)
	{
		return gameObject.transform.FindChild("CharacterImage").GetComponent<Image>();
	}

	public void DoStory(int storyId, Action dungeonPlay)
	{
		UIIndicator.Display(true, true);
		// ESC stays off until OnStoryFinish turns it back on.
		TMonoSingleton<SystemManager>.Instance.UseESCKey = false;

		UIInGame inGameUI = TMonoSingleton<UIManager>.Instance.GetUI(UIType.kInGame) as UIInGame;
		inGameUI.GetBottomMenuView().ResetFast();
		inGameUI.GetBottomMenuView().ResetAuto();
		// Only the first call of a scene reads storyId; a call while a scene runs keeps its
		// current data and index.
		if (m_isIntialized == false)
		{
			intialize(storyId);
		}
		// Replaces any earlier callback; OnStoryFinish runs it once and drops it.
		m_finishAction = dungeonPlay;
		m_canvas.enabled = true;
		m_graphicRaycaster.enabled = true;

		UIIndicator.Display(false, true);

		StartStory();
	}

	/// <summary>
	/// Shows the next entry, or finishes when none are left. Once the scene has finished a call
	/// does nothing; otherwise each call starts by resetting the overlay to 70% black and dropping
	/// pending touch and delay actions.
	/// </summary>
	public void StartStory()
	{
		if (m_isIntialized == false)
		{
			return;
		}
		// The skip button ends the whole scene, not just the current entry.
		m_skipAction = () =>
		{
			OnStoryFinish();
		};
		Color color = Color.black;
		color.a = 0.7f;
		m_blockObject.GetComponent<Image>().color = color;
		m_touchAction = null;
		m_delayAction = null;

		foreach (KeyValuePair<int,GameObject> obj in m_useDic)
		{
			obj.Value.SetActive(false);
		}

		m_textObject.SetActive(false);

		if (m_storyIndex >= m_data.detailStoryDataList.Count)
		{
			OnStoryFinish();
			return;
		}
		// Post-increment: with three entries, indexes 0, 1 and 2 are shown, and the fourth call
		// sees index 3 >= 3 and finishes.
		var detailData = m_data.detailStoryDataList[m_storyIndex++];
		delayTime = detailData.timing;

		switch ((StoryType)detailData.type)
		{
		case StoryType.kCommunication:
			setCharacter(detailData);
			break;
		case StoryType.kExplanation:
			setText(detailData);
			break;
		case StoryType.kAction:
			setBoss(detailData);

			break;
		// Fade entries arm no touch or delay action, so nothing here moves on to the next entry.
		case StoryType.kFadeIn:
			break;
		case StoryType.kFadeOut:
			break;
		case StoryType.kTutorial:
			setTutorial(detailData);
			break;
		default:
			break;
		}
	}

	private void setActiveSkip(bool active)
	{
		m_skipObject.gameObject.SetActive(active);
	}

	private void setTutorial(StoryDetailData detailData)
	{
		// Ends the scene first, which hides the canvas, destroys cached objects and runs the
		// finish callback, before any tutorial starts.
		OnStoryFinish();

		if (Enum.IsDefined(typeof(TutorialType), detailData.tutorial))
		{
			var endedInfo = TMonoSingleton<UserManager>.Instance.TutorialInfos.Find((TutorialInfo info) =>
			{
				// The tutorial starts only when no info for its id has state 2; an id outside
				// TutorialType starts nothing.
				return info.tutorialId == detailData.tutorial && info.state == 2u;
			});

			if(null == endedInfo)
			{
				TMonoSingleton<TutorialManager>.Instance.StartTutorial((TutorialType)detailData.tutorial);
			}
		}
		else
		{
			//存在しない

		}
	}

	private void setBoss(StoryDetailData detailData)
	{
		Color color = new Color();
		color = Color.black;
		color.a = 0.0f;
		// Boss entries use a fully transparent overlay so the creature stays visible.
		m_blockObject.GetComponent<Image>().color = color;
		switch ((StoryActionType)detailData.action_type)
		{
		// Appear and leave arm no touch or delay action, so nothing here starts the next entry.
		case StoryActionType.kAppear:
			makeBoss(detailData);
			m_boss.ChangeState(CreatureState.kAppear);
			break;
		case StoryActionType.kLeave:
			m_boss.ChangeState(CreatureState.kDisappear);
			break;
		case StoryActionType.kAction:
			// The attack animation plays, and the next entry starts after delayTime through
			// m_timer.
			m_boss.GetRenderer().Play(CreatureAnimationType.kAttack, true, 1.0f);
			m_delayAction = () =>
			{
				StartStory();
			};
			OnDelayAction();
			break;
		default:
			break;
		}
	}

	private void makeBoss(StoryDetailData detailData)
	{
		// At most one boss exists per scene, and a later appear reuses it; an object id of 0
		// creates none.
		if (m_boss == null)
		{
			CreatureInfo info = new CreatureInfo();
			info.type = WelriMex.Logic.CreatureType.kMonster;
			info.id = detailData.object_id;
			info.level = 1;

			Vector3 position = new Vector3(10.0f,3.0f,0.0f);
			if (info.id != 0)
			{
				Creature boss = CreatureFactory.CreateCreature(info);
				// The negative x scale mirrors the creature horizontally; initPos records the (10,
				// 3, 0) spawn point.
				boss.GetRenderer().SetScale(new Vector3(-1.0f, 1.0f, 0));
				boss.GetRenderer().SetPosition(position);
				boss.GetRenderer().initPos = position;
				SpriteSortingManager.Instance.PushFront(boss.GetRenderer().GetTransform().gameObject, SpriteSortingManager.SortingType.kSpriteOrder);
				m_boss = boss;
			}
		}
	}

	public void ClearBoss()
	{
		if (m_boss != null)
		{
			// Pops the sorting entry that makeBoss pushed before the object is destroyed.
			SpriteSortingManager.Instance.Pop(m_boss.GetRenderer().GetTransform().gameObject);
			GameObject.Destroy(m_boss.GetRenderer().GetTransform().gameObject);
			m_boss = null;
		}
	}

	public void OnStoryFinish()
	{
		TMonoSingleton<SystemManager>.Instance.UseESCKey = true;

		UIInGame inGameUI = TMonoSingleton<UIManager>.Instance.GetUI(UIType.kInGame) as UIInGame;
		inGameUI.GetBottomMenuView().Initialize();
		
		m_canvas.enabled = false;
		m_graphicRaycaster.enabled = false;
		// clear runs before the callback, so any StartStory call after this point does nothing.
		clear();

		if (m_finishAction != null)
		{
			m_finishAction();
			m_finishAction = null;
		}
	}

	void clear()
	{
		m_isIntialized = false;
		ClearBoss();

		foreach (KeyValuePair<int, GameObject> obj in m_useDic)
		{
			GameObject.Destroy(obj.Value);
		}
		m_useDic.Clear();
		m_touchAction = null;
		m_skipAction = null;
		m_delayAction = null;
	}


}
