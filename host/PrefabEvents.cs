// Part of the start: what prefab and animator controller assets hold that the code waits for.
// A wheel of the slot machine plays Start, then loops Spinning (each pass changes its six slot
// icons and asks CheckShouldStop), until a stop clip ends with AnimationStopped; the summon
// result's card clips end with IntroAnimationCompleted and EndAnimationCompleted, and its prefab
// carries the animator on the screen itself. The UI events that prefabs link to their scripts
// (persistent listeners) are linked when a copy wakes (PrefabEventLinks). The battle's slot view
// holds its tap targets hidden until the code shows them. The prefabs are loaded once: what is
// asked of them here is added on first request only.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

namespace WelriMex.Host
{
	static class PrefabEvents
	{
		public static void Register()
		{
			EnginePlayer.AnimationNext["WheelRenderer/Start"] = "Spinning";
			EnginePlayer.AnimationNext["WheelRenderer/Spinning"] = "Spinning";
			EnginePlayer.AnimationEvents["WheelRenderer/Spinning"] = new[] { "ChangeRandomSlot1", "ChangeRandomSlot2", "ChangeRandomSlot3", "ChangeRandomSlot4", "ChangeRandomSlot5", "ChangeRandomSlot6", "CheckShouldStop" };
			foreach (string stop in new[] { "Stop", "PerfectStop", "LuckyStop" })
			{
				EnginePlayer.AnimationEvents["WheelRenderer/" + stop] = new[] { "AnimationStopped" };
			}

			// One state per card count: a single summon and ten plus one.
			for (int count = 1; count <= 11; count++)
			{
				EnginePlayer.AnimationEvents[string.Format("UIShopMonsterCardGachaResult/UI_Card_{0}Intro", count)] = new[] { "IntroAnimationCompleted" };
				EnginePlayer.AnimationEvents[string.Format("UIShopMonsterCardGachaResult/UI_Card_{0}End", count)] = new[] { "EndAnimationCompleted" };
			}
			UIShopMonsterCardGachaResult result = Resources.Load<GameObject>("Prefabs/UI/UIShopMonsterCardGachaResult").GetComponent<UIShopMonsterCardGachaResult>();
			typeof(UIShopMonsterCardGachaResult).GetField("m_animator", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(result, result.GetComponent<Animator>());

			GameObject inGame = Resources.Load<GameObject>("Prefabs/UI/UIInGame");
			SlotView slotView = inGame.GetComponent<UIInGame>().GetSlotView();
			foreach (string target in new[] { "m_slotImageObject", "m_spinningEventTrigger", "m_checkingPaylineEventTrigger" })
			{
				((GameObject)typeof(SlotView).GetField(target, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(slotView)).SetActive(false);
			}
			inGame.GetComponent<PrefabEventLinks>();
			Resources.Load<GameObject>("Prefabs/UI/UIChat").GetComponent<PrefabEventLinks>();
		}
	}

	/// <summary>
	/// Stands in for the persistent listeners of a prefab's UI events, which Instantiate carries
	/// over: when the copy wakes, the event of each listed field of a script in it calls that
	/// script's method (an input field's end of edit, a button's click).
	/// </summary>
	public class PrefabEventLinks : MonoBehaviour
	{
		static readonly string[][] ms_links =
		{
			new[] { "UIChat", "m_inputField", "endEditText" },
			new[] { "UIChat", "m_chanelInputField", "endEventChanelChange" },
			new[] { "SlotView", "m_slotImageObject", "OnClickSlot" },
		};

		void Awake()
		{
			const BindingFlags kField = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
			foreach (MonoBehaviour script in GetComponentsInChildren<MonoBehaviour>(true))
			{
				foreach (string[] link in ms_links)
				{
					if (script.GetType().Name != link[0])
					{
						continue;
					}
					object field = script.GetType().GetField(link[1], kField).GetValue(script);
					Action call = (Action)Delegate.CreateDelegate(typeof(Action), script, link[2]);
					if (field is InputField input)
					{
						input.onEndEdit.AddListener(text => call());
					}
					else
					{
						((GameObject)field).GetComponent<Button>().onClick.AddListener(() => call());
					}
				}
			}
		}
	}
}
