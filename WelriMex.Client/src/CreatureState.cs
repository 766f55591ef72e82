#region EnumTypes

/// <summary>
/// 몬스터 상태를 나타내는 열거 값들.
/// </summary>
public enum CreatureState
{
	/// <summary>
	/// 설정되지 않음.
	/// </summary>
	kInvalid = 0,

	/// <summary>
	/// 생성되는 상태.
	/// </summary>
	kAppear,

	/// <summary>
	/// 소멸되는 상태.
	/// </summary>
	kDisappear,

	/// <summary>
	/// 유휴 상태.
	/// </summary>
	kIdle,

	/// <summary>
	/// 공격. (플레이어 캐릭터가 공격 모션을 재생하는 상태)
	/// </summary>
	kAttack,

	/// <summary>
	/// 부활. (플레이어 캐릭터가 부활 모션을 재생하는 상태)
	/// </summary>
	kRevive,

	/// <summary>
	/// 전진. (보스가 앞으로 나오는 상태)
	/// </summary>
	kRun,

	/// <summary>
	/// 피격. (몬스터가 피해를 입고 피격 모션을 재생하는 상태)
	/// </summary>
	kDamaged,

	/// <summary>
	/// 승리.
	/// </summary>
	kWin,

	/// <summary>
	/// 죽는 상태.
	/// </summary>
	kDying,

	/// <summary>
	/// 죽음.
	/// </summary>
	kDie,

	/// <summary>
	/// 전투 유휴.
	/// </summary>
	kBattleIdle,

	/// <summary>
	/// 몬스터 카드.
	/// </summary>
	kMonsterCard,

	/// <summary>
	/// 턴 진행중 상태.
	/// </summary>
	kTurnCheck,

	/// <summary>
	/// 드래곤 공격.
	/// </summary>
	kDragonAttack,
}

#endregion EnumTypes
