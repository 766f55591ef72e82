using System;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

using PelbeLor.Library;

using WelriMex.Logic;

/// <summary>
/// 이벤트 배너.
/// </summary>
public class UIEventList : UIBase
{
	/// <summary>
	/// 스크롤 뷰.
	/// </summary>
	[SerializeField]
	private ScrollRect m_scrollRect;
	/// <summary>
	/// 이벤트 배너.
	/// </summary>
	[SerializeField]
	private GameObject m_objectBanner;

	/// <summary>
	/// 이벤트 배너 리스트.
	/// </summary>
	private List<UIEventBanner> m_banners = new List<UIEventBanner>();
	/// <summary>
	/// 리스팅될 이벤트 리스트.
	/// </summary>
	private List<EventListData> m_eventListData;

	/// <summary>
	/// 이벤트 리스트 UI를 비활성화하고 닫힘 이벤트를 보낸다.
	/// </summary>
	public override void Close()
	{
		// Hides the panel before notifying listeners, so anything reacting to the closed event
		// already sees it inactive.
		this.gameObject.SetActive(false);
		SendClosedEvent();
	}
    
	/// <summary>
	/// 자신의 리소스를 파괴.
	/// </summary>
	public override void Dispose()
	{
	}

	/// <summary>
	/// UI 타입으로 uitype를 반환한다.
	/// </summary>
	/// <returns>uitype.</returns>
	public override UIType GetUIType()
	{
		return UIType.kEventList;
	}

	/// <summary>
	/// 자신의 기능 실행에 필요한 각종 설정, 컴포넌트 등의 정보가 로드 되었는지 확인하고 그렇지 않다면 로드를 실행.
	/// 로드에 필요한 기타 Controller가 없다면 해당 Controller들을 생성한다.
	/// 최초 생성 때 Controller 또는 이미지 데이터 등을 불러오는데에 사용한다.
	/// </summary>
	public override void Initialize()
	{
		m_isInitialized = true;
	}

	/// <summary>
	/// 자신의 UI를 활성화.
	/// 만약 해당 UI의 Controller 등 자신의 기능 실행에 필요한 각종 설정, 컴포넌트 등의 정보가 로드되지 않았다면 로드 실행을 한 다음 자신의 기능을 실행시킨다.
	/// </summary>
	public override void Open()
	{
		checkInitialize();
		Refresh();
	}

	/// <summary>
	/// 자신이 활성화 되어있는 상태, 최상단에 활성화 되어있는 상태에서 뒤로가기 패킷이 왔을 때 처리할 명령 (전 정책의 UI를 최상단에 위치 시키기 등).
	/// </summary>
    /// <returns><c>true</c>, if back pressed was called, <c>false</c> otherwise.</returns>
    public override bool OnBackPressed()
	{
		return base.OnBackPressed ();
	}

	/// <summary>
	/// 이벤트 배너 리스팅 리프레쉬.
	/// </summary>
	public void Refresh()
	{
		setEventListData();
		generateBanners(m_eventListData.Count);
		RefreshBanners();
	}

	/// <summary>
	/// 리스팅할 이벤트 데이터 저장.
	/// </summary>
	private void setEventListData()
	{
		// Initialize.
		m_eventListData = new List<EventListData>();
		// Event times are compared in the server's zone, which is UTC shifted by time_offset
		// hours; with an offset of 9, 00:00 UTC compares as 09:00.
		DateTime currentTime = DateTime.UtcNow.AddHours(TMonoSingleton<LogicDataManager>.Instance.GlobalValueDataStorage.GlobalValueData.time_offset);

		// 노출 대상 별.
		foreach(EventListData data in TMonoSingleton<LogicDataManager>.Instance.EventListDataStorage.EventListDataDict.Values)
		{
			// 이벤트 기간이 유효한 것들만 리스팅.
			if(data.start_time < currentTime && data.end_time > currentTime && data.aos == 1)
			{
				// Both bounds are strict, so an event is hidden at exactly its start or end time.
				// Only rows with aos equal to 1 are listed.
				m_eventListData.Add(data);
			}
		}
	}

	/// <summary>
	/// 배너 생성.
	/// </summary>
	/// <param name="numberOfRequireBanners">Number of require banners.</param>
	private void generateBanners(int numberOfRequireBanners)
	{
		// Banners are pooled and never destroyed, so only the shortfall is created; with 3 banners
		// and 5 events, 2 are added, and with 7 events after that none are.
		numberOfRequireBanners -= m_banners.Count;
		for (int i = 0; i < numberOfRequireBanners; i++)
		{
			// Passing false keeps the prefab's local layout instead of its world position under
			// the scroll content.
			UIEventBanner banner = InstantiationHelper.Instantiate<UIEventBanner>(m_objectBanner, m_scrollRect.content, false);
			banner.Initialize();

			m_banners.Add(banner);
		}
	}

	/// <summary>
	/// 배너 리프레쉬.
	/// </summary>
	public void RefreshBanners()
	{
		for (int i = 0; i < m_banners.Count; i++)
		{
			// Extra pooled banners beyond the current event count are hidden rather than removed,
			// ready for reuse on the next refresh.
			if (i < m_eventListData.Count)
			{
				m_banners[i].SetEventBanner(m_eventListData[i]);
				m_banners[i].gameObject.SetActive(true);
			}
			else
			{
				m_banners[i].gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// 이벤트 리스트 UI 닫기.
	/// </summary>
	public void OnClickCloseButton()
	{
		// Play SFX.
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

		Close();
	}
}
