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
