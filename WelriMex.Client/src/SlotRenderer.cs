/*
 * Draws one symbol cell of a slot wheel and runs its part of a timed touch-combo event. A parent
 * wheel hands it a symbol pool, calls Initialize, then sets results and swaps sprites as the reel
 * spins. PlaySlotAnimation turns the cell into the current event target and starts a countdown
 * whose expiry calls EventFail. A tap during the event goes through OnClickSlot to ChangeSlotType
 * or touchFail. ChangeSlotType writes the player's current event symbol into the shared spin
 * result and moves the combo on. The fix and lock flags freeze the cell, so that most result and
 * image calls return early until UnFixSlot or UnLockSlot clears them.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using PelbeLor.Library;
using WelriMex.Logic;

public class SlotRenderer : MonoBehaviour
{
	/// <summary>
	/// Fallback countdown in seconds, used by getTime for a wheel index outside 0 to 4.
	/// </summary>
	private const float EventTime = 2.0f;
	/// <summary>
	/// Seconds the first wheel's timer value must move past the last reroll before the event symbol
	/// is picked again.
	/// </summary>
	private const float CheckTime = 0.2f;

	[SerializeField]
	private bool m_useBigIcon;
	[SerializeField]
	private GameObject m_feverScatterEffect;
	[SerializeField]
	private Image m_slotEventIcon;
	[SerializeField]
	private Image m_slotEventBackgroundImage;

	/// <summary>
	/// Set by LockSlot and FixSlot. While either is true, GetIsFixOrLock makes SetResult, the image
	/// setters, PlaySlotAnimation and ChangeSlotType return without doing anything.
	/// </summary>
	private bool m_isLock;
	private bool m_isFix;
	/// <summary>
	/// Stored by SetResult and passed negated as the second argument of GetSlotIcon and
	/// GetSpinningSlotIcon.
	/// </summary>
	private bool m_isEnable = true;
	private EffectBase m_lockEffect;
	private Image m_slotIcon;
	private Image m_slotBackgroundImage;

	/// <summary>
	/// True only from PlaySlotAnimation until ChangeSlotType or EventSlotOff; OnClickSlot uses it
	/// to tell a hit from a miss.
	/// </summary>
	private bool m_isEventSlot;
	private PelbeLor.Library.UpdateTimer m_timer;

	/// <summary>
	/// The timer value last seen by m_drawFirstSlotAction and the value at the last reroll;
	/// PlaySlotAnimation seeds both with the full countdown.
	/// </summary>
	private float m_checkTime;
	private float m_prevCheckTime;
	/// <summary>
	/// Last event symbol picked for the first wheel, kept as an integer and cast to SlotType.
	/// </summary>
	private int m_randomType;
	/// <summary>
	/// Pool for random spinning and scatter images. It must be set before
	/// ChangeRandomSpinningSlotIcon, or before SetResultSlotImage with a scatter result.
	/// </summary>
	private SlotType[] m_slotTypes;

	private Action<float, float> m_drawTimerAction;
	private Action<float, float> m_drawFirstSlotAction;

	private SlotAnimation[] m_slotAnimations;

	private SlotMachineImagePack m_slotImagePack;
	[SerializeField]
	private SlotType m_result;
	/// <summary>
	/// Spin-result symbol that LockSlot overwrote; UnLockSlot redraws the icon from it.
	/// </summary>
	private SlotType m_beforeType;
	private RectTransform m_rect;

	public void SetRandomSlotTypeArray(SlotType[] array)
	{
		m_slotTypes = array;
	}

	/// <summary>
	/// Loads the image pack from resources on first access and reuses the cached instance
	/// afterwards.
	/// </summary>
	public SlotMachineImagePack SlotImagePack
	{
		get
		{
			if(null == m_slotImagePack)
			{
				m_slotImagePack = TMonoSingleton<ResourceManager>.Instance.Load<SlotMachineImagePack>("Prefabs/SlotMachine2/SlotMachineSlotImagePack2");
			}

			return m_slotImagePack;
		}
	}

	public RectTransform Rect
	{
		get 
		{
			if(null == m_rect)
			{
				m_rect = GetComponent<RectTransform>();
			}

			return m_rect;
		}
	}

	public void SetDefaultSlotImage(int spinboardDataId)
	{
		m_slotIcon.EnableSprite(SlotImagePack.GetDefaultSlotMachineSymbolMark(spinboardDataId), true, 0.42f, 1f);
	}

	/// <summary>
	/// Same as SetDefaultSlotImage, but with a fixed board id instead of one supplied by the
	/// caller.
	/// </summary>
	public void SetPvPDefaultSlotImage()
	{
		m_slotIcon.EnableSprite(SlotImagePack.GetDefaultSlotMachineSymbolMark(11), true, 0.42f, 1f);
	}

	/// <summary>
	/// Must run before any method that touches the timer, icons or animations, because it creates
	/// m_timer and caches those objects. WheelRenderer calls it right after SetRandomSlotTypeArray.
	/// </summary>
	public void Initialize()
	{
		m_isEventSlot = false;
		m_isFix = false;
		m_isLock = false;
		m_timer = new PelbeLor.Library.UpdateTimer();

		cachingComponents();
		setSlotAnimations();

		// Fills the event icon by the ratio of the timer's second argument to its duration; for
		// example, 1.0 of 2.0 gives a half fill.
		m_drawTimerAction = delegate(float time, float spendTime)
		{
			m_slotEventIcon.fillAmount = spendTime / time;
		};

		// Each time the timer's second argument has dropped more than CheckTime below the value at
		// the last reroll, a new event symbol is picked and shown. Starting from 5.0, a reading of
		// 4.79 triggers a reroll and then becomes the new reference.
		m_drawFirstSlotAction = delegate(float time, float spendTime)
		{
			m_checkTime = spendTime;

			if(m_prevCheckTime - m_checkTime > CheckTime)
			{
				int randomType = RandomUtility.GenerateRange(1, 5);
				// Rerolls until the pick differs from the previous one, so the same symbol never
				// shows twice in a row.
				if(m_randomType == randomType)
				{
					do
					{
						randomType = RandomUtility.GenerateRange(1, 5);
					}while(m_randomType == randomType);
				}

				m_randomType = randomType;

				// ChangeSlotType later writes the player's current event type into the spin
				// result, so updating it here changes what a successful tap produces.
				SlotMachinePlayer player = TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetUser() as SlotMachinePlayer;
				player.SetCurrentEventSlotType((SlotType)m_randomType);
				m_slotEventIcon.EnableSprite(SlotImagePack.GetSymbolBackgroundImage((SlotType)m_randomType));
				m_prevCheckTime = m_checkTime;
			}
		};
	}

	private void cachingComponents()
	{
		// The object name gives the cell number: "Slot3" yields 3 and the icon child "Slot3_1". A
		// name without that pattern makes int.Parse throw.
		int index = int.Parse(transform.name.Replace("Slot", string.Empty));
		m_slotIcon = transform.FindChild(string.Format("Slot{0}_1", index)).GetComponent<Image>();

		// The background child is optional; when it is absent, m_slotBackgroundImage stays null.
		Transform tr = m_slotIcon.transform.FindChild("backGround");
		if(null != tr)
		{
			m_slotBackgroundImage = m_slotIcon.transform.FindChild("backGround").GetComponent<Image>();
		}
	}

	private void setSlotAnimations()
	{
		// Indexed by the integer value of SlotType. Only the five symbols below get an animation;
		// the other entries stay null, and the loop skips them.
		m_slotAnimations = new SlotAnimation[113];

		m_slotAnimations[(int)SlotType.kSword] = gameObject.AddComponent<SlotScaleAnimation>();
		m_slotAnimations[(int)SlotType.kHammer] = gameObject.AddComponent<SlotScaleAnimation>();
		m_slotAnimations[(int)SlotType.kBow] = gameObject.AddComponent<SlotScaleAnimation>();
		m_slotAnimations[(int)SlotType.kWand] = gameObject.AddComponent<SlotScaleAnimation>();
		m_slotAnimations[(int)SlotType.kWild] = gameObject.AddComponent<SlotScaleAnimation>();

		for(int i = 0; i < m_slotAnimations.Length; ++i)
		{
			if(null == m_slotAnimations[i]) continue;

			m_slotAnimations[i].Initialize();
		}
	}

	public void SetResult(SlotType result, bool isEnable)
	{
		// Fixed or locked cells keep their result and enable flag across spins.
		if(GetIsFixOrLock()) return;

		m_result = result;
		m_isEnable = isEnable;
	}

	public void PlaySlotWinAnimation()
	{
		m_slotAnimations[(int)m_result].Play();
	}

	public void StopSlotWinAnimation()
	{
		m_slotAnimations[(int)m_result].Stop();
	}

	public void StopTimer()
	{
		m_timer.Stop();
	}

	public SlotType GetResult()
	{
		return m_result;
	}

	public void SetResultSlotImage()
	{
		if(GetIsFixOrLock()) return;

		// A scatter result is drawn as a random symbol from m_slotTypes, not as a scatter icon.
		if(SlotType.kScatter == m_result)
		{
			int randomIndex = UnityEngine.Random.Range(0, m_slotTypes.Length - 1);
			m_slotIcon.EnableSprite(SlotImagePack.GetSlotIcon(m_slotTypes[randomIndex], !m_isEnable, m_useBigIcon));
		}
		else
		{
			m_slotIcon.EnableSprite(SlotImagePack.GetSlotIcon(m_result, !m_isEnable, m_useBigIcon));
		}
	}

	public void ChangeRandomSpinningSlotIcon()
	{
		if(GetIsFixOrLock()) return;

		// Picks index 1, 2 or 3 of m_slotTypes, because the int overload of Random.Range excludes
		// its upper bound.
		int random = UnityEngine.Random.Range(1, 4);
		m_slotIcon.EnableSprite(SlotImagePack.GetSpinningSlotIcon(m_slotTypes[random], !m_isEnable, m_useBigIcon));
	}

	public void DisplaySlotBackgroundImage()
	{
		if(GetIsFixOrLock()) return;

		m_slotBackgroundImage.EnableSprite(SlotImagePack.GetSymbolBackgroundImage(m_result));
		m_slotBackgroundImage.gameObject.SetActive(true);
	}

	/// <summary>
	/// Turns this cell into the tap target. It hides the normal icon, shows the event icon and
	/// starts a countdown whose expiry calls EventFail.
	/// </summary>
	public void PlaySlotAnimation()
	{
		if(GetIsFixOrLock()) return;

		m_isEventSlot = true;

		m_slotIcon.gameObject.SetActive(false);
		m_slotIcon.EnableSprite(SlotImagePack.GetSymbolBackgroundImage(m_result));
		m_slotEventIcon.color = Color.white;

		// On the first wheel the event symbol cycles while the countdown runs. On later wheels it
		// stays on the player's current event type, and a fill bar shows the timer.
		if(0 == getWheelIndex())
		{
			SlotMachinePlayer player = TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetUser() as SlotMachinePlayer;
			m_slotEventIcon.EnableSprite(SlotImagePack.GetSymbolBackgroundImage(player.GetCurrentEventSlotType()));

			m_prevCheckTime = getTime();
			m_checkTime = getTime();

			// While the tutorial waits for its first click, a symbol is picked at once and the
			// tutorial step is started.
			if(TMonoSingleton<TutorialManager>.Instance.isPlayingTutorial && TMonoSingleton<TutorialManager>.Instance.isWait && null != TMonoSingleton<TutorialManager>.Instance.GetTutorialCanvas() && TMonoSingleton<TutorialManager>.Instance.GetTutorialCanvas().GetWaitType() == TutorialWaitType.kFirstClick)
			{
				m_randomType = RandomUtility.GenerateRange(1, 5);
				player.SetCurrentEventSlotType((SlotType)m_randomType);
				m_slotEventIcon.EnableSprite(SlotImagePack.GetSymbolBackgroundImage((SlotType)m_randomType));
				TMonoSingleton<TutorialManager>.Instance.GetTutorialCanvas().StartTutorial();
			}

			m_timer.Start(getTime(), delegate()
			{
				EventFail();
			}, true, m_drawFirstSlotAction);
		}
		else
		{
			SlotMachinePlayer player = TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetUser() as SlotMachinePlayer;
			m_slotEventIcon.EnableSprite(SlotImagePack.GetSymbolBackgroundImage(player.GetCurrentEventSlotType()));
			m_slotEventBackgroundImage.EnableSprite(SlotImagePack.GetSymbolBackgroundImage(player.GetCurrentEventSlotType()), true, 1f, 0.3f);
			m_slotEventBackgroundImage.gameObject.SetActive(true);
			m_timer.Start(getTime(), delegate()
			{
				EventFail();
			}, true, m_drawTimerAction);
		}
	}

	/// <summary>
	/// Countdown length per wheel, shorter for later wheels: index 0 gives 5 s, 1 gives 2 s, 2
	/// gives 1.5 s, 3 gives 1 s, 4 gives 0.6 s, and any other index gives EventTime. In the
	/// tutorial it returns float.MaxValue, so the countdown does not run out in practice.
	/// </summary>
	private float getTime()
	{
		if(TMonoSingleton<TutorialManager>.Instance.IsTutorial()) return float.MaxValue;

		float time = EventTime;
		int index = getWheelIndex();

		switch(index)
		{
		case 0:
			time = 5.0f;
			break;
		case 1:
			time = 2.0f;
			break;
		case 2:
			time = 1.5f;
			break;
		case 3:
			time = 1.0f;
			break;
		case 4:
			time = 0.6f;
			break;
		}

		return time;
	}

	public void DisplayScatterEffect()
	{
		// Created under this cell so that it starts at the cell's position, then moved to the
		// in-game slot view and scaled up.
		GameObject child = InstantiationHelper.Instantiate(m_feverScatterEffect, transform, true);
		child.transform.SetParent((TMonoSingleton<UIManager>.Instance.GetUI(UIType.kInGame) as UIInGame).GetSlotView().transform);
		child.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
		// Invoke finds the method by its name string, so renaming PlayScatterEffectSound silently
		// drops the sound.
		Invoke("PlayScatterEffectSound", 0.5f);
	}

	public void PlayScatterEffectSound()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(InGameAudioClipType.fx_slot_dragon));
	}

	public GameObject GetEventObject()
	{
		return m_slotEventIcon.gameObject;
	}

	/// <summary>
	/// Ignored in auto play and outside an event. Stopping the timer first keeps EventFail from
	/// firing after the tap has been judged.
	/// </summary>
	public void OnClickSlot()
	{
		if(TMonoSingleton<DungeonManager>.Instance.AutoPlay) return;

		SlotMachinePlayer player = TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetUser() as SlotMachinePlayer;

		if(player.IsEventPlaying)	// 버튼 중복 터치로 인한 팅김 방지!
		{
			m_timer.Stop();
			SlotMachinePlayerTestJudgeProcessor.BalanceSpinboard = false;

			if(m_isEventSlot)
			{
				ChangeSlotType();
			}
			else
			{
				touchFail();
			}
		}
	}

	public bool GetIsFixOrLock()
	{
		return m_isLock || m_isFix;
	}

	public SlotType GetSlotType()
	{
		return m_result;
	}

	/// <summary>
	/// Zero-based wheel index from the parent's name; "Wheel2" and "Wheel2_tutorial" both give 1.
	/// </summary>
	private int getWheelIndex()
	{
		string name = transform.parent.name;
		name = name.Replace("Wheel", string.Empty);
		name = name.Replace("_tutorial", string.Empty);

		int index = int.Parse(name) - 1;
		return index;
	}

	/// <summary>
	/// Zero-based cell index from the object name; "Slot4" gives 3.
	/// </summary>
	public int GetSlotIndex()
	{
		return int.Parse(transform.name.Replace("Slot", string.Empty)) - 1;
	}

	/// <summary>
	/// Shows the result symbol on the event background in place of the icon, and blocks result
	/// changes until UnFixSlot.
	/// </summary>
	public void FixSlot(EffectBase effect)
	{
		m_isFix = true;
		m_slotIcon.gameObject.SetActive(false);
		m_slotEventBackgroundImage.gameObject.SetActive(true);

		m_slotEventBackgroundImage.EnableSprite(SlotImagePack.GetSlotIcon(m_result, false, m_useBigIcon));
		m_lockEffect = effect;
	}

	/// <summary>
	/// Unlike FixSlot, it also rewrites this cell in the shared spin result to kScatterDeath, after
	/// saving the previous symbol in m_beforeType.
	/// </summary>
	public void LockSlot(EffectBase effect)
	{
		m_lockEffect = effect;
		m_slotIcon.gameObject.SetActive(false);
		m_slotEventBackgroundImage.gameObject.SetActive(true);

		m_slotEventBackgroundImage.EnableSprite(SlotImagePack.GetSlotIcon(m_result, false, m_useBigIcon));

		SlotMachinePlayer player = TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetUser() as SlotMachinePlayer;
		SlotMachineSpinResult result = player.SlotMachine.GetResult();
		m_beforeType = result.wheels[getWheelIndex()].slots[GetSlotIndex()];
		result.wheels[getWheelIndex()].slots[GetSlotIndex()] = SlotType.kScatterDeath;
		m_result = SlotType.kScatterDeath;
		player.SlotMachine.ChangeResult(result);
		m_isLock = true;

		m_lockEffect = effect;
	}

	/// <summary>
	/// Restores the normal icon. If an effect is attached, it plays the effect's end clip and hides
	/// the effect when the clip finishes.
	/// </summary>
	public void UnFixSlot()
	{
		m_isFix = false;
		m_slotIcon.gameObject.SetActive(true);
		m_slotEventIcon.color = Color.clear;
		m_slotEventBackgroundImage.gameObject.SetActive(false);

		if(null != m_lockEffect)
		{
			// The completion reads m_lockEffect when it runs, so it hides whichever effect is
			// stored at that moment.
			Action completion = delegate()
			{
				if(null != m_lockEffect) m_lockEffect.gameObject.SetActive(false);
			};

			m_lockEffect.Play("SlotFix_End", Vector3.zero, null, completion);
		}
	}

	public void UnLockSlot()
	{
		m_isLock = false;

		// Redraws the icon from the symbol that LockSlot saved.
		m_slotIcon.EnableSprite(SlotImagePack.GetSlotIcon(m_beforeType, !m_isEnable, m_useBigIcon));
		m_slotIcon.gameObject.SetActive(true);
		m_slotEventIcon.color = Color.clear;
		m_slotEventBackgroundImage.gameObject.SetActive(false);

		if(null != m_lockEffect)
		{
			Action completion = delegate()
			{
				if(null != m_lockEffect) m_lockEffect.gameObject.SetActive(false);
			};

			m_lockEffect.Play("SlotLock_End", Vector3.zero, null, completion);
		}
	}

	/// <summary>
	/// A successful tap. It writes the player's current event type into this cell of the spin
	/// result and stops the wheel. On the fifth wheel it ends the combo as perfect; otherwise it
	/// moves the event on.
	/// </summary>
	public void ChangeSlotType()
	{
		if(GetIsFixOrLock()) return;

		SlotMachinePlayer player = TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetUser() as SlotMachinePlayer;

		int wheelIndex = getWheelIndex();
		// Same value as GetSlotIndex.
		int slotIndex = int.Parse(transform.name.Replace("Slot", string.Empty)) - 1;

		m_slotIcon.gameObject.SetActive(true);
		m_slotEventIcon.color = Color.clear;
		m_slotEventBackgroundImage.gameObject.SetActive(false);

		m_isEventSlot = false;

		SlotType currentType = player.GetCurrentEventSlotType();
		SlotMachineSpinResult result = player.SlotMachine.GetResult();
		result.wheels[wheelIndex].slots[slotIndex] = currentType;
		player.SlotMachine.ChangeResult(result);

		player.SlotMachine.GetSlotMachineRenderer().TouchWheelStop(wheelIndex);
		player.DrawBoarder();
		// The audio clip advances with the wheel; for example, wheel index 2 plays the enum value
		// two after comboEffect1.
		SlotMachineAudioClipType type = SlotMachineAudioClipType.comboEffect1;
		type += wheelIndex;
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(type));

		EffectType effectType = EffectType.Combo_Success;
		EffectBase succesEffect = TMonoSingleton<EffectManager>.Instance.Spawn(effectType);
		succesEffect.Play(effectType.ToString(), Vector3.zero, transform);

		// Index 4 is the fifth wheel. Reaching it ends the event with a perfect result and draws
		// the line.
		if(4 == wheelIndex)
		{
			GoogleAnalyticsLS.LogEvent("Data", "Battle", "DataBattleCombo 05");

			(player.SlotMachine.GetSlotMachineRenderer() as SlotMachineNormalRenderer).EnableTouchAwesome();
			player.IsEventPlaying = false;
			player.IsPerfect = true;
			player.DrawLine(true);
		}
		else
		{
			(player.SlotMachine.GetSlotMachineRenderer() as SlotMachineNormalRenderer).EnableTouchSuccess();
			// Picks the next event cell. The player then decides whether an event is still
			// playing, which selects DisplaySlotEvent or EventComboFailed.
			player.MakeWheelIndex();
			player.MakeSlotIndex(false);

			if(player.IsEventPlaying)
			{
				player.DisplaySlotEvent();
			}
			else
			{
				player.EventComboFailed();
			}

			m_timer.Start(0.1f, delegate()
			{
				player.DrawLine(false);
			}, false, null);
		}
	}

	/// <summary>
	/// The countdown ran out. Unless the player reports a lucky slot, it logs the combo reached
	/// (wheel index 3 logs "DataBattleCombo 03") and clears the event cell list. The border,
	/// payline and effect cleanup and SpinStop run even when no event is playing.
	/// </summary>
	public void EventFail()
	{
		SlotMachinePlayer player = TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetUser() as SlotMachinePlayer;

		if(player.IsEventPlaying)
		{
			if(!player.CheckLuckySlot())
			{
				player.GetEventSlotIndexList().Clear();
				GoogleAnalyticsLS.LogEvent("Data", "Battle", string.Format("DataBattleCombo {0:D2}", player.GetCurrentWheelIndex()));
			}
			else
			{
				GoogleAnalyticsLS.LogEvent("Data", "Battle", "DataBattleComboLucky");
			}

			(player.SlotMachine.GetSlotMachineRenderer() as SlotMachineNormalRenderer).EnableTouchMiss();

			if(UISettingsPopup.ComboFailedVibration)
			{
				Handheld.Vibrate();
			}
		}

		player.SlotMachine.GetSlotMachineRenderer().GetPayLineRenderer().DisableAllBorder();
		player.SlotMachine.GetSlotMachineRenderer().GetPayLineRenderer().DisablePayLine(0);
		player.SlotEffectOff();
		player.SpinStop();
	}

	/// <summary>
	/// A tap on a cell that is not the event target. The fail effect appears on the player's
	/// current event cell, not on the tapped one. Unlike EventFail, it ends the combo through
	/// EventComboFailed instead of stopping the spin.
	/// </summary>
	private void touchFail()
	{
		SlotMachinePlayer player = TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetUser() as SlotMachinePlayer;
		EffectType failEffect = EffectType.Combo_Fail;
		EffectBase fail = TMonoSingleton<EffectManager>.Instance.Spawn(failEffect);

		fail.Play(failEffect.ToString(), Vector3.zero, 
			player.SlotMachine.GetSlotMachineRenderer().GetWheelRenderer(player.GetCurrentWheelIndex()).GetSlot(player.GetCurrentSlotIndex()).transform);

		if(player.IsEventPlaying)
		{
			if(!player.CheckLuckySlot())
			{
				GoogleAnalyticsLS.LogEvent("Data", "Battle", string.Format("DataBattleCombo {0:D2}", player.GetCurrentWheelIndex()));
				player.GetEventSlotIndexList().Clear();
			}
			else
			{
				GoogleAnalyticsLS.LogEvent("Data", "Battle", "DataBattleComboLucky");
			}

			(player.SlotMachine.GetSlotMachineRenderer() as SlotMachineNormalRenderer).EnableTouchMiss();
			player.EventComboFailed();
		}
	}

	/// <summary>
	/// The timer and event flag are reset even on fixed or locked cells, but their visuals are left
	/// as they are.
	/// </summary>
	public void EventSlotOff()
	{
		m_timer.Stop();
		m_isEventSlot = false;

		if(GetIsFixOrLock()) return;

		m_slotIcon.gameObject.SetActive(true);
		m_slotEventIcon.color = Color.clear;
		m_slotEventBackgroundImage.gameObject.SetActive(false);
	}

	public bool GetEventSlot()
	{
		return m_isEventSlot;
	}

	/// <summary>
	/// Only the first wheel owns the rolling event symbol, so other wheels ignore this call.
	/// </summary>
	public void SetRandomType()
	{
		if(0 == getWheelIndex())
		{
			SlotMachinePlayer player = TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetUser() as SlotMachinePlayer;
			m_randomType = RandomUtility.GenerateRange(1, 5);
			player.SetCurrentEventSlotType((SlotType)m_randomType);
			m_slotEventIcon.EnableSprite(SlotImagePack.GetSymbolBackgroundImage((SlotType)m_randomType));
		}
	}
}
