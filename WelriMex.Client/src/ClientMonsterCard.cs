/*
 * Holds one owned monster card's progression (grade, level, experience, active skill level, lock
 * and exploration state) and derives its combat stats from the singleton data tables, its single
 * equipped item and a list of timed buffs. Base values come from the status row for the current
 * level, read at columns named by the current grade row. Equipment adds flat and percentage
 * bonuses, and buffs add running totals on top. AddBuff applies a buff at once and records it with
 * a turn count; the turn-check methods count entries down, reverse each one when its count reaches
 * zero, and then ask the dungeon's lead character to recompute its stats. Static comparers order
 * cards for sorted lists, and CopyTo rebuilds a fresh card from the current persistent values.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Text;
using PelbeLor.Library;
using DCClient;
using DCClient.Data;
using WelriMex.Logic;

/// <summary>
/// 몬스터 카드 정보
/// </summary>
public class ClientMonsterCard
{
    /// <summary>
    /// 버프 타입
    /// </summary>
    public enum MonsterCardBuffType
    {
        /// <summary>
        /// Invalid is the first member, so it is the enum's default value. AddBuff's switch has no
        /// case for Invalid, SkillTurn or RemoveBuff, so those types change no stat or flag and are
        /// only recorded in the buff list.
        /// </summary>
        Invalid,
        Attack,
        Defence,
        Dodge,
        LifeRegen,
        Health,
        CanNotUseSkill,
        CanNotUseCard,
        CanNotUseEquipment,
        SkillTurn,
        RemoveBuff,
        //특정 몬스터에게 공격력 보너스
        AttackPowerForNormalMonster,
        /// <summary>
        /// The two per-target types adjust multipliers that start at 1, not additive totals that
        /// start at 0; see NormalMonsterTargetAttackRate and BossMonsterTargetAttackRate.
        /// </summary>
        AttackPowerForBossMonster,
    }

    /// <summary>
    /// DictData 아이디
    /// </summary>
    private uint dataId;

    /// <summary>
    /// 유니크 아이디
    /// </summary>
    private ulong uniqueId;

    /// <summary>
    /// 보유순서
    /// </summary>
    private int sequence;

    /// <summary>
    /// 경험치
    /// </summary>
    private int exp;

    /// <summary>
    /// 레벨
    /// </summary>
    private int level;

    /// <summary>
    /// 등급
    /// </summary>
    private int grade;

    /// <summary>
    /// 몬스터 아이디
    /// </summary>
    private int monsterId;

    /// <summary>
    /// 잠금여부
    /// </summary>
    private bool isLocked;

    /// <summary>
    /// 원정 아이디 (0: 원정에 참가하지 않음)
    /// </summary>
    private ulong exploreId;

    /// <summary>
    /// 몬스터 액티브 스킬 레벨
    /// </summary>
    private int activeSkillLevel;

    /// <summary>
    /// 카드에 장착된 장비
    /// </summary>
    private EquipmentItem equipment;

    /// <summary>
    /// 전체 장비
    /// </summary>
    private List<EquipmentItem> equipments;

    /// <summary>
    /// 장비에 의한 추가 공격력
    /// </summary>
    private float equipmentTotalAttackPower;

    /// <summary>
    /// 장비에 의한 추가 방어력
    /// </summary>
    private float equipmentTotalDefencePower;

    /// <summary>
    /// 장비에 의한 추가 체력
    /// </summary>
    private float equipmentTotalHealth;


    /// <summary>
    /// 스킬 사용 불가 여부
    /// </summary>
    public bool CanNotUseSkill;

    /// <summary>
    /// 카드 사용 불가 여부
    /// </summary>
    public bool CanNotUseCard;

    /// <summary>
    /// 장비 사용 불가 여부
    /// </summary>
    public bool CanNotUseEquipment;

    /// <summary>
    /// 이펙트
    /// </summary>
    public EffectBase effect;


    /// <summary>
    /// 버프 타입과 스킬 연결
    /// </summary>
    Dictionary<MonsterCardBuffType, EffectBase> m_effectDict;


    /// <summary>
    /// 버프 리스트 <남은 턴 수, <1: Buff, 2: Debuff, Buff Type, Value>>
    /// </summary>
    List<Tuple<int, Tuple<bool, Tuple<MonsterCardBuffType, float>>>> m_buffList;

    /// <summary>
    /// 리더 스킬
    /// </summary>
    public SkillLeader skillLeader;

    /// <summary>
    /// 패시브 스킬
    /// </summary>
    public SkillPassive skillPassive;

    /// <summary>
    /// 액티브 스킬
    /// </summary>
    public SkillActive skillActive;
    #region Buffed Status

    /// <summary>
    /// 현재 버프된 공격력
    /// </summary>
    private float m_buffAttack;

    /// <summary>
    /// 현재 버프된 방어력
    /// </summary>
    private float m_buffDefence;

    /// <summary>
    /// 현재 버프된 회피율
    /// </summary>
    private float m_buffDodge;

    /// <summary>
    /// 현재 버프된 체력 흡수
    /// </summary>
    private float m_buffLifeRegen;

    /// <summary>
    /// 현재 버프된 체력
    /// </summary>
    public float buffHealth;

    /// <summary>
    /// 버프된 몬스터별 공격력
    /// </summary>
    private float m_buffAttackPowerForNormalMonster = 1;
    /// <summary>
    /// Both target multipliers start at 1 so that with no buff active they read as a neutral
    /// factor. AddBuff adds to them, the turn checks and RemoveBuff subtract the same amount, and
    /// ClearBuff sets them back to 1; a 0.2 boss buff makes the rate 1.2 until it expires.
    /// </summary>
    private float m_buffAttackPowerForBossMonster = 1;
    #endregion
    /// <summary>
    /// 생성자
    /// </summary>
    /// <param name="sequence">보유순서</param>
    /// <param name="info"></param>
    public ClientMonsterCard(int sequence, MonsterCardInfo info)
    {
        // Fields are copied from the info record first because later steps depend on them: the
        // monster id lookup needs dataId, and GradeData, which supplies the skill ids, needs both
        // dataId and grade. A dataId missing from MonsterCardDataDict makes the dictionary indexer
        // throw KeyNotFoundException, so construction fails for unknown card data.
        this.sequence = sequence;
        this.uniqueId = info.cardId;
        this.dataId = info.dataId;
        this.level = (int)info.level;
        this.exp = (int)info.exp;
        this.grade = (int)info.grade;
        // IsNew starts false and CanUpgrade starts true; nothing else in this class writes either
        // of them again.
        this.IsNew = false;
        this.CanUpgrade = true;
        this.isLocked = info.cardLock;
        this.exploreId = info.explore;
        this.activeSkillLevel = (int)info.activeSkillLevel;

        // The effect dictionary must exist before any AddEffect, ClearBuff or turn check, since
        // those use it without a null test; the buff list, by contrast, is re-created on demand in
        // AddBuff and the check methods.
        m_effectDict = new Dictionary<MonsterCardBuffType, EffectBase>();

        this.monsterId = TMonoSingleton<LogicDataManager>.Instance.MonsterCardDataStorage.MonsterCardDataDict[(int)info.dataId].monster_id;
        
        m_buffList = new List<Tuple<int, Tuple<bool, Tuple<MonsterCardBuffType, float>>>>();
        // Passes the stored active skill level; setMonsterSkill raises a level of 0 to 1, and a
        // skill id of 0 or absent from its storage leaves that skill null, so any of the three
        // skill fields may be null after construction.
        setMonsterSkill(this.activeSkillLevel, GradeData.active_skill, GradeData.passive_skill, GradeData.leader_skill);
        
        // The three lock flags start cleared; only AddBuff sets them, while the turn checks,
        // RemoveBuff and ClearBuff clear them.
        CanNotUseSkill = false;
        CanNotUseCard = false;
        CanNotUseEquipment = false;
    }

    /// <summary>
    /// DictData 아이디
    /// </summary>
    public uint DataId
    {
        get { return this.dataId; }
    }

    /// <summary>
    /// 유니크 아이디
    /// </summary>
    public ulong UniqueId
    {
        get { return this.uniqueId; }
    }

    /// <summary>
    /// 보유순서
    /// </summary>
    public int Sequence
    {
        get { return this.sequence; }
    }

    /// <summary>
    /// 경험치
    /// </summary>
    public int Exp
    {
        get { return this.exp; }
    }

    /// <summary>
    /// 레벨
    /// </summary>
    public int Level
    {
        get { return this.level; }
    }

    /// <summary>
    /// 등급
    /// </summary>
    public int Grade
    {
        get { return this.grade; }
    }

    /// <summary>
    /// 몬스터 아이디
    /// </summary>
    public int MonsterId
    {
        get { return this.monsterId; }
    }

    /// <summary>
    /// 잠금 여부
    /// </summary>
    public bool IsLocked
    {
        get { return this.isLocked; }
    }

    /// <summary>
    /// 원정 카드 아이디
    /// </summary>
    public ulong ExploreId
    {
        get { return this.exploreId; }
    }
    /// <summary>
    /// This is the level from the info record; the skill object keeps its own level in
    /// skillActive.level, which GradeUp and ChangeGrade prefer when the object exists, while CopyTo
    /// copies this field.
    /// </summary>
    public int ActiveSkillLevel
    {
        get { return this.activeSkillLevel; }
    }

    /// <summary>
    /// 원정 아이디 업데이트
    /// </summary>
    /// <param name="id">원정 아이디</param>
    public void SetExploreId(ulong id)
    {
        // An id of 0 marks the card as not on an exploration; the value is only stored here and
        // carried over by CopyTo.
        exploreId = id;
    }
    public void SetLocked(bool isLocked)
    {
        this.isLocked = isLocked;
    }
    /// <summary>
    /// This single item is the one whose abilities feed every GetEquipment*Stat method; null means
    /// no equipment, and all those bonuses then read 0.
    /// </summary>
    public EquipmentItem Equipment
    {
        get { return this.equipment; }        
    }
    public List<EquipmentItem> Equipments
    {
        get { return this.equipments; }
    }

    /// <summary>
    /// 버프, 디버프 determine, cost, skillTurn 등의 이펙트 출력용
    /// </summary>
    public void AddEffect(MonsterCardBuffType buffType, EffectBase effect)
    {
        // Only the two lock types keep an effect object; any other type is ignored and nothing is
        // stored. At most one effect per type is kept: an earlier one has its GameObject
        // deactivated and is replaced, so re-applying a lock does not leave two visuals active.
        // The stored effect is the one the turn checks later play an end animation on when the
        // lock expires.
        if (buffType == MonsterCardBuffType.CanNotUseCard || buffType == MonsterCardBuffType.CanNotUseSkill)
        {
            EffectBase existedEffect;
            if(m_effectDict.TryGetValue(buffType, out existedEffect))
            {
                //존재하고 있던 건 꺼주기
                if (null != existedEffect)
                    existedEffect.gameObject.SetActive(false);

                m_effectDict.Remove(buffType);
            }

            // A null effect can be stored; the turn checks test the value for null before playing
            // it but still treat the key as present when clearing the lock flag.
            m_effectDict.Add(buffType, effect);
        }
    }
    /// <summary>
    /// 등급업
    /// </summary>
    public void GradeUp()
    {
        // Raising the grade changes which grade row GradeData returns, so level and experience
        // restart at 1 and 0 and the skills are rebuilt from the new row's skill ids. The current
        // active skill level carries over: skillActive.level if a skill object exists, otherwise
        // the stored field. A grade that Data.gradeData does not hold makes the GradeData lookup
        // throw.
        ++grade;
        level = 1;
        exp = 0;
        setMonsterSkill(skillActive != null ? skillActive.level : activeSkillLevel, GradeData.active_skill, GradeData.passive_skill, GradeData.leader_skill);
    }
    /// <summary>
    /// Applies the same reset and skill rebuild as GradeUp but jumps to any given grade, including
    /// a lower one; the grade must exist in Data.gradeData for the GradeData lookup to succeed.
    /// </summary>
    public void ChangeGrade(int grade)
    {
        this.grade = grade;
        level = 1;
        exp = 0;
        setMonsterSkill(skillActive != null ? skillActive.level : activeSkillLevel, GradeData.active_skill, GradeData.passive_skill, GradeData.leader_skill);
    }
    private void setMonsterSkill(int activeSkillLevel, int activeSkillId, int passiveSkillId, int leaderSkillId)
    {
        // 표현상 skillLv은 0이 아닌 1부터 시작.
        if (activeSkillLevel == 0)
        {
            activeSkillLevel = 1;
        }

        // Each skill is created only when its id is non-zero and present in its data storage;
        // otherwise the field is set to null, so an earlier skill is dropped rather than kept.
        // Leader and passive skills take no level. Example: active 101, passive 0 and leader 999
        // missing from leader storage give an active skill at the given level, no passive and no
        // leader.
        skillActive = activeSkillId != 0 && TMonoSingleton<LogicDataManager>.Instance.SkillActiveDataStorage.SkillActiveDataDict.ContainsKey(activeSkillId) ? new SkillActive(activeSkillId, activeSkillLevel) : null;
        skillLeader = leaderSkillId != 0 && TMonoSingleton<LogicDataManager>.Instance.SkillLeaderDataStorage.SkillLeaderDataDict.ContainsKey(leaderSkillId) ? new SkillLeader(leaderSkillId) : null;
        skillPassive = passiveSkillId != 0 && TMonoSingleton<LogicDataManager>.Instance.SkillPassiveDataStorage.SkillPassiveDataDict.ContainsKey(passiveSkillId) ? new SkillPassive(passiveSkillId) : null;
    }

    /// <summary>
    /// 레벨업
    /// </summary>
    /// <param name="adjustValue">증가레벨</param>
    public void LevelUp(int adjustValue)
    {
        // No range check is done here; the level must stay inside the status table, since
        // StatusData is looked up by level. checkLevelUp passes 1 at a time and stops at the
        // maximum.
        level += adjustValue;
    }

    /// <summary>
    /// 최대 레벨인지 확인
    /// </summary>
    /// <returns></returns>
    public bool IsMaxLevel()
    {
        // Uses exact equality with the grade's max_level rather than >=, so a level pushed past
        // the maximum through SetLevel or LevelUp reads as not at maximum.
        return GradeData.max_level == level;
    }

    /// <summary>
    /// 레벨 설정
    /// </summary>
    /// <param name="level"></param>
    public void SetLevel(int level)
    {
        // Stores the level directly with no experience change or level-up check; StatusData and
        // every stat derived from it follow the new value on their next read.
        this.level = level;
    }

    /// <summary>
    /// 경험치 상승
    /// </summary>
    /// <param name="exp">증가 경험치</param>
    public void IncreaseExp(int exp)
    {
        // Experience is added first and then spent on level-ups, so one call can raise several
        // levels. Example: at level 1 with 0 exp, needing 100 for level 2 and 150 for level 3,
        // adding 300 gives level 2 with 200 left, then level 3 with 50.
        this.exp += exp;

        checkLevelUp();

        // At the maximum level any leftover experience is discarded, and the (grade, dataId) pair
        // is added to the user's collection list only when FindMonsterCollectionLevel returns
        // false for it.
        if(IsMaxLevel())
        {
            this.exp = 0;

            if (!TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.FindMonsterCollectionLevel((uint)grade, dataId))
            {
                MonsterCardCollectionLevelInfo data = new MonsterCardCollectionLevelInfo();
                data.grade = (uint)grade;
                data.dataId = dataId;
                TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.MonsterCardCollectionLevelInfoList.Add(data);
            }
        }
    }

    /// <summary>
    /// 레벨업 체크
    /// </summary>
    private void checkLevelUp()
    {
        // RequireExpForNextLevel is re-read on each pass because it depends on the current level's
        // status row, so each level can cost a different amount. The loop stops at the maximum
        // level even with experience left over, which IncreaseExp then clears.
        while (false == IsMaxLevel() && exp >= RequireExpForNextLevel)
        {
            exp -= RequireExpForNextLevel;
            LevelUp(1);
        }
    }

    /// <summary>
    /// 경험치 설정
    /// </summary>
    /// <param name="exp"></param>
    public void SetExp(int exp)
    {
        // Stores experience as given without running checkLevelUp, so it can hold more than the
        // next level needs until IncreaseExp is next called.
        this.exp = exp;
    }

    /// <summary>
    /// 최초 보유
    /// </summary>
    public bool IsNew
    {
        get;
        set;
    }
    public bool CanUpgrade
    {
        get;
        set;
    }

    /// <summary>
    /// Sums the buffed and equipped Attack, Defence and Health, so it changes while buffs are
    /// active; Attack is clamped at 0 but Defence and Health are not.
    /// </summary>
    public virtual float Power
    {
        get { return Attack + Defence + Health; }
    }
      

    /// <summary>
    /// A null info is ignored and leaves the current equipment in place; any other info is wrapped
    /// in a new EquipmentItem that replaces it.
    /// </summary>
    public void UpdateEquipment(EquipmentInfo equipmentInfo)
    {
        if(equipmentInfo != null)
        {
            UpdateEquipment(new EquipmentItem(0, equipmentInfo));
        }
    }
    /// <summary>
    /// Replaces the equipped item outright; passing null removes the equipment, so every
    /// GetEquipment*Stat returns 0.
    /// </summary>
    public void UpdateEquipment(EquipmentItem EquipmentItem)
    {        
        this.equipment = EquipmentItem;
    }
    #region Status
    /// <summary>
    /// 몬스터카드 데이터
    /// </summary>
    public MonsterCardData Data
    {
        // Looked up on every access rather than cached, so each stat read goes through the
        // singleton's dictionary; an unknown dataId throws KeyNotFoundException.
        get { return TMonoSingleton<LogicDataManager>.Instance.MonsterCardDataStorage.MonsterCardDataDict[(int)this.dataId]; }
    }

    /// <summary>
    /// 등급 데이터
    /// </summary>
    public MonsterCardGradeData GradeData
    {
        get
        {
            // Indexed by the current grade, so GradeUp and ChangeGrade take effect on the next
            // read of any stat, cost or skill id.
            return Data.gradeData[this.grade];
        }
    }

    /// <summary>
    /// 상태 값 데이터 (레벨에 대한 ...)
    /// </summary>
    public MonsterCardStatusData StatusData
    {
        // One status row per level; the grade row supplies which column of its value table each
        // stat reads, so cards of different grades at the same level read different columns of the
        // same row.
        get { return TMonoSingleton<LogicDataManager>.Instance.MonsterCardStatusDataStorage.MonsterCardStatusDataDict[this.level]; }
    }

    /// <summary>
    /// 다음 레벨업까지 필요 경험치
    /// </summary>
    public int RequireExpForNextLevel
    {
        // Example: if the grade row's exp_table is 2 and the level row's value[2] is 150.7, the
        // requirement is 150 because the cast truncates.
        get { return (int)this.StatusData.value[this.GradeData.exp_table]; }
    }

    /// <summary>
    /// 몬스터 카드 필요한 코스트
    /// </summary>
    public int CardCost
    {
        get { return this.GradeData.cost; }
    }

    /// <summary>
    /// 몬스터카드 순수 공격력
    /// </summary>
    public float MonsterCardAttack
    {
        // Base plus equipment, without buffs or clamping, unlike Attack; OriAttack is the base
        // alone.
        get { return this.StatusData.value[this.GradeData.atk_table] + GetEquipmentAttackStat(); }
    }
    public float ActiveAttackBuff
    {
        get;
        set;
    }
    /// <summary>
    /// 공격력 턴 당 증가된 공격력 상태
    /// </summary>
    public float Attack
    {
        // Adds base, equipment and buff totals, then clamps below at 0 so a large attack debuff
        // reads as 0 rather than negative; the upper bound float.MaxValue leaves positive values
        // unchanged. Example: base 50, equipment 10 and buff -80 give 0.
        get { return Mathf.Clamp(this.StatusData.value[this.GradeData.atk_table] + GetEquipmentAttackStat() + m_buffAttack, 0, float.MaxValue); }
    }
    /// <summary>
    /// Base value only; the percentage equipment bonus in GetEquipmentAttackStat is computed from
    /// this rather than from Attack, which itself calls that method.
    /// </summary>
    public float OriAttack
    {
        get { return this.StatusData.value[this.GradeData.atk_table]; }
    }

    /// <summary>
    /// 몬스터카드 순수 방어력
    /// </summary>
    public float MonsterCardDefence
    {
        get { return this.StatusData.value[this.GradeData.def_table] + GetEquipmentDefenceStat(); }
    }
    /// <summary>
    /// 방어력 턴 당 증가된 공격력 상태
    /// </summary>
    public float Defence
    {
        // Unlike Attack this is not clamped, so a defence debuff larger than base plus equipment
        // makes it negative.
        get { return this.StatusData.value[this.GradeData.def_table] + GetEquipmentDefenceStat() + m_buffDefence; }
    }
    public float OriDefence
    {
        get { return this.StatusData.value[this.GradeData.def_table]; }
    }


    /// <summary>
    /// 몬스터카드 순수 체력
    /// </summary>
    public float MonsterCardHealth
    {
        get { return this.StatusData.value[this.GradeData.life_table] + GetEquipmentHealthStat(); }
    }
    /// <summary>
    /// 체력 턴 당 증가된 체력 상태
    /// </summary>
    public float Health
    {
        // buffHealth is public, so other code can change it directly as well as through AddBuff;
        // it is added here without clamping.
        get { return this.StatusData.value[this.GradeData.life_table] + GetEquipmentHealthStat() + this.buffHealth; }
    }
    public float OriHealth
    {
        get { return this.StatusData.value[this.GradeData.life_table]; }
    }
	
    /// <summary>
    /// 노말몬스터의 공격력 비율
    /// </summary>
    public float NormalMonsterTargetAttackRate
    {
        get
        {
            // Starts at 1 and moves by each active AttackPowerForNormalMonster buff's value; with
            // two 0.1 buffs active it reads 1.2.
            return m_buffAttackPowerForNormalMonster;
        }
    }

    /// <summary>
    /// 보스몬스터의 공격력 비율
    /// </summary>
    public float BossMonsterTargetAttackRate
    {
        get
        {
            return m_buffAttackPowerForBossMonster;
        }
    }
    public float AttackFactor
    {
        get;
        set;
    }
    public float RealAttackFactor
    {
        get;
        set;
    }
    public float AttackRate
    {
        get;
        set;
    }
    #endregion

    #region Buff
    /// <summary>
    /// 버프 초기화
    /// </summary>
    public void ClearBuff()
    {
        // Resets every running total to its neutral value (0 for additive stats, 1 for the two
        // target multipliers) and drops all recorded buffs, so nothing is reversed later. Effect
        // objects are only forgotten, not deactivated or played out, and the character's stats are
        // not refreshed here.
        m_buffAttack = 0;
        m_buffDefence = 0;
        m_buffDodge = 0;
        m_buffLifeRegen = 0;
        buffHealth = 0;

        m_buffAttackPowerForNormalMonster = 1;
        m_buffAttackPowerForBossMonster = 1;

        m_buffList = new List<Tuple<int, Tuple<bool, Tuple<MonsterCardBuffType, float>>>>();

        m_effectDict.Clear();
        

        CanNotUseSkill = false;
        CanNotUseCard = false;
        CanNotUseEquipment = false;
    }

    /// <summary>
    /// 버프 처리
    /// </summary>
    /// <param name="turn">버프이펙트 유지 턴. ex)자신이 방어력 버프를 할경우, 자신의 메소드 다음턴 종료시까지 사용되어야하므로 +1 되어있음</param>
    /// <param name="buffType">버프 타입</param>
    /// <param name="value">버프값</param>
    /// <param name="isBuff">턴 진행시 FrontCheckBuff 에서 처리되어야하는 버프 인지 여부</param>
    public void AddBuff(int turn, MonsterCardBuffType buffType, float value, bool isBuff = false)
    {
        // Each recorded entry is (remaining turns, (isBuff, (type, value))). isBuff only chooses
        // which check method counts the entry down: entries with true are handled by
        // FrontCheckBuff, those with false by BackCheckBuff, and CheckBuff handles both.
        if (null == m_buffList)
            m_buffList = new List<Tuple<int, Tuple<bool, Tuple<MonsterCardBuffType, float>>>>();

        Tuple<MonsterCardBuffType, float> buffData = new Tuple<MonsterCardBuffType, float>(buffType, value);
        Tuple<int, Tuple<bool, Tuple<MonsterCardBuffType, float>>> buffInfo = new Tuple<int, Tuple<bool, Tuple<MonsterCardBuffType, float>>>(turn, new Tuple<bool, Tuple<MonsterCardBuffType, float>>(isBuff, buffData));

        // The value takes effect at once by adding to its running total. Stacking is additive: two
        // Attack +10 buffs give m_buffAttack 20 and two list entries, each subtracting its own 10
        // when it expires. The lock types only set a flag, so their value changes nothing.
        switch (buffType)
        {
            case MonsterCardBuffType.Attack:
                {
                    m_buffAttack += value;
                }
                break;
            case MonsterCardBuffType.Defence:
                {
                    m_buffDefence += value;
                }
                break;
            case MonsterCardBuffType.Health:
                {
                    buffHealth += value;
                }
                break;
            case MonsterCardBuffType.Dodge:
                {
                    m_buffDodge += value;
                }
                break;
            case MonsterCardBuffType.LifeRegen:
                {
                    m_buffLifeRegen += value;
                }
                break;
			
            case MonsterCardBuffType.CanNotUseSkill:
                {
                    CanNotUseSkill = true;
                }
                break;

            case MonsterCardBuffType.CanNotUseCard:
                {
                    CanNotUseCard = true;
                }
                break;

            case MonsterCardBuffType.CanNotUseEquipment:
                {
                    CanNotUseEquipment = true;
                }
                break;
            case MonsterCardBuffType.AttackPowerForNormalMonster:
                {
                    m_buffAttackPowerForNormalMonster += value;
                }
                break;
            case MonsterCardBuffType.AttackPowerForBossMonster:
                {
                    m_buffAttackPowerForBossMonster += value;
                }
                break;
        }

        // Pushes the change to the first creature of the current dungeon user's group when it is a
        // Character. This requires a current dungeon with a user and at least one creature; the
        // call throws otherwise, and since it runs after the switch, the total is then already
        // changed while the entry is not yet listed.
        var me = TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetUser().GetCreatureGroup().GetCreatures()[0] as Character;
        if (me != null)
        {
            me.UpdateStat();
        }

		// 스킬, 카드 잠금 디버프 턴수 갱신.
        if (buffType == MonsterCardBuffType.CanNotUseCard || buffType == MonsterCardBuffType.CanNotUseSkill)
        {
            // For the two lock types at most one entry per type is kept. A new lock with more
            // turns replaces the existing entry; one with equal or fewer turns is not recorded,
            // though the flag is already set, so the longer duration wins. Example: an existing
            // CanNotUseCard with 1 turn left plus a new 3-turn one leaves a single 3-turn entry.
            var existing = m_buffList.Find((info) =>
            {
                return (info.Item2.Item2.Item1 == buffType);
            });

            // 이미 존재함.
            if (null != existing)
            {
                if (existing.Item1 < turn)
                {
                    m_buffList.Remove(existing);
                    m_buffList.Add(buffInfo);
                }
            }
            else
            {
                m_buffList.Add(buffInfo);
            }
        }
		// 그 외.
        else
        {
            // Every other type is appended even if an entry of the same type exists, matching the
            // additive totals above.
            m_buffList.Add(buffInfo);
        }
    }

    /// <summary>
    /// 이번 턴에 사용되는 버프
    /// </summary>
    public void CheckBuff()
    {
        // Counts down every entry regardless of isBuff, whereas FrontCheckBuff and BackCheckBuff
        // each take one half of the list.
        if (null == m_buffList)
            m_buffList = new List<Tuple<int, Tuple<bool, Tuple<MonsterCardBuffType, float>>>>();

        for (int i = 0; i < m_buffList.Count; i++)
        {
            var buffInfo = m_buffList[i];
            int buffTurn = buffInfo.Item1;
            --buffTurn;
            // An entry is reversed only on the call where its count drops to exactly 0. Example: 2
            // becomes 1 on the first call and 0 on the second, when its value is subtracted.
            // Entries are never removed from the list, so later calls drive the count negative and
            // the zero test skips it; an entry added with 0 turns goes straight to -1 and is never
            // reversed.
            if (0 == buffTurn)
            {
                switch (buffInfo.Item2.Item2.Item1)
                {
                    case MonsterCardBuffType.Attack:
                        {
                            m_buffAttack -= buffInfo.Item2.Item2.Item2;
                        }
                        break;
                    case MonsterCardBuffType.Defence:
                        {
                            m_buffDefence -= buffInfo.Item2.Item2.Item2;
                        }
                        break;
                    case MonsterCardBuffType.Dodge:
                        {
                            m_buffDodge -= buffInfo.Item2.Item2.Item2;
                        }
                        break;
                    case MonsterCardBuffType.Health:
                        {
                            buffHealth -= buffInfo.Item2.Item2.Item2;
                        }
                        break;
                    case MonsterCardBuffType.LifeRegen:
                        {
                            m_buffLifeRegen -= buffInfo.Item2.Item2.Item2;
                        }
                        break;
                    
                    case MonsterCardBuffType.CanNotUseSkill:
                        {
                            EffectBase effect = null;

                            //버프를 걸어준게 없어졌다는 건 버프가 사라졌다는 것이다
                            if (m_effectDict.TryGetValue(MonsterCardBuffType.CanNotUseSkill, out effect))
                            {
                                m_effectDict.Remove(MonsterCardBuffType.CanNotUseSkill);

								if (null != effect)
									effect.Play("LockCard_End", Vector3.zero, null, () => effect.gameObject.SetActive(false), false);

                                CanNotUseSkill = false;
                            }
                        }
                        break;

                    case MonsterCardBuffType.CanNotUseCard:
                        {
                            EffectBase effect = null;

                            //버프를 걸어준게 없어졌다는 건 버프가 사라졌다는 것이다
                            if (m_effectDict.TryGetValue(MonsterCardBuffType.CanNotUseCard, out effect))
                            {
                                m_effectDict.Remove(MonsterCardBuffType.CanNotUseCard);

								if (null != effect)
									effect.Play("StunCard_End", Vector3.zero, null, () => effect.gameObject.SetActive(false), false);


                                CanNotUseCard = false;
                            }
                        }
                        break;

                    case MonsterCardBuffType.CanNotUseEquipment:
                        {
                            // CanNotUseEquipment has no effect object and is cleared directly, so
                            // equipment bonuses count again on the next stat read.
                            CanNotUseEquipment = false;
                        }
                        break;
                    case MonsterCardBuffType.AttackPowerForNormalMonster:
                        {
                            m_buffAttackPowerForNormalMonster -= buffInfo.Item2.Item2.Item2;
                        }
                        break;
                    case MonsterCardBuffType.AttackPowerForBossMonster:
                        {
                            m_buffAttackPowerForBossMonster -= buffInfo.Item2.Item2.Item2;
                        }
                        break;
                }
            }
            // Tuples are immutable, so the decremented count is stored by writing a new outer
            // tuple that reuses the same inner (isBuff, (type, value)) part.
            m_buffList[i] = new Tuple<int, Tuple<bool, Tuple<MonsterCardBuffType, float>>>(buffTurn, buffInfo.Item2);
        }

        // Refreshes the lead character once after all entries are processed rather than once per
        // expiring buff; the same dungeon, user and creature chain as in AddBuff must exist.
        var me = TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetUser().GetCreatureGroup().GetCreatures()[0] as Character;
        if (me != null)
        {
            me.UpdateStat();
        }
    }

    /// <summary>
    /// 매 턴 실행되는 공격이펙트 먼저 실행되는 버프
    /// </summary>
    public void FrontCheckBuff()
    {
        if (null == m_buffList)
            m_buffList = new List<Tuple<int, Tuple<bool, Tuple<MonsterCardBuffType, float>>>>();

        for (int i = 0; i < m_buffList.Count; i++)
        {
            var buffInfo = m_buffList[i];
            // Skips entries recorded with isBuff false; those are counted down by BackCheckBuff,
            // so one call of each steps every entry once.
            if (!buffInfo.Item2.Item1) continue;
            int buffTurn = buffInfo.Item1;
            --buffTurn;
            // Expiry and reversal follow the same rules as CheckBuff, applied only to the entries
            // that passed the filter.
            if (0 == buffTurn)
            {
                switch (buffInfo.Item2.Item2.Item1)
                {
                    case MonsterCardBuffType.Attack:
                        {
                            m_buffAttack -= buffInfo.Item2.Item2.Item2;
                        }
                        break;
                    case MonsterCardBuffType.Defence:
                        {
                            m_buffDefence -= buffInfo.Item2.Item2.Item2;
                        }
                        break;
                    case MonsterCardBuffType.Dodge:
                        {
                            m_buffDodge -= buffInfo.Item2.Item2.Item2;
                        }
                        break;
                    case MonsterCardBuffType.Health:
                        {
                            buffHealth -= buffInfo.Item2.Item2.Item2;
                        }
                        break;
                    case MonsterCardBuffType.LifeRegen:
                        {
                            m_buffLifeRegen -= buffInfo.Item2.Item2.Item2;
                        }
                        break;
                    
                    case MonsterCardBuffType.CanNotUseSkill:
                        {
                            EffectBase effect = null;

                            //버프를 걸어준게 없어졌다는 건 버프가 사라졌다는 것이다
                            if (m_effectDict.TryGetValue(MonsterCardBuffType.CanNotUseSkill, out effect))
                            {
                                m_effectDict.Remove(MonsterCardBuffType.CanNotUseSkill);

								if (null != effect)
									effect.Play("LockCard_End", Vector3.zero, null, () => effect.gameObject.SetActive(false), false);

                                CanNotUseSkill = false;
                            }
                        }
                        break;

                    case MonsterCardBuffType.CanNotUseCard:
                        {
                            EffectBase effect = null;

                            //버프를 걸어준게 없어졌다는 건 버프가 사라졌다는 것이다
                            if (m_effectDict.TryGetValue(MonsterCardBuffType.CanNotUseCard, out effect))
                            {
                                m_effectDict.Remove(MonsterCardBuffType.CanNotUseCard);

								if (null != effect)
									effect.Play("StunCard_End", Vector3.zero, null, () => effect.gameObject.SetActive(false), false);

                                CanNotUseCard = false;
                            }
                        }
                        break;

                    case MonsterCardBuffType.CanNotUseEquipment:
                        {
                            CanNotUseEquipment = false;
                        }
                        break;
                    case MonsterCardBuffType.AttackPowerForNormalMonster:
                        {
                            m_buffAttackPowerForNormalMonster -= buffInfo.Item2.Item2.Item2;
                        }
                        break;
                    case MonsterCardBuffType.AttackPowerForBossMonster:
                        {
                            m_buffAttackPowerForBossMonster -= buffInfo.Item2.Item2.Item2;
                        }
                        break;
                }
            }
            m_buffList[i] = new Tuple<int, Tuple<bool, Tuple<MonsterCardBuffType, float>>>(buffTurn, buffInfo.Item2);
        }

        var me = TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetUser().GetCreatureGroup().GetCreatures()[0] as Character;
        if (me != null)
        {
            me.UpdateStat();
        }
    }

	/// <summary>
	/// 매 턴 실행되는 회복 이펙트 먼저 실행되는 버프
	/// </summary>
    public void BackCheckBuff()
    {
        if (null == m_buffList)
            m_buffList = new List<Tuple<int, Tuple<bool, Tuple<MonsterCardBuffType, float>>>>();

        for (int i = 0; i < m_buffList.Count; i++)
        {
            var buffInfo = m_buffList[i];
            // The opposite filter to FrontCheckBuff: only entries recorded with isBuff false are
            // counted down here.
            if (buffInfo.Item2.Item1) continue;
            int buffTurn = buffInfo.Item1;
            --buffTurn;
            if (0 == buffTurn)
            {
                switch (buffInfo.Item2.Item2.Item1)
                {
                    case MonsterCardBuffType.Attack:
                        {
                            m_buffAttack -= buffInfo.Item2.Item2.Item2;
                        }
                        break;
                    case MonsterCardBuffType.Defence:
                        {
                            m_buffDefence -= buffInfo.Item2.Item2.Item2;
                        }
                        break;
                    case MonsterCardBuffType.Dodge:
                        {
                            m_buffDodge -= buffInfo.Item2.Item2.Item2;
                        }
                        break;
                    case MonsterCardBuffType.Health:
                        {
                            buffHealth -= buffInfo.Item2.Item2.Item2;
                        }
                        break;
                    case MonsterCardBuffType.LifeRegen:
                        {
                            m_buffLifeRegen -= buffInfo.Item2.Item2.Item2;
                        }
                        break;

                    case MonsterCardBuffType.CanNotUseSkill:
                        {
                            EffectBase effect = null;

                            //버프를 걸어준게 없어졌다는 건 버프가 사라졌다는 것이다
                            if (m_effectDict.TryGetValue(MonsterCardBuffType.CanNotUseSkill, out effect))
                            {
                                m_effectDict.Remove(MonsterCardBuffType.CanNotUseSkill);

								if (null != effect)
									effect.Play("LockCard_End", Vector3.zero, null, () => effect.gameObject.SetActive(false), false);
					
                                CanNotUseSkill = false;
                            }
                        }
                        break;

                    case MonsterCardBuffType.CanNotUseCard:
                        {
                            EffectBase effect = null;

                            //버프를 걸어준게 없어졌다는 건 버프가 사라졌다는 것이다
                            if (m_effectDict.TryGetValue(MonsterCardBuffType.CanNotUseCard, out effect))
                            {
                                m_effectDict.Remove(MonsterCardBuffType.CanNotUseCard);

								if (null != effect)
									effect.Play("StunCard_End", Vector3.zero, null, () => effect.gameObject.SetActive(false), false);
						

                                CanNotUseCard = false;
                            }
                        }
                        break;

                    case MonsterCardBuffType.CanNotUseEquipment:
                        {
                            CanNotUseEquipment = false;
                        }
                        break;
                    case MonsterCardBuffType.AttackPowerForNormalMonster:
                        {
                            m_buffAttackPowerForNormalMonster -= buffInfo.Item2.Item2.Item2;
                        }
                        break;
                    case MonsterCardBuffType.AttackPowerForBossMonster:
                        {
                            m_buffAttackPowerForBossMonster -= buffInfo.Item2.Item2.Item2;
                        }
                        break;
                }
            }
            m_buffList[i] = new Tuple<int, Tuple<bool, Tuple<MonsterCardBuffType, float>>>(buffTurn, buffInfo.Item2);
        }

        var me = TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetUser().GetCreatureGroup().GetCreatures()[0] as Character;
        if (me != null)
        {
            me.UpdateStat();
        }
    }
	
	/// <summary>
	/// 버프를 지우는 버프
	/// </summary>
	/// <param name="_isActive">isBuff==true 이면 지속되는 버프를 지움</param>
    public void RemoveBuff(bool _isActive)
    {
        // An empty or missing list returns at once; unlike the check methods this does not create
        // one, and it never refreshes the lead character's stats.
        if ((null == m_buffList) || (m_buffList.Count == 0))
            return;

        for (int i = 0; i < m_buffList.Count; i++)
        {
            var buffInfo = m_buffList[i];
            int buffTurn = buffInfo.Item1;
            bool isActive = buffInfo.Item2.Item1;
            // Matches entries that still have turns left and whose isBuff flag equals the
            // argument; entries already at 0 or below have been reversed, so skipping them keeps
            // their values from being subtracted twice.
            if ((buffTurn > 0) && (isActive == _isActive))
            {
                // Setting the count to 0 while reversing means the next check call moves it to -1
                // and skips it, so the value is subtracted exactly once. Example: an Attack +10
                // entry with 3 turns left becomes 0 here and m_buffAttack drops by 10.
                buffTurn = 0;
                switch (buffInfo.Item2.Item2.Item1)
                {
                    case MonsterCardBuffType.Attack:
                        {
                            m_buffAttack -= buffInfo.Item2.Item2.Item2;
                        }
                        break;
                    case MonsterCardBuffType.Defence:
                        {
                            m_buffDefence -= buffInfo.Item2.Item2.Item2;
                        }
                        break;
                    case MonsterCardBuffType.Dodge:
                        {
                            m_buffDodge -= buffInfo.Item2.Item2.Item2;
                        }
                        break;
                    case MonsterCardBuffType.Health:
                        {
                            buffHealth -= buffInfo.Item2.Item2.Item2;
                        }
                        break;
                    case MonsterCardBuffType.LifeRegen:
                        {
                            m_buffLifeRegen -= buffInfo.Item2.Item2.Item2;
                        }
                        break;

                    // Lock flags are cleared directly; unlike the turn checks this leaves any
                    // registered effect object in m_effectDict and plays no end animation.
                    case MonsterCardBuffType.CanNotUseSkill:
                        {
                            CanNotUseSkill = false;
                        }
                        break;

                    case MonsterCardBuffType.CanNotUseCard:
                        {
                            CanNotUseCard = false;
                        }
                        break;
                    
                    case MonsterCardBuffType.CanNotUseEquipment:
                        {
                            CanNotUseEquipment = false;
                        }
                        break;

                    case MonsterCardBuffType.AttackPowerForNormalMonster:
                        {
                            m_buffAttackPowerForNormalMonster -= buffInfo.Item2.Item2.Item2;
                        }
                        break;
                    case MonsterCardBuffType.AttackPowerForBossMonster:
                        {
                            m_buffAttackPowerForBossMonster -= buffInfo.Item2.Item2.Item2;
                        }
                        break;
                }
            }
            m_buffList[i] = new Tuple<int, Tuple<bool, Tuple<MonsterCardBuffType, float>>>(buffTurn, buffInfo.Item2);
        }
    }
    #endregion

    #region Equipment

    /// <summary>
    /// 회피 정보를 구한다.
    /// </summary>
    public float GetEquipmentDodgeStat()
    {
        // Returns 0 while equipment is locked or absent; in those cases the dodge buff total is
        // not returned either, because m_buffDodge only enters as the starting value below.
        if (CanNotUseEquipment)
            return 0;

        if (equipment == null)
        {
            return 0;
        }

        float dodgeStat = m_buffDodge;

        for (int i = 0; i < equipment.AbilityInfos.Count; i++)
        {
            if (equipment.AbilityInfos[i].abilityId != 0)
            {
                // Ability slots with id 0 are empty and skipped; each other id is resolved to an
                // ability type through EquipAbilityDataDict, whose indexer throws for an id not in
                // the table.
                EquipmentItem.AbilityType abilityType = (EquipmentItem.AbilityType)TMonoSingleton<LogicDataManager>.Instance.EquipAbilityDataStorage.EquipAbilityDataDict[(int)equipment.AbilityInfos[i].abilityId].ability_type;

                if (abilityType == EquipmentItem.AbilityType.kDodgeRate)
                {
                    // Ability stats are stored as percentages and scaled by 0.01, so a stat of 15
                    // adds 0.15.
                    dodgeStat += (float)equipment.AbilityInfos[i].stat * 0.01f;
                }               
            }           
        }

        return dodgeStat;
    }

    /// <summary>
    /// 흡수 정보를 구한다.
    /// </summary>
    public float GetEquipmentDrainStat()
    {
        if (CanNotUseEquipment)
            return 0;

        if (equipment == null)
        {
            return 0;
        }

        // Unlike dodge and life regen, drain starts at 0 and has no buff term.
        float drainStat = 0;

        for (int i = 0; i < equipment.AbilityInfos.Count; i++)
        {
            if (equipment.AbilityInfos[i].abilityId != 0)
            {
                EquipmentItem.AbilityType abilityType = (EquipmentItem.AbilityType)TMonoSingleton<LogicDataManager>.Instance.EquipAbilityDataStorage.EquipAbilityDataDict[(int)equipment.AbilityInfos[i].abilityId].ability_type;

                if (abilityType == EquipmentItem.AbilityType.kHealthStealRate)
                {
                    drainStat += (float)equipment.AbilityInfos[i].stat * 0.01f;
                }
            }
        }

        return drainStat;
    }

    /// <summary>
    /// 체력 회복 정보를 구한다.
    /// </summary>
    public float GetEquipmentLifeRegenStat()
    {
        if (CanNotUseEquipment)
            return 0;

        if (equipment == null)
        {
            return 0;
        }

        // The life regen buff total is the starting value, so it only counts while equipment is
        // present and usable.
        float lifeRegenStat = m_buffLifeRegen;

        for (int i = 0; i < equipment.AbilityInfos.Count; i++)
        {
            if (equipment.AbilityInfos[i].abilityId != 0)
            {
                EquipmentItem.AbilityType abilityType = (EquipmentItem.AbilityType)TMonoSingleton<LogicDataManager>.Instance.EquipAbilityDataStorage.EquipAbilityDataDict[(int)equipment.AbilityInfos[i].abilityId].ability_type;

                if (abilityType == EquipmentItem.AbilityType.kHealthRegain)
                {
                    lifeRegenStat += (float)equipment.AbilityInfos[i].stat * 0.01f;
                }
            }
        }

        return lifeRegenStat;
    }

    /// <summary>
    /// 매 턴 마다 회복되는 수치
    /// </summary>
    public float LifeRegenPerTurn
    {
        // Reads the buffed Health, so health buffs raise regeneration; with equipment locked or
        // absent the regen stat, and so this result, is 0.
        get
        {
			// If MaxHp==100, LifeRegenTotal==0.2, then 1 turn regen==0.2, etc.
            return Health * GetEquipmentLifeRegenStat() * 0.01f;
        }
    }

    /// <summary>
    /// 체력에 대한 장비정보를 구한다.
    /// </summary>
    public int GetEquipmentHealthStat()
    {
        if (CanNotUseEquipment)
            return 0;

        if (equipment == null)
        {
            return 0;
        }

        // Flat and percentage abilities are summed separately in one pass so the percentage can be
        // applied afterwards to base plus flat.
        int equipmentHealth = 0;
        float equipmentHealthRate = 0;

        for (int i = 0; i < equipment.AbilityInfos.Count; i++)
        {
            if (equipment.AbilityInfos[i].abilityId != 0)
            {
                EquipmentItem.AbilityType abilityType = (EquipmentItem.AbilityType)TMonoSingleton<LogicDataManager>.Instance.EquipAbilityDataStorage.EquipAbilityDataDict[(int)equipment.AbilityInfos[i].abilityId].ability_type;

                if (abilityType == EquipmentItem.AbilityType.kHealth)
                {
                    equipmentHealth += (int)equipment.AbilityInfos[i].stat;
                }
                else if (abilityType == EquipmentItem.AbilityType.kHealthRate)
                {
                    equipmentHealthRate += (float)equipment.AbilityInfos[i].stat * 0.01f;
                }
            }            
        }

        // 체력의 경우만 수치장비 먼저 적용 후 퍼센트 장비를 수치 장비 + 카드 본래의 수치 합에 대한 퍼센티지를 적용해줘야 한다.
        if (equipmentHealthRate > 0)
        {
            // The rate was already scaled by 0.01 in the loop and is scaled again here, then
            // truncated to int. Example: one kHealthRate ability with stat 20 gives rate 0.2; with
            // OriHealth 1000 and flat bonus 200 this adds (int)(0.2 × 0.01 × 1200) = 2, for 202.
            // OriHealth is used because Health calls this method.
            equipmentHealth += (int)(equipmentHealthRate * 0.01f * (OriHealth + equipmentHealth));
        }
        

        return equipmentHealth;
    }

    /// <summary>
    /// 방어력에 대한 장비정보를 구한다.
    /// </summary>
    public int GetEquipmentDefenceStat()
    {
        if (CanNotUseEquipment)
            return 0;

        if (equipment == null)
        {
            return 0;
        }

        int equipmentDefence = 0;
        float equipmentDefenceRate = 0;

        for (int i = 0; i < equipment.AbilityInfos.Count; i++)
        {
            if(equipment.AbilityInfos[i].abilityId != 0)
            {
                EquipmentItem.AbilityType abilityType = (EquipmentItem.AbilityType)TMonoSingleton<LogicDataManager>.Instance.EquipAbilityDataStorage.EquipAbilityDataDict[(int)equipment.AbilityInfos[i].abilityId].ability_type;

                if (abilityType == EquipmentItem.AbilityType.kDefencePower)
                {
                    equipmentDefence += (int)equipment.AbilityInfos[i].stat;
                }
                else if (abilityType == EquipmentItem.AbilityType.kDefenceRate)
                {
                    equipmentDefenceRate += (float)equipment.AbilityInfos[i].stat * 0.01f;
                }
            }            
        }

        // 방어력의 경우만 수치장비 먼저 적용 후 퍼센트 장비를 수치 장비 + 카드 본래의 수치 합에 대한 퍼센티지를 적용해줘야 한다.
        if (equipmentDefenceRate > 0)
        {
            // Same two-step scaling as health: a kDefenceRate stat of 50 gives rate 0.5, and with
            // OriDefence 300 and flat 100 it adds (int)(0.5 × 0.01 × 400) = 2.
            equipmentDefence += (int)(equipmentDefenceRate * 0.01f * (OriDefence + equipmentDefence));
        }

        return equipmentDefence;
    }

    /// <summary>
    /// 공격력에 대한 장비정보를 구한다.
    /// </summary>
    public int GetEquipmentAttackStat()
    {
        if (CanNotUseEquipment)
            return 0;

        if (equipment == null)
        {
            return 0;
        }

        int equipmentAttack = 0;
        float equipmentAttackRate = 0;

        for (int i = 0; i < equipment.AbilityInfos.Count; i++)
        {
            if (equipment.AbilityInfos[i].abilityId != 0)
            {
                EquipmentItem.AbilityType abilityType = (EquipmentItem.AbilityType)TMonoSingleton<LogicDataManager>.Instance.EquipAbilityDataStorage.EquipAbilityDataDict[(int)equipment.AbilityInfos[i].abilityId].ability_type;

                if (abilityType == EquipmentItem.AbilityType.kAttackPower)
                {
                    equipmentAttack += (int)equipment.AbilityInfos[i].stat;
                }
                else if (abilityType == EquipmentItem.AbilityType.kAttackRate)
                {
                    equipmentAttackRate += (float)equipment.AbilityInfos[i].stat * 0.01f;
                }
            }            
        }

        // 공격력의 경우만 수치장비 먼저 적용 후 퍼센트 장비를 수치 장비 + 카드 본래의 수치 합에 대한 퍼센티지를 적용해줘야 한다.
        if(equipmentAttackRate > 0)
        {
            // OriAttack, not Attack, is the base here, since Attack and MonsterCardAttack both
            // call this method.
            equipmentAttack += (int)(equipmentAttackRate * 0.01f * (OriAttack + equipmentAttack));
        }

        return equipmentAttack;
    }
    #endregion

    /// <summary>
    /// 카드 소팅(등급높은 순)
    /// </summary>
    /// <param name="card1"></param>
    /// <param name="card2"></param>
    /// <returns></returns>
    public static int SortByGrade(ClientMonsterCard card1, ClientMonsterCard card2)
    {
        // Orders by grade descending, then level descending, then dataId ascending, then sequence
        // ascending. Example: grade 5 level 10 sorts before grade 5 level 3, which sorts before
        // any grade 4 card; cards equal in all four compare as 0.
        return (card1.grade == card2.grade) ? ((card1.level == card2.level) ? ((card1.dataId == card2.dataId) ? card1.sequence.CompareTo(card2.sequence) : card1.dataId.CompareTo(card2.dataId)) : card2.level.CompareTo(card1.level)) : card2.grade.CompareTo(card1.grade);
    }

    /// <summary>
    /// 카드 소팅(레벨높은 순)
    /// </summary>
    /// <param name="card1"></param>
    /// <param name="card2"></param>
    /// <returns></returns>
    public static int SortByLevel(ClientMonsterCard card1, ClientMonsterCard card2)
    {
        // Level descending first; equal levels fall to SortByGrade, whose level step then always
        // ties.
        return (card1.level == card2.level) ? ClientMonsterCard.SortByGrade(card1, card2) : card2.level.CompareTo(card1.level);
    }

    /// <summary>
    /// 카드 소팅(EM순)
    /// </summary>
    /// <param name="card1"></param>
    /// <param name="card2"></param>
    /// <returns></returns>
    public static int SortBySymbol(ClientMonsterCard card1, ClientMonsterCard card2)
    {
        // Symbol ascending, unlike most other comparers here; Data is looked up for both cards on
        // every comparison.
        return (card1.Data.symbol == card2.Data.symbol) ? ClientMonsterCard.SortByGrade(card1, card2) : card1.Data.symbol.CompareTo(card2.Data.symbol);
    }

    /// <summary>
    /// 카드 소팅(날짜순)
    /// </summary>
    /// <param name="card1"></param>
    /// <param name="card2"></param>
    /// <returns></returns>
    public static int SortByDate(ClientMonsterCard card1, ClientMonsterCard card2)
    {
        // Ascending holding sequence, so cards held earlier come first; equal sequences, such as
        // copies made by CopyTo with sequence 0, fall back to SortByGrade.
        return (card1.sequence == card2.sequence) ? ClientMonsterCard.SortByGrade(card1, card2) : card1.sequence.CompareTo(card2.sequence);
    }

    /// <summary>
    /// 카드 소팅(공격력순)
    /// </summary>
    /// <param name="card1"></param>
    /// <param name="card2"></param>
    /// <returns></returns>
    public static int SortByAttack(ClientMonsterCard card1, ClientMonsterCard card2)
    {
        // Compares the buffed and equipped Attack, so active buffs and equipment change the order;
        // the float values must be exactly equal before grade order is used.
        return (card1.Attack == card2.Attack) ? ClientMonsterCard.SortByGrade(card1, card2) : card2.Attack.CompareTo(card1.Attack);
    }

    /// <summary>
    /// 카드 소팅(방어력순)
    /// </summary>
    /// <param name="card1"></param>
    /// <param name="card2"></param>
    /// <returns></returns>
    public static int SortByDefence(ClientMonsterCard card1, ClientMonsterCard card2)
    {
        // Descending buffed and equipped Defence, with exact float equality falling back to grade
        // order.
        return (card1.Defence == card2.Defence) ? ClientMonsterCard.SortByGrade(card1, card2) : card2.Defence.CompareTo(card1.Defence);
    }

    /// <summary>
    /// 카드 소팅(체력순)
    /// </summary>
    /// <param name="card1"></param>
    /// <param name="card2"></param>
    /// <returns></returns>
    public static int SortByHealth(ClientMonsterCard card1, ClientMonsterCard card2)
    {
        // Descending buffed and equipped Health, with exact float equality falling back to grade
        // order.
        return (card1.Health == card2.Health) ? ClientMonsterCard.SortByGrade(card1, card2) : card2.Health.CompareTo(card1.Health);
    }

    /// <summary>
    /// 카드가 동일한지 비교
    /// </summary>
    /// <param name="card1"></param>
    /// <param name="card2"></param>
    /// <returns></returns>
    public static bool IsEqual(ClientMonsterCard card1, ClientMonsterCard card2)
    {
        // Either argument null gives false, including both null; otherwise cards match by unique
        // id alone, so a copy from CopyTo equals its source.
        if( card1 == null || card2 == null)
            return false;

        return card1.uniqueId == card2.uniqueId;
    }

    /// <summary>
    /// 크리쳐 정보 만들기
    /// </summary>
    /// <returns></returns>
    public CreatureInfo GetNewCreatureInfo(WelriMex.Logic.CreatureType type = WelriMex.Logic.CreatureType.kMonsterCard)
    {
        // The record's monsterCard field references this card itself, so later buff or equipment
        // changes on this card are visible through it.
        CreatureInfo result = new CreatureInfo()
        {
            type = type,
            instanceId = this.UniqueId,
            id = this.MonsterId,
            level = this.Level,
            exp = this.Exp,
            monsterCard = this
        };
        return result;
    }

    public virtual string GetDescription()
    {
        // Builds a multi-line text of identity and progression fields only; stats, buffs and
        // equipment are not included.
        StringBuilder sb = new StringBuilder();
        sb.AppendLine("[MonsterCard]");
        sb.AppendLine(string.Format("Sequence : {0}", this.Sequence));
        sb.AppendLine(string.Format("UniqueId : {0}", this.UniqueId));
        sb.AppendLine(string.Format("DataId : {0}", this.DataId));
        sb.AppendLine(string.Format("Level : {0}", this.Level));
        sb.AppendLine(string.Format("EXP : {0}", this.Exp));
        sb.AppendLine(string.Format("Grade : {0}", this.grade));
        return sb.ToString();
    }

    public ClientMonsterCard CopyTo()
    {
        // Copies the persistent values into a new info record and runs the normal constructor, so
        // the copy gets sequence 0, freshly built skills, no recorded buffs and cleared lock
        // flags; current buff totals and registered effects are not carried over.
        WelriMex.Logic.MonsterCardInfo info = new MonsterCardInfo()
        {
            activeSkillLevel = (uint)this.activeSkillLevel,
            cardId = this.uniqueId,
            dataId = this.dataId,
            equip = (ulong)(this.equipment == null ? 0 : this.equipment.EquipmentId),
            exp = (uint)this.exp,
            explore = this.exploreId,
            grade = (uint)this.grade,
            level = (uint)this.level,
        };
        ClientMonsterCard card = new ClientMonsterCard(0, info);
        // Equipment is looked up again in the user's item bag by its id; when this card has none,
        // equip is 0 and the copy stays unequipped.
        if (info.equip != 0)
            card.UpdateEquipment(TMonoSingleton<UserManager>.Instance.ItemBag.FindEquipment(info.equip));

        return card;
    }

}
