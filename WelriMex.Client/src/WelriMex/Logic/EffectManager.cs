/*
 * Kinds of effects: how an effect is applied, whom it targets, whether its value is absolute or a
 * percent, and the EffectType list of named effects. Only EffectType leaves its values implicit,
 * so each member's number is its position counted from None at 0.
 */
namespace WelriMex.Logic
{
	public enum EffectApplyType
	{
		kInvalid = 0,
		kActive,		// 지금 바로 적용 몬스터카드 액티브 => dcbrave-master/Codes/PopupBattleResult.cs 참조
		kBuff,			// 기존 버프 처럼 적용해야 하는 것.
		kParameter,		// 인자값으로 적용.
		
	}

	public enum EffectTargetType
	{
		Invalid = 0,
		Player,				// 플레이어에게
		MonsterCard,		// 몬스터 덱[0, 0]에게
		StoryDungeon,		// dcbrave-master/Codes/UIRepeatStoryDungeonInGame.cs 스토리 던전에만 적용.
	}

	public enum EffectValueType
	{
		Invalid = 0,
		Absolute,	// 절대치
		Percent,	// 확률
	}

	// dcbrave-master/Codes/Balance/Defs/BalanceDefine.cs
	public enum EffectType
    {
        /// <summary>
        /// Because values are implicit, inserting or removing a member renumbers every later member
        /// and makes the trailing number comments wrong; adding only at the end keeps existing
        /// numbers.
        /// </summary>
        None,//0 플레이어 이펙트의 ID랑 동일
        combo_sphere0,//1
        damage_effect,//2
        damageskill_effect,//3
        damage_normal,//4
        hit_combo,//5
        shot_magic0,//6
        shot_arrow0,//7
        cure,//8
        radiation,//9
        readycombo_2,//10
        readycombo_3,//11
        readycombo_4,//12
        readycombo_5,//13
        fever_ready,//14
        readylight_0,//15
        spin,//16
        powerup_mg,//17
        powerup_sw,//18
        fever_combo,//19
        attack_up,//20
        attack_down,//21
        defence_up,//22
        defence_down,//23
        Combo_Default,//24
        Combo_Fail,//25
        Combo_Success,//26
        Combo_Finish,//27
        Change_JK,//28
        /// <summary>
        /// The Change pairs run 29 to 44 in four blocks of four by first code, and the last block
        /// ends with ChangeSW_AX at 44.
        /// </summary>
        ChangeAW_AX,//29
        ChangeAW_JK,//30
        ChangeAW_MG,//31
        ChangeAW_SW,//32
        ChangeAX_AW,//33
        ChangeAX_JK,//34
        ChangeAX_MG,//35
        ChangeAX_SW,//36
        ChangeMG_AW,//37
        ChangeMG_AX,//38
        ChangeMG_JK,//39
        ChangeMG_SW,//40
        ChangeSW_AW,//41
        ChangeSW_JK,//42
        ChangeSW_MG,//43
        ChangeSW_AX,//44
        /// <summary>
        /// The Chance pairs run 45 to 54 as an UP member followed by its Down member, so each UP
        /// value here is odd.
        /// </summary>
        ChanceAW_UP,//45
        ChanceAW_Down,//46
        ChanceAX_UP,//47
        ChanceAX_Down,//48
        ChanceMG_UP,//49
        ChanceMG_Down,//50
        ChanceSW_UP,//51
        ChanceSW_Down,//52
        ChanceJK_UP,//53
        ChanceJK_Down,//54
        SlotSymbolChange,//55
        Slot_AttackUp,//56			
        Slot_CoolDown,//57			
        Slot_DefenceUp,//58		
        Slot_Scatter,//59
        /// <summary>
        /// SlotLock (60) and SlotFix (61) are separate from SlotMachineBuffType's kSlotLock (2) and
        /// kSlotFix (1), so casting between the two enums does not map them.
        /// </summary>
        SlotLock,//60  
        SlotFix,//61
        SlotFixSkill,//62
        SlotFix_X,//63
        SlotFix_Y,//64
        HealingDownSkill,//65
        HealingSkill,//66
        HealingUpSkill,//67
        AgilityUpSkill,//68
        agility_up,//69
        PatternResetSkill,//70
        MoreSpinSkill,//71
        Reflect,//72
        ReflectSkill,//73
        damage_down,//74
        DamageDownSkill,//75
        StunSkill,//76
        Stun,//77
        ReSpinLockSkill,//78
        ReSpinSkill,//79
        SlotLockSkill,//80
        ClearEquipSkill,//81
        ClearEquip,//82
        CoolUpSkill,//83
        CoolDownSkill,//84
        ClearBuffSkill,//85
        ClearBuff,//86
        StunCard,//87
        LockCard,//88
        SlowSkill,//89
        Slow,//90
        DefenceDownSkill,//91
        DefenceUpSkill,//92
        AttackUpSkill,//93
        AttackDownSkill,//94
        Piercing,//95
        PiercingSkill,//96
        damage_up,//97
        DamageUpSkill,//98
        SkillLockSkill,//99
        SkillLock,//100
        /// <summary>
        /// The p_ members span 101 to 108 but DragonStrikeEffect sits at 104 between them, so their
        /// numbers are not contiguous.
        /// </summary>
        p_dmgup,//101
        p_skcdown,//102
        p_heal,//103
        DragonStrikeEffect,//104
        p_dmgdown,//105
        p_defup,//106
        p_defdown,//107
        p_clearequip,//108
        /// <summary>
        /// Symbol_Defence (109) and SymbolDefence (110) are distinct members that differ only by
        /// the underscore.
        /// </summary>
        Symbol_Defence,//109
        SymbolDefence,//110
        DrainAttackSkill,//111
        drain_attack,//112
    };
}
