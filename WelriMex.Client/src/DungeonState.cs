/// <summary> State
/// Description : 던전의 현재 처리 상태를 나타내는 열거형.
/// </summary>

using UnityEngine;

/// <summary>
/// 던전의 상태를 나타내는 열거 값.
/// </summary>
public enum DungeonState
{
    /// <summary>
    /// 설정되지 않음.
    /// </summary>
    kInvalid = 0,

    /// <summary>
    /// 던전 연출 상태.
    /// </summary>
    kIntro,

    /// <summary>
    /// 던전 플레이 상태.
    /// </summary>
    kPlay,

    /// <summary>
    /// 던전 결과 상태.
    /// </summary>
    kOutro,

	/// <summary>
	/// 주먹질을 하는 상태
	/// </summary>
	kOnTurn,
		
	/// <summary>
	/// 턴이 종료되는 지점
	/// </summary>
	kTurnFinish,

	/// <summary>
	/// 이벤트 확률 함수로부터 이벤트가 발생한 상태
	/// </summary>
	kEvent,
}
