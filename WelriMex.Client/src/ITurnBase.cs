using UnityEngine;

/// <summary>
/// 턴 베이스의 기능.
/// </summary>
public interface ITurnBase
{
	/// <summary>
	/// 턴 수행 순서 반환.
	/// </summary>
	/// <returns></returns>
	int TurnOrder();

	/// <summary>
	/// 턴에서 기능 수행.
	/// </summary>
	void OnTurn();

	/// <summary>
	/// 턴이 종료됐는지 여부 반환.
	/// </summary>
	/// <returns></returns>
	bool IsTurnFinish();
}
