/*
 * Shows a letter-collection event: its title, description and end date, plus one cell for each
 * word whose letters can be traded for a reward. Display takes the event id, looks up the event
 * data and calls refreshView, which fills the texts and then the word cells. Cells are pooled in
 * m_letterEventCells and call back into getReward. After the server confirms a claim, the local
 * bag and claim counts are updated and refreshView runs again, so the cells show the new state.
 */
using System;
using System.Collections.Generic;
using WelriMex.Logic;
using WelriMex.Network;
using PelbeLor.Library;
using UnityEngine;
using UnityEngine.UI;

public class UIEventLetter : UIBase
{
	public UIEventLetter()
	{
	}

	public override void Close()
	{
		base.gameObject.SetActive(false);
		this.SendClosedEvent();
	}

	public override void Dispose()
	{
	}

	public override UIType GetUIType()
	{
		return UIType.kEventLetter;
	}

	public override void Initialize()
	{
		this.m_isInitialized = true;
	}

	public override void Open()
	{
		this.checkInitialize();
	}

	public override bool OnBackPressed()
	{
		return base.OnBackPressed();
	}

	public void OnClickCloseButton()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton), null, 1f, -1f, false, 0f);
		this.Close();
	}

	public override void Display(int type = 0)
	{
		base.Display(type);
		// The int passed to Display is used as the event id.
		this.m_eventId = type;
		this.setCurrentLetterData();
	}

	private void setCurrentLetterData()
	{
		EventWordCollectData data;
		// An unknown event id leaves the view untouched, including any content from an earlier
		// event.
		if (TMonoSingleton<LogicDataManager>.Instance.EventWordCollectDataStorage.EventWordCollectDataDict.TryGetValue(this.m_eventId, out data))
		{
			this.m_data = data;
			this.refreshView();
		}
	}

	private void refreshView()
	{
		this.setEventTitle(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(this.m_data.name));
		this.setEventDescription(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(this.m_data.desc));
		// The end date is built as month, month word, day, day word. For example, month 7 and day
		// 15 gives 7, the month word, 15 and the day word. It is placed in the end-time message
		// under the reward description.
		this.setEventEndTimeDescription(string.Format("{0}\n{1}", TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_event_rewarddescription"), string.Format(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_event_endtime"), string.Format("{0}{1} {2}{3}", new object[]
		{
			this.m_data.end_time.Month,
			TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_month"),
			this.m_data.end_time.Day,
			TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_day")
		}))));
		this.SetLetterEventList(this.m_data);
	}

	private void setEventTitle(string title)
	{
		this.m_textTitle.text = title;
	}

	private void setEventDescription(string description)
	{
		this.m_textEventDescription.text = description;
	}

	private void setEventEndTimeDescription(string description)
	{
		this.m_textEventEndTimeDescription.text = description;
	}

	public void SetLetterEventList(EventWordCollectData letterEvent)
	{
		this.m_letterEvent = letterEvent;
		this.generateCells(letterEvent.wordList.Count);
		this.RefreshCells();
	}

	private void generateCells(int numberOfRequireCells)
	{
		// Only the shortfall is created: 3 existing cells and 5 words makes 2 new ones. Cells are
		// never destroyed, and RefreshCells hides any surplus.
		numberOfRequireCells -= this.m_letterEventCells.Count;
		for (int i = 0; i < numberOfRequireCells; i++)
		{
			UIEventLetterCell uieventLetterCell = InstantiationHelper.Instantiate<UIEventLetterCell>(this.m_objectLetterEventCell, this.m_scrollRect.content, false);
			uieventLetterCell.Initialize(new Action<int, int>(this.getReward));
			this.m_letterEventCells.Add(uieventLetterCell);
		}
	}

	private void getReward(int eventId, int word)
	{
		// The indicator is shown for the request and hidden again on both success and error.
		UIIndicator.Display(true, true);
		EventWordCollectRewardRequest eventWordCollectRewardRequest = new EventWordCollectRewardRequest();
		eventWordCollectRewardRequest.eventId = eventId;
		eventWordCollectRewardRequest.word = word;
		TMonoSingleton<NetworkManager>.Instance.RequestMessage<EventWordCollectRewardRequest>(eventWordCollectRewardRequest, delegate
		{
			EventWordCollectRewardInfo eventWordCollectRewardInfo = TMonoSingleton<UserManager>.Instance.eventWordCollectRewardInfos.Find((EventWordCollectRewardInfo info) => info.eventId == eventId && info.word == word);
			// After the server accepts, the client applies the trade itself: one item for each
			// nonzero letter id in the word's list is removed from the bag, so a letter listed
			// twice is removed twice.
			List<int> list = TMonoSingleton<LogicDataManager>.Instance.EventWordCollectDataStorage.EventWordCollectDataDict[eventId].wordList[word].letterList;
			for (int i = 0; i < list.Count; i++)
			{
				if (list[i] != 0)
				{
					TMonoSingleton<UserManager>.Instance.ItemBag.RemoveItem((uint)list[i], 1);
				}
			}
			// The claim count for this event and word is raised by one, or created at 1 on the
			// first claim; UIEventLetterCell subtracts it from the allowed number of claims.
			if (eventWordCollectRewardInfo != null)
			{
				eventWordCollectRewardInfo.count++;
			}
			else
			{
				EventWordCollectRewardInfo eventWordCollectRewardInfo2 = new EventWordCollectRewardInfo();
				eventWordCollectRewardInfo2.eventId = eventId;
				eventWordCollectRewardInfo2.word = word;
				eventWordCollectRewardInfo2.count = 1;
				TMonoSingleton<UserManager>.Instance.eventWordCollectRewardInfos.Add(eventWordCollectRewardInfo2);
			}
			this.refreshView();
			UIIndicator.Display(false, true);
		}, delegate(RequestErrorType error)
		{
			UIIndicator.Display(false, true);
		});
	}

	public void RefreshCells()
	{
		List<Tuple<int, EventWordCollectWordData>> list = new List<Tuple<int, EventWordCollectWordData>>();
		// wordList is read as pairs of word number and word data. Each cell receives the key as
		// its word number, and getReward later uses that number to index wordList.
		foreach (KeyValuePair<int, EventWordCollectWordData> keyValuePair in this.m_letterEvent.wordList)
		{
			list.Add(new Tuple<int, EventWordCollectWordData>(keyValuePair.Key, keyValuePair.Value));
		}
		for (int i = 0; i < this.m_letterEventCells.Count; i++)
		{
			// Cells beyond the word count are hidden, not removed.
			if (i < list.Count)
			{
				this.m_letterEventCells[i].SetCollectWordData(this.m_eventId, list[i].Item1, list[i].Item2, this.m_letterEvent.letterList);
				this.m_letterEventCells[i].gameObject.SetActive(true);
			}
			else
			{
				this.m_letterEventCells[i].gameObject.SetActive(false);
			}
		}
	}

	[SerializeField]
	private Text m_textTitle;

	[SerializeField]
	private Text m_textEventDescription;

	[SerializeField]
	private Text m_textEventEndTimeDescription;

	[SerializeField]
	private ScrollRect m_scrollRect;

	[SerializeField]
	private GameObject m_objectLetterEventCell;

	private List<UIEventLetterCell> m_letterEventCells = new List<UIEventLetterCell>();

	private EventWordCollectData m_letterEvent;

	private EventWordCollectData m_data;

	private int m_eventId;
}
