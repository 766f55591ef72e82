/*
 * Builds the battle from small plist tables and then drives real client singletons through it. The
 * constructor loads the tables once per run and starts the UpdateManager, and every test after
 * that reads the same LogicDataManager storages. Each monster test calls makeMonster, which makes
 * a normal dungeon, adds a dummy enemy player with one creature of monster 101 and returns that
 * creature, so GetCurrentDungeon in a test refers to its own monster. The spin test needs no
 * dungeon, only slot machine 1 and its wheels.
 */
using System.Collections.Generic;
using System.Linq;
using PelbeLor.Library;
using UnityEngine;
using WelriMex.Logic;
using Xunit;

/// <summary>
/// The client's battle through its real classes and storages, reading small logic-data tables
/// written to a data folder.
/// </summary>
[Collection("EnginePlayer")]
public class BattleTests
{
    /// <summary>
    /// xUnit makes a new instance for every test, so these statics keep the load to the first
    /// constructor, and the lock makes the check and the set one step.
    /// </summary>
    static readonly object s_lock = new object();
    static bool s_loaded;

    /// <summary>
    /// Points the player at the test tables while the storages the battle reads are built, once.
    /// </summary>
    public BattleTests()
    {
        lock (s_lock)
        {
            if (s_loaded)
            {
                return;
            }

            // The dictionaries are read inside the callback, so each storage reads its table while
            // the player points at s_tables.
            LogicDataFolder.Load("WelriMexBattleTests", s_tables, () =>
            {
                LogicDataManager manager = LogicDataManager.Instance;
                Assert.NotNull(manager.SlotMachineDataStorage.SlotMachineDataDict);
                Assert.NotNull(manager.WheelDataStorage.WheelDataDict);
                Assert.NotNull(manager.SlotProbDataStorage.SlotProbDataDict);
                Assert.NotNull(manager.MonsterDataStorage.MonsterDataDict);
                Assert.NotNull(manager.CreatureBatchSetDataStorage.CreatureBatchSetDataDict);
                Assert.NotNull(manager.SkillLeaderDataStorage.SkillLeaderDataDict);
            });
            // Started inside the guard, so it runs once per run, like the load.
            TMonoSingleton<UpdateManager>.Instance.Start();
            // Set only after Load and its asserts return; if either throws, the flag stays false
            // and the next test tries the load again.
            s_loaded = true;
        }
    }

    /// <summary>
    /// Each helper writes one plist key with its value. s always writes an empty string, and r uses
    /// the invariant culture, so 0.1 is written with a dot whatever the machine's locale.
    /// </summary>
    static string i(string key, int value) { return "<key>" + key + "</key><integer>" + value + "</integer>"; }
    static string r(string key, float value) { return "<key>" + key + "</key><real>" + value.ToString(System.Globalization.CultureInfo.InvariantCulture) + "</real>"; }
    static string s(string key) { return "<key>" + key + "</key><string></string>"; }
    static string d(string key, string body) { return "<key>" + key + "</key><dict>" + body + "</dict>"; }

    // Wheels 1 to 3 roll only swords, wheels 4 and 5 only hammers; each wheel has 4 slots.
    static readonly Dictionary<string, string> s_tables = new Dictionary<string, string>
    {
        { "SlotMachine", d("1", i("slotMachineType", 1) + i("wheel1", 1) + i("wheel2", 1) + i("wheel3", 1) + i("wheel4", 2) + i("wheel5", 2)) },
        { "Wheel", d("1", i("wheelType", 1) + i("slotProbId", 1) + i("spinModuleType", 1) + i("numberOfSlots", 4))
                 + d("2", i("wheelType", 1) + i("slotProbId", 2) + i("spinModuleType", 1) + i("numberOfSlots", 4)) },
        { "SlotProb", d("1", i("2", 100)) + d("2", i("1", 100) + i("111", 0)) },
        { "monster", d("101", s("name") + s("desc") + s("portrait") + i("monster_type", 3) + s("texture") + i("appear_effect", 0)
                 + i("motion_sound", 0) + i("motion_scale", 100) + i("texture_reverse", 0) + s("assetname") + s("portraitassetname")
                 + d("monster_motion", d("1", r("0", 0.1f)))
                 + "<key>monster_pattern</key><array><dict>" + i("pattern", 1) + i("life_condition", 100) + i("prob", 100) + i("delay", 2)
                 + i("next_pattern", 1) + i("skill_id", 0) + i("level", 1) + i("motion", 1) + r("damage", 100) + r("val1", 0) + r("val2", 0)
                 + r("val3", 0) + r("val4", 0) + r("val5", 0) + i("life_repeat", 0) + "</dict></array>") },
        { "CreatureBatchSet", d("1", d("1", r("x", 1) + r("y", 0) + r("attackTimeCorrect", 0))) },
        { "skill_leader", d("7", i("target", 5) + i("option", 1) + i("var", 20) + s("name") + s("desc") + s("icon") + i("pvp_use_attack", 1) + i("pvp_use_defence", 1)) },
    };

    /// <summary>
    /// Life, defence and attack come from the arguments; the rest, such as monster_type 3 and the
    /// attack pattern, comes from monster 101 in s_tables.
    /// </summary>
    static Monster makeMonster(float life, float defence, int attack)
    {
        TMonoSingleton<DungeonManager>.Instance.MakeNormalDungeon();
        PlayerInfo info = new PlayerInfo();
        info.creatureInfos = new List<CreatureInfo> { CreatureHelper.GenerateMonsterInfo(1, new MonsterInfo { dataId = 101, life = life, defence = defence, atk = attack }, false) };
        Player enemy = PlayerFactory.CreatePlayer(PlayerType.kDummy, info);
        TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().AddEnemy(enemy);
        // The group holds only the one creature made above, so index 0 is it.
        return (Monster)enemy.GetCreatureGroup().GetCreatures()[0];
    }

