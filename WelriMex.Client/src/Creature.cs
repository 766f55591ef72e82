using System;
using System.Collections.Generic;
using System.Linq;
using WelriMex.Logic;
using static DCEvent;
using PelbeLor.Library;
using UnityEngine;

/// <summary>
/// Plain bag of combat numbers for one creature; all fields start at zero, so a new instance adds
/// nothing when used as the right-hand side of +.
/// </summary>
public class CreatureStat {
	public int level = 0;
	public float life = 0;
	public float def = 0;
	public float atk = 0;
	public float criticalPower = 0;
	public float defenceBreak = 0;
	public int exp = 0;
	public int revive = 0;
	public float cri = 0;
	public float dodge = 0;
	public float lifeRegen = 0;
 	public int type = 0;
	public float hpDrain = 0f;

	/// <summary>
	/// Left operand keeps its identity fields (level, exp, revive, type); every other field is
	/// combined from both sides.
	/// </summary>
	public static CreatureStat operator +(CreatureStat stat1, CreatureStat stat2) {
		CreatureStat stat = new CreatureStat();
		stat.level = stat1.level;
		stat.life = stat1.life + stat2.life;
		stat.def = stat1.def + stat2.def;
		stat.atk = stat1.atk + stat2.atk;
		stat.criticalPower = stat1.criticalPower + stat2.criticalPower;
		stat.defenceBreak = stat1.defenceBreak + stat2.defenceBreak;
		stat.exp = stat1.exp;
		stat.revive = stat1.revive;
		// Dodge is stacked as independent chances rather than added, so it can approach but never
		// pass 100 while both inputs are below 100. Example: 20 and 50 give (1 - 0.8 * 0.5) * 100
		// = 60, not 70.
		stat.dodge = (1f - (1f - (stat1.dodge * 0.01f)) * (1f - (stat2.dodge * 0.01f))) * 100f;
		stat.cri = stat1.cri + stat2.cri;
		stat.lifeRegen = stat1.lifeRegen + stat2.lifeRegen;
		stat.type = stat1.type;
		stat.hpDrain = stat1.hpDrain + stat2.hpDrain;

		return stat;
	}

}

public class CreatureGroup {
	List<Creature> m_creatures;
	int m_batchId;
	readonly Player m_player;

	public CreatureGroup(Player player) {
		m_player = player;
		m_creatures = new List<Creature>();
	}

	/// <summary>
	/// Groups built this way have no owner, so Owner returns null for them.
	/// </summary>
	public CreatureGroup(List<CreatureInfo> creatureInfos) {
		m_creatures = new List<Creature>();
		AddCreature(creatureInfos);
	}

	public Player Owner {
		get { return m_player; }
	}

	public void AddCreature(List<CreatureInfo> creatureInfos) {
		foreach (CreatureInfo creatureInfo in creatureInfos) {
			AddCreature(creatureInfo);
		}
	}

	public void AddCreature(CreatureInfo creatureInfo) {
		AddCreature(CreatureFactory.CreateCreature(creatureInfo));
	}

	/// <summary>
	/// Position is the 1-based count after adding, so the first creature gets slot 1, the second
	/// slot 2, and so on.
	/// </summary>
	public void AddCreature(Creature creature) {
		m_creatures.Add(creature);
		batchCreature(creature, m_creatures.Count);
		creature.SetGroup(this);
	}
	
	public void SetCreatureBatchs(int batchSetId) {
		m_batchId = batchSetId;

		BatchCreature();
	}
	
	public void BatchCreature() {
		foreach (Creature creature in m_creatures) {
			// A boss takes the fixed slot 10 and ends the loop, so creatures listed after it are
			// not re-batched.
			if (creature.GetCreatureType() == CreatureType.kBossMonster) {
				batchCreature(creature, 10);
				break;
			} else {
				batchCreature(creature, creature.pos);
			}
		}
	}

	void batchCreature(Creature creature, int pos) {
		creature.SetBatch(m_batchId, pos);
	}

	public void BatchCreature(Creature creature) {
		batchCreature(creature, creature.pos);
	}

	public List<Creature> GetCreatures() {
		return m_creatures;
	}

	public bool IsAllDead() {
		for (int i = 0; i < m_creatures.Count; i++) {
			if (m_creatures[i].IsDie() == false) {
				return false;
			}
		}
		return true;
	}

	public List<IStateProcessor> ChangeState(CreatureState state, bool isForce = false) {
		List<IStateProcessor> processors = new List<IStateProcessor>();
		foreach (Creature creature in m_creatures) {
			processors.Add(creature.ChangeState(state, isForce));
		}
		return processors;
	}

