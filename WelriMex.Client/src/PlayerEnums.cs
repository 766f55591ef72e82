/// <summary>
/// Player states and player types, numbered from zero in declared order; each victory state plus 7
/// gives its defeat, as kPvPVictory 9 and kPvPDefeat 16.
/// </summary>
public enum PlayerState
{
	kIdle = 0,
	kAttack,
	kReward,
	kVictory,
	kInfiniteVictory,
	kDayVictory,
	kRaidVictory,
	kGuildRaidVictory,
	kWeekVictory,
	kPvPVictory,
	kDefeat,
	kInfiniteDefeat,
	kDayDefeat,
	kRaidDefeat,
	kGuildRaidDefeat,
	kWeekDefeat,
	kPvPDefeat,
	kTurnOn,
	kTurnFinish,
	kSpin,
	kEnableSpin,
	kFeverSpin,
	kDisablePlay,
	kEnablePlay,
	kFirstJudge,
	kTestJudge,
	kFeverJudge,
	kAutoAttack,
	kBossSpin,
	kBossAttack,
	kBossFirstJudge,
}

public enum PlayerType
{
	kInvalid = 0,
	kSlotMachine,
	kDummy,
	kBoss,
	kPvPUser,
	kPvPEnemy,
}