    [Fact]
    public void SpinIsJudgedAgainstPayLines()
    {
        // Machine 1 lists five wheels, with ids 1, 1, 1, 2 and 2.
        SlotMachineData machine = TMonoSingleton<LogicDataManager>.Instance.SlotMachineDataStorage.SlotMachineDataDict[1];
        SlotMachineSpinResult result = new SlotMachineSpinResult();
        for (int wheel = 0; wheel < machine.wheelList.Count; wheel++)
        {
            // Each wheel is spun once into the index of its place in the machine, so indexes 0 to
            // 2 use wheel 1 and indexes 3 and 4 use wheel 2.
            result.wheels[wheel] = WheelFactory.CreateWheel(machine.wheelList[wheel]).Spin(null, null);
        }
        Assert.All(Enumerable.Range(0, 3), w => Assert.All(result.wheels[w].slots.Values, slot => Assert.Equal(SlotType.kSword, slot)));
        Assert.All(result.wheels[4].slots.Values, slot => Assert.Equal(SlotType.kHammer, slot));

        // Swords on wheels 1 to 3 make a combo of 3 along every path that moves at most one row a
        // wheel: 2*2 + 3*3 + 3*3 + 2*2 = 26 lines. Nothing links a sword to a hammer.
        List<PayLineInfo> lines = PayLineHelper.GeneratePayLine(result, 2, new List<SlotType>()).Values.SelectMany(l => l).ToList();
        Assert.Equal(26, lines.Count);
        Assert.All(lines, line => Assert.Equal((SlotType.kSword, 3), (line.comboType, line.comboValue)));
        // The path 0, 1, 2 moves one row on each wheel, so diagonal paths are among the 26.
        Assert.Contains(lines, line => line.comboArray.SequenceEqual(new[] { 0, 1, 2 }));
        // The same spin gives no lines once the second argument is 3, or once the list names
        // kSword.
        Assert.Empty(PayLineHelper.GeneratePayLine(result, 3, new List<SlotType>()).Values.SelectMany(l => l));
        Assert.Empty(PayLineHelper.GeneratePayLine(result, 2, new List<SlotType> { SlotType.kSword }).Values.SelectMany(l => l));
    }

    [Fact]
    public void CreatureTakesDamageDownToDeath()
    {
        // Life 100, defence 25 and attack 150; the hits below pass 100 to DecreaseDefence, not
        // this 150.
        Monster monster = makeMonster(100, 25, 150);
        int died = 0;
        // Counts Died, so the test can show that it fires once, on the hit that reaches zero.
        monster.Died += () => died++;
        Assert.Equal((100f, 100f, 3), (monster.MaxHp, monster.Hp, monster.Type));
        Assert.Equal(2, monster.RemainAttackTurn);

        // 100 attack against 25 defence takes 100 * 100 / 125 = 80.
        TMonoSingleton<ProcessManager>.Instance.StartProcess(CreatureBatchProcessHelper.GenerateAttackSet(null, monster, true, false, EffectType.None, monster.DecreaseDefence(100)));
        // StartProcess has applied the hit by the time it returns: 100 - 80 = 20.
        Assert.Equal(20f, monster.Hp, 3);
        Assert.Equal(CreatureState.kDamaged, monster.GetState());
        Assert.False(monster.IsDie());

        // A second hit of 80 against 20 Hp overshoots, but Hp stops at 0 rather than going to -60.
        monster.DecreaseHp(monster.DecreaseDefence(100));
        Assert.True(monster.IsDie());
        Assert.Equal(0f, monster.Hp);
        Assert.Equal(1, died);
        // The dead creature stays kDying until the player runs; EnginePlayer.Run below moves it on
        // to kDie.
        Assert.Equal(CreatureState.kDying, monster.GetState());
        // The enemy's group has only this creature, so its death leaves the whole group dead.
        Assert.True(TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetEnemy().GetCreatureGroup().IsAllDead());

        EnginePlayer.Run(60);
        Assert.Equal(CreatureState.kDie, monster.GetState());
    }

    [Fact]
    public void LeaderSkillAndTimedBuffsChangeAttack()
    {
        Monster monster = makeMonster(500, 0, 150);

        // skill_leader 7: every creature of the side, attack up by 20 percent.
        PvPSkillLeaderHelper.ApplyLeaderSkill(new SkillLeader(7), null, true);
        // The base attack of 150 raised by 20 percent: 150 * 1.2 = 180.
        Assert.Equal(180f, monster.Attack, 3);

        // A two-turn debuff ages only in BackCheckBuff and comes off on its second tick.
        monster.AddBuff(2, Creature.MonsterBuffType.Attack, -30, false);
        Assert.Equal(150f, monster.Attack, 3);
        // FrontCheckBuff alone leaves the two-turn debuff in place, and after one BackCheckBuff it
        // still has a turn left.
        monster.FrontCheckBuff();
        monster.BackCheckBuff();
        Assert.Equal(150f, monster.Attack, 3);
        monster.BackCheckBuff();
        // The leader skill outlasts the debuff, so attack goes back to 180 rather than to 150.
        Assert.Equal(180f, monster.Attack, 3);

        // Half of every hit is taken off while the reduction lasts.
        monster.AddBuff(1, Creature.MonsterBuffType.DamageReduce, 0.5f, true);
        Assert.Equal(0.5f, monster.DamageReduction, 3);
        // Added with true, this one-turn buff is taken off by FrontCheckBuff, whereas the attack
        // debuff, added with false, stayed on through it.
        monster.FrontCheckBuff();
        Assert.Equal(0f, monster.DamageReduction, 3);
    }
}