	public void AddLayerSorting() {
		if (m_creatures.Count == 0)
			return;
	}

	public void SortOrder(SpriteSortingManager.SortingType sortingType = SpriteSortingManager.SortingType.kZ) {
		if (m_creatures.Count == 0) {
			return;
		}
		
		List<Creature> list = new List<Creature>(m_creatures);
		// The comparer never returns 0, so creatures at equal height may come out in either order.
		list.Sort((Creature x, Creature y) => {
			if (x.GetRenderer().GetPosition().y > y.GetRenderer().GetPosition().y) {
				return -1;
			} else {
		    	return 1;
			}
		});
		
		// Higher creatures are pushed first, so lower ones end up later in the sorting order.
		foreach (var creature in list) {
			SpriteSortingManager.Instance.PushEnd(creature.GetRenderer().GetRootObject(), sortingType);
		}
	}
}

public class CreatureProperty {
	public CreatureStat stat = new CreatureStat();
}

/// <summary>
/// One fighter on the field: its info, renderer, stats, Hp, timed buffs and a state controller
/// whose processors play its animations. Monster and Character add their own states.
/// </summary>
public class Creature : IDisposable {
	/// <summary>
	/// Kinds of timed buff. Attack, Defence and Health add to the stat, Reflect and DamageReduce
	/// are fractions of a hit, Type replaces the creature's symbol type until it ends.
	/// </summary>
	public enum MonsterBuffType {
		Invalid,
		Attack,
		Defence,
		Health,
		Reflect,
		DamageReduce,
		Type,
	}

	protected CreatureRenderer m_renderer;
	protected CreatureInfo m_info;
	protected CreatureProperty m_property;
	TStateController<CreatureState> m_stateController;
	protected int m_buffType;
	protected bool m_isDisposed;

	CreatureGroup m_group;
	float m_hp;
	float m_buffAttack;
	float m_buffDefence;
	float m_buffHealth;
	float m_reflect;
	float m_damageReduction;

	/// <summary>
	/// (turns left, (isBuff, (type, value))): isBuff entries age in FrontCheckBuff, the others in
	/// BackCheckBuff, all of them in CheckBuff. A value is taken back on the turn its count
	/// reaches exactly 0, so a count of -1 lasts for the whole battle.
	/// </summary>
	List<Tuple<int, Tuple<bool, Tuple<MonsterBuffType, float>>>> m_buffList = new List<Tuple<int, Tuple<bool, Tuple<MonsterBuffType, float>>>>();

	public int pos;
	public UICreatureProperty PropertyUI;

	public event Action<float> HPChanged;
	public event Action Died;
	public event Action Revived;

	/// <summary>
	/// Damage gathered for this turn's attack; AttackFactorTotal sums it over the battle.
	/// </summary>
	public float AttackFactor { get; set; }
	public float AttackFactorTotal { get; set; }
	/// <summary>
	/// Defence granted this turn by skills; the buff itself is what changes Defence.
	/// </summary>
	public float DefenseFactor { get; set; }
	/// <summary>
	/// Dodge chance in percent added to the stat's by skills.
	/// </summary>
	public float Dodge { get; set; }

	protected Creature() {
	}

	public Creature(CreatureRenderer renderer, CreatureInfo info) {
		m_renderer = renderer;
		m_info = info;
		pos = info.pos;
		m_property = new CreatureProperty();

		UpdateStat();
		m_hp = MaxHp;
	}

	/// <summary>
	/// Made on first use, once every constructor has run, since processors read the subclass's
	/// data.
	/// </summary>
	TStateController<CreatureState> stateController {
		get {
			if (m_stateController == null) {
				m_stateController = new TStateController<CreatureState>();
				addStates(m_stateController);
			}
			return m_stateController;
		}
	}

	/// <summary>
	/// Every creature appears, disappears, takes hits and dies; dungeon monsters also take their
	/// turn checks, and PvP cards attack, bows and wands from afar.
	/// </summary>
	protected virtual void addStates(TStateController<CreatureState> controller) {
		controller.AddState(CreatureState.kAppear, new CreatureAppearProcessor(this));
		controller.AddState(CreatureState.kDisappear, new CreatureDisappearProcessor(this));
		controller.AddState(CreatureState.kDamaged, new CreatureDamagedProcessor(this));
		controller.AddState(CreatureState.kDying, new CreatureDyingProcessor(this));
		controller.AddState(CreatureState.kDie, new CreatureDieProcessor(this));

		Monster monster = this as Monster;
		if (monster != null && (m_info.type == CreatureType.kMonster || m_info.type == CreatureType.kBossMonster)) {
			controller.AddState(CreatureState.kTurnCheck, new MonsterTurnCheckProcessor(monster));
		} else if (monster != null && (m_info.type == CreatureType.kMonsterPvP || m_info.type == CreatureType.kMonsterPvPEnemy)) {
			bool isRange = Type == (int)SlotType.kBow || Type == (int)SlotType.kWand;
			controller.AddState(CreatureState.kAttack, isRange ? (IStateProcessor)new PvPMonsterRangeAttackProcessor(monster) : new PvPMonsterAttackProcessor(monster));
		}
	}

