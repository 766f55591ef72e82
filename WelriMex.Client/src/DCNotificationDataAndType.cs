///-----------------------------------------------------------------------------
/// Description : 로컬 노티피케이션을 다루는 통합 시스템.
///-----------------------------------------------------------------------------
using UnityEngine;
using System;

/// <summary>
/// 알림(Popup) 기능에서 출력할 데이터 형식.
/// </summary>
public struct DCNotificationData
{
	/// <summary>
	/// 알림에 표시할 사진.
	/// </summary>
	public Sprite icon;

	/// <summary>
	/// 알림에 표시할 제목.
	/// </summary>
	public string title;

	/// <summary>
	/// 알림에 표시할 메시지.
	/// </summary>
	public string message;

	/// <summary>
	/// 알림을 터치해서 열었을 때 동작할 기능 설정.
	/// </summary>
	public Action selected;

	/// <summary>
	/// 알림과 연관된 고유 객체.
	/// </summary>
	public DCNotification notification;

	/// <summary>
	/// 삭제될 때 발생하는 이벤트.
	/// </summary>
	public Action<DCNotification> closed;

	/// <summary>
	/// 표시될 때 발생하는 이벤트.
	/// </summary>
	public Action<DCNotification> displayed;
}

/// <summary>
/// 알림(Notification)과 관련된 기능을 결정짓는 타입 열거형 값.
/// </summary>
public enum DCNotificationType
{
	/// <summary>
	/// 로컬 알림 등록 기본 값.
	/// </summary>
	Default = 0,

	/// <summary>
	/// 타입 개수.
	/// </summary>
	Count,
}