	public CreatureInfo GetInfo() {
		return m_info;
	}

	public CreatureRenderer GetRenderer() {
		return m_renderer;
	}

	public CreatureType GetCreatureType() {
		return m_info.type;
	}

	public int Id {
		get { return m_info.id; }
	}

	public ulong InstanceId {
		get { return m_info.instanceId; }
	}

	public Player Owner {
		get { return m_group == null ? null : m_group.Owner; }
	}

	public virtual int Type {
		get { return m_buffType != 0 ? m_buffType : m_property.stat.type; }
	}

	public virtual string GetName() {
		return string.Empty;
	}

	protected virtual void initializeProperty() {
	}

	/// <summary>
	/// Rebuilds the stat from the creature's info; Hp is kept, but never above the new MaxHp.
	/// </summary>
	public virtual void UpdateStat() {
		m_property.stat = CreatureHelper.CalCulateCreatureStat(m_info);
		clampHp();
	}

	#region Stats
	public float MaxHp {
		get { return m_property.stat.life + m_buffHealth; }
	}

	public float Hp {
		get { return m_hp; }
	}

	public float Attack {
		get { return Mathf.Clamp(m_property.stat.atk + m_buffAttack, 0, float.MaxValue); }
	}

	public float Defence {
		get { return m_property.stat.def + m_buffDefence; }
	}

	public float OriAttack {
		get { return m_property.stat.atk; }
	}

	public float OriDefence {
		get { return m_property.stat.def; }
	}

	/// <summary>
	/// Hp recovered at the start of each turn.
	/// </summary>
	public float LifeRegen {
		get { return m_property.stat.lifeRegen; }
	}

	/// <summary>
	/// Share of a hit that is taken off after defence, from 0 to 1.
	/// </summary>
	public float DamageReduction {
		get { return Mathf.Clamp01(m_damageReduction); }
	}

	/// <summary>
	/// Damage left after this creature's defence: damage * 100 / (100 + Defence), so 100 against a
	/// defence of 25 leaves 80.
	/// </summary>
	public float DecreaseDefence(float damage) {
		return damage * 100f / (100f + Mathf.Max(0f, Defence));
	}

	/// <summary>
	/// The damage before defence and reduction that takes exactly the current Hp.
	/// </summary>
	public float GetRequireDamageForDecreaseCurrentLife() {
		if (DamageReduction >= 1f) {
			return float.MaxValue;
		}
		return m_hp / (1f - DamageReduction) * (100f + Mathf.Max(0f, Defence)) / 100f;
	}

	public bool CheckDodge() {
		return UnityEngine.Random.Range(0f, 100f) < m_property.stat.dodge + Dodge;
	}
	#endregion

	#region Hp
	public bool IsDie() {
		return m_hp <= 0f;
	}

	/// <summary>
	/// Takes damage off Hp, never below 0. With processDie a creature brought to 0 dies: Died is
	/// raised and it goes to the dying state. isPlayerAttack tells the player's side dealt it.
	/// </summary>
	public virtual void DecreaseHp(float damage, bool processDie = true, bool isPlayerAttack = false) {
		if (IsDie() || damage <= 0f) {
			return;
		}
		m_hp = Mathf.Clamp(m_hp - damage, 0f, MaxHp);
		raiseHPChanged();
		if (IsDie() && processDie) {
			die();
		}
	}

	/// <summary>
	/// Heals a living creature up to MaxHp and returns what it really healed.
	/// </summary>
	public float HealHp(float amount) {
		if (IsDie() || amount <= 0f) {
			return 0f;
		}
		float before = m_hp;
		m_hp = Mathf.Clamp(m_hp + amount, 0f, MaxHp);
		raiseHPChanged();
		return m_hp - before;
	}

	public void Recover(float amount) {
		HealHp(amount);
	}

	/// <summary>
	/// Back to full Hp; a dead creature comes back to life.
	/// </summary>
	public void RefillHp() {
		bool wasDead = IsDie();
		m_hp = MaxHp;
		raiseHPChanged();
		if (wasDead && Revived != null) {
			Revived();
		}
	}

	/// <summary>
	/// Brings a dead creature back with the given share of its MaxHp.
	/// </summary>
	protected void revive(float percent) {
		m_hp = Mathf.Clamp(MaxHp * percent, 1f, MaxHp);
		raiseHPChanged();
		if (Revived != null) {
			Revived();
		}
		ChangeState(CreatureState.kIdle, true);
	}

	protected virtual void die() {
		if (Died != null) {
			Died();
		}
		ChangeState(CreatureState.kDying);
	}

	protected void raiseHPChanged() {
		if (HPChanged != null) {
			HPChanged(m_hp);
		}
	}

	void clampHp() {
		if (m_hp > MaxHp) {
			m_hp = MaxHp;
		}
	}
	#endregion

	#region Buff
	public void AddBuff(int turn, MonsterBuffType buffType, float value, bool isBuff = false) {
		applyBuff(buffType, value, true);
		m_buffList.Add(new Tuple<int, Tuple<bool, Tuple<MonsterBuffType, float>>>(turn, new Tuple<bool, Tuple<MonsterBuffType, float>>(isBuff, new Tuple<MonsterBuffType, float>(buffType, value))));
	}

	/// <summary>
	/// Ages every buff by one turn.
	/// </summary>
	public void CheckBuff() {
		ageBuffs(null);
	}

	/// <summary>
	/// Ages the buffs added with isBuff, at the front of a turn.
	/// </summary>
	public void FrontCheckBuff() {
		ageBuffs(true);
	}

	/// <summary>
	/// Ages the buffs added without isBuff, at the back of a turn.
	/// </summary>
	public void BackCheckBuff() {
		ageBuffs(false);
	}

	void ageBuffs(bool? isBuff) {
		for (int i = 0; i < m_buffList.Count; i++) {
			var buffInfo = m_buffList[i];
			if (isBuff.HasValue && buffInfo.Item2.Item1 != isBuff.Value) {
				continue;
			}
			int turn = buffInfo.Item1 - 1;
			if (turn == 0) {
				applyBuff(buffInfo.Item2.Item2.Item1, buffInfo.Item2.Item2.Item2, false);
			}
			m_buffList[i] = new Tuple<int, Tuple<bool, Tuple<MonsterBuffType, float>>>(turn, buffInfo.Item2);
		}
	}

	void applyBuff(MonsterBuffType buffType, float value, bool isAdd) {
		float sign = isAdd ? 1f : -1f;
		switch (buffType) {
			case MonsterBuffType.Attack:
				m_buffAttack += sign * value;
				break;
			case MonsterBuffType.Defence:
				m_buffDefence += sign * value;
				break;
			case MonsterBuffType.Health:
				m_buffHealth += sign * value;
				clampHp();
				raiseHPChanged();
				break;
			case MonsterBuffType.Reflect:
				m_reflect += sign * value;
				break;
			case MonsterBuffType.DamageReduce:
				m_damageReduction += sign * value;
				break;
			case MonsterBuffType.Type:
				m_buffType = isAdd ? (int)value : 0;
				break;
		}
	}

	/// <summary>
	/// Share of a hit this creature sends back to its attacker.
	/// </summary>
	public float Reflect {
		get { return m_reflect; }
	}
	#endregion

	#region State
	/// <summary>
	/// kRevive brings a dead creature back at full Hp; other states run their processors.
	/// </summary>
	public IStateProcessor ChangeState(CreatureState state, bool isForce = false) {
		if (state == CreatureState.kRevive) {
			if (IsDie()) {
				revive(1f);
			}
			return null;
		}
		return stateController.ChangeState(state, isForce);
	}

	public CreatureState GetState() {
		return stateController.CurrentState;
	}
	#endregion

	public void SetGroup(CreatureGroup group) {
		m_group = group;
	}

	/// <summary>
	/// Places the creature at the spot the batch set gives for pos; unknown sets leave it where
	/// it is.
	/// </summary>
	public void SetBatch(int batchId, int pos) {
		CreatureBatchSetData setData;
		CreatureBatchData data;
		if (m_renderer == null
			|| !TMonoSingleton<LogicDataManager>.Instance.CreatureBatchSetDataStorage.CreatureBatchSetDataDict.TryGetValue(batchId, out setData)
			|| !setData.batch.TryGetValue(pos, out data)) {
			return;
		}
		m_renderer.initPos = new Vector3(data.x, data.y, 0f);
		m_renderer.SetPosition(m_renderer.initPos);
	}

	public virtual void Dispose() {
		if (m_isDisposed) {
			return;
		}
		if (m_stateController != null) {
			m_stateController.Dispose();
		}
		if (m_renderer != null) {
			m_renderer.Dispose();
		}
		m_isDisposed = true;
	}
}
