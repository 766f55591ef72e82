/*
 * Prepares a player-versus-player battle scene in steps: loading audio clips and renderer
 * resources, building the PvP dungeon and user player, setting up the in-game UI, then preloading
 * effects and starting the fight. Each step takes a taskDone callback whose bool marks completion
 * and whose float reports progress from 0 to 1, and coroutine steps report several times before
 * the final (true, 1f). Steps share state through the DungeonManager, UIManager, RendererManager
 * and UserManager singletons. PlayStartAnimation reads the dungeon user that SetPlayerDataRoutine
 * adds, so player setup must finish before the effect-and-start step runs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using DCClient;
using DCClient.Data;
using PelbeLor.Library;
using WelriMex;
using WelriMex.Logic;

public class PvPScene : MonoBehaviour
{
    //--------------------
    // 게임 초기화
    //--------------------
    private void LoadAudioResources(Action<bool, float> taskDone)
    {
        DCAudioClipBox container = gameObject.AddComponent<DCAudioClipBox>();
        // The clip box is added to this GameObject and passed taskDone, so it reports its own
        // progress and completion.
        container.LoadAudioClips(taskDone);
    }

    private void LoadResultLine(Action<bool, float> taskDone)
    {
        RendererManager.Instance.Load(taskDone);
    }

    private void SetPlayerData(Action<bool, float> taskDone)
    {
        // StartCoroutine returns at once; the caller learns this step is done only when the
        // routine calls taskDone(true, 1f).
        StartCoroutine(SetPlayerDataRoutine(taskDone));
    }

    private IEnumerator SetPlayerDataRoutine(Action<bool, float> taskDone)
    {
        // Resets per-battle counters and builds a fresh PvP dungeon; the calls after it act on the
        // dungeon MakeDungeon creates, so it must run first.
        DungeonManager.Instance.NumberOfFreeRespinUsed = 0;
        DungeonManager.Instance.MakeDungeon(DungeonType.kPvP);
        DungeonManager.Instance.GetCurrentDungeon().SetInfo();
        DungeonManager.Instance.GetCurrentDungeon().SetDungeonBg();
        DungeonManager.Instance.GetCurrentDungeon().EnableAttack(false);
        DungeonManager.Instance.ScatterBonus = 0;

        //--------
        // 일일 보상
        //--------
        DungeonManager.Instance.UseableFreeRespin = LogicDataManager.Instance.GlobalValueDataStorage.GlobalValueData.respin_free_count;

        //Event Camera
        GameObject cameraObj = GameObject.Find("Event Camera");
        RendererManager.Instance.SetEventCamera(cameraObj.GetComponent<Camera>());
        cameraObj.SetActive(false);
        RendererManager.Instance.CurrentCameraType = RendererManager.CameraType.Character;

        // The factory result is cast straight to SlotMachinePlayer, so any other player type
        // throws InvalidCastException here.
        SlotMachinePlayer userPlayer = (SlotMachinePlayer)PlayerFactory.CreatePlayer(PlayerType.kPvPUser, UserManager.Instance.GetPlayerInfo());
        DungeonManager.Instance.GetCurrentDungeon().AddUser(userPlayer);
        RendererManager.Instance.SetSlotPlayer(userPlayer); //renderer 가 player를 사용하므로

        UIInGame gameui = UIManager.Instance.GetUI(UIType.kInGame) as UIInGame;

        gameui.GetCreatureInfoView().EnablePvPTurnView(false);
        gameui.InitializeMonsterCardView();
        gameui.GetMonsterCardView().PvPInit(false);

        gameui.GetCreatureInfoView().SetPvPUserMonster(); 
        gameui.GetBottomMenuView().SetButtons(); 

        // With no creatures the loop is skipped and progress jumps straight to 0.8.
        int count = userPlayer.GetCreatureGroup().GetCreatures().Count;

        for(int i = 0 ; i < count ; i++)
        {
            Creature creture = userPlayer.GetCreatureGroup().GetCreatures()[i];
            gameui.GetCreatureInfoView().SetPvPHpChangedEvent(creture); //HP
            // Creature i's death is wired to slot 3 - i (creature 0 to slot 3), while its die
            // image is cleared on slot i.
            creture.Died += gameui.GetMonsterCardView().GetMonsterSlot(3 - i).SetMonsterDie;
            gameui.GetMonsterCardView().GetMonsterSlot(i).DisplayDieImage(false);
            creture.GetRenderer().SetLocalPosition(new Vector3(-100f, 0f, 0f));
            // Progress covers 0 to 0.7 of this step; with 4 creatures it reports 0, 0.175, 0.35
            // and 0.525, one value per frame because of the yield below.
            taskDone(false, (float)i/(float)count * 0.7f);

            yield return null;
        }

        applyLeaderMonsterCardSkill();

        taskDone(false, 0.8f);

        // Waits for the card animation coroutine to finish before the tutorial check and the final
        // done call.
        yield return StartCoroutine(gameui.PreActiveCardAnimation());

        checkAndApplyTutorialStage();

        DungeonManager.Instance.ResetHelperList();

        taskDone(true, 1f); //final done
    }

    private void applyLeaderMonsterCardSkill()
    {
        UIInGame gameui = UIManager.Instance.GetUI(UIType.kInGame) as UIInGame;

        // The first card of the current deck supplies the leader skill; an empty deck makes this
        // index throw ArgumentOutOfRangeException.
        ClientMonsterCard userMonster = UserManager.Instance.UserMonsterCardBag.GetCurrentDeckCards()[0];

        SkillLeader skillLeader = userMonster.skillLeader;

        // The skill is applied only when it exists and its pvp_use_attack field is not 2; after
        // applying, the friend card skill is cleared.
        if (skillLeader != null && skillLeader.pvp_use_attack != 2)
        {
            PvPSkillLeaderHelper.ApplyLeaderSkill(skillLeader, userMonster);

            gameui.SetFriendCardSkill(null);
        }
    }

    private void applySpinboardPassiveSkills()
    {
        SpinboardData spinboardData = LogicDataManager.Instance.SpinboardDataStorage.SpinboardDataDict
            [UserManager.Instance.GetPlayerInfo().slotmachineInfo.slotMachineId];

        if(spinboardData != null)
        {
            int level = UserManager.Instance.GetPlayerInfo().slotmachineInfo.slotMachineLevel;

            SpinboardLevelData levelData = spinboardData.spinboardLevelDataDict[level];

            for (int i = 0; i < levelData.skillList.Count; i++)
            {
                if (LogicDataManager.Instance.SkillLeaderDataStorage.SkillLeaderDataDict.ContainsKey(levelData.skillList[i]))
                {
                    SkillLeader leaderSkill = new SkillLeader(levelData.skillList[i]);
                    SkillLeaderHelper.ApplyLeaderSkill(leaderSkill, null);
                }
            }
        }
    }

    private void applyCharacterPassiveSkill()
    {
        ClientCharacter character = UserManager.Instance.CharacterBag.FindCharacter(UserManager.Instance.UserProperty.gameCharacter);

        foreach (int id in character.CharacterData.skillList)
        {
            if (LogicDataManager.Instance.SkillLeaderDataStorage.SkillLeaderDataDict.ContainsKey(id))
            {
                SkillLeader leaderSkill = new SkillLeader(id);
                SkillLeaderHelper.ApplyLeaderSkill(leaderSkill, null);
            }
        }
    }

    /// <summary>
    /// Acts only while story dungeon 1-3 has no clear record; then, for chapter 1 stages 1 to 5
    /// outside repeat mode, it resets the fast and auto buttons, and does nothing for other stages.
    /// </summary>
    private void checkAndApplyTutorialStage()
    {
        int chapter, stage;

        DungeonManager.Instance.GetCurrentDungeonID(out chapter, out stage);

        if (DungeonManager.Instance.FindStoryDungeonClearInfo(1, 3) == null)
        {
            
            UIInGame gameui = UIManager.Instance.GetUI(UIType.kInGame) as UIInGame;

            if ((chapter == 1 && (stage == 1 || stage == 2)))
            {
                if (DungeonManager.Instance.IsRepeatMode() == false)
                {
                    gameui.GetBottomMenuView().ResetFast();
                    gameui.GetBottomMenuView().ResetAuto();
                }
            }
            else if ((chapter == 1 && (stage == 3 || stage == 4)))
            {
                if (DungeonManager.Instance.IsRepeatMode() == false)
                {
                    gameui.GetBottomMenuView().ResetFast();
                    gameui.GetBottomMenuView().ResetAuto();
                }
            }
            else if (chapter == 1 && stage == 5)
            {
                if (DungeonManager.Instance.IsRepeatMode() == false)
                {
                    gameui.GetBottomMenuView().ResetFast();
                    gameui.GetBottomMenuView().ResetAuto();
                }
            }
            
        }
    }

    //--------------------
    // UI
    //--------------------
    private void InitializeUI(Action<bool, float> taskDone)
    {
        // Hides the PvP character, monster and boss views before opening the in-game UI, so it
        // opens without them.
        UIPvPResult pvpResult = UIManager.Instance.GetUI(UIType.kPvPResult) as UIPvPResult;
        UIPvPDefeatResult defeatResult = UIManager.Instance.GetUI(UIType.kPvPDefeatResult) as UIPvPDefeatResult;
        UIInGame inGameUI = UIManager.Instance.GetUI(UIType.kInGame) as UIInGame;
        inGameUI.GetCreatureInfoView().DisablePvPCharacterView();
        inGameUI.GetCreatureInfoView().EnableMonsterView(false);
        inGameUI.GetCreatureInfoView().EnableBossView(false);

        UIManager.Instance.Open(UIType.kInGame);

        taskDone(true, 1f);
    }

    //--------------------
    // 게임 시작.
    //--------------------
    private void LoadEffectAndStart(Action<bool, float> taskDone)
    {
        StartCoroutine(LoadEffectAndStartRoutine(taskDone));
    }

    private IEnumerator LoadEffectAndStartRoutine(Action<bool, float> taskDone)
    {
        // Gathers every distinct effect named by the deck's active skills (base, target and board)
        // and passive skills, so the pool is built once per type.
        List<ClientMonsterCard> monsterDeck = UserManager.Instance.UserMonsterCardBag.GetCurrentDeckCards();
        List<EffectType> effectList = new List<EffectType>();

        for (int i = 0; i < monsterDeck.Count; i++)
        {
            if (!string.IsNullOrEmpty(monsterDeck[i].skillActive.baseEffect))
            {
                string morpheme = monsterDeck[i].skillActive.baseEffect;
                // Enum.Parse ignores case here but throws ArgumentException when the string names
                // no EffectType member, which aborts the coroutine.
                EffectType effectType = (EffectType)Enum.Parse(typeof(EffectType), morpheme, true);
                if (!effectList.Contains(effectType))
                {
                    effectList.Add(effectType);
                }
            }

            if (!string.IsNullOrEmpty(monsterDeck[i].skillActive.targetEffect))
            {
                string morpheme = monsterDeck[i].skillActive.targetEffect;
                EffectType effectType = (EffectType)Enum.Parse(typeof(EffectType), morpheme, true);
                if (!effectList.Contains(effectType))
                {
                    effectList.Add(effectType);
                }
            }

            if (!string.IsNullOrEmpty(monsterDeck[i].skillActive.target_board_effect))
            {
                string morpheme = monsterDeck[i].skillActive.target_board_effect;
                EffectType effectType = (EffectType)Enum.Parse(typeof(EffectType), morpheme, true);
                if (!effectList.Contains(effectType))
                {
                    effectList.Add(effectType);
                }
            }

            if (!string.IsNullOrEmpty(monsterDeck[i].skillPassive.effect))
            {
                string morpheme = monsterDeck[i].skillPassive.effect;
                EffectType effectType = (EffectType)Enum.Parse(typeof(EffectType), morpheme, true);
                if (!effectList.Contains(effectType))
                {
                    effectList.Add(effectType);
                }
            }
        }

        // damage_effect is appended without the Contains check the deck effects go through.
        effectList.Add(EffectType.damage_effect);

        // The pool initializer gets taskDone and reports its own progress; this routine resumes
        // only once that coroutine ends.
        yield return (StartCoroutine(EffectManager.Instance.InitializeEffectTypeObjectPool(effectList, taskDone)));

        PlayStartAnimation();
        // Progress is set to 0.95 after the start animation, then a one-frame yield comes before
        // BGM and the final (true, 1.0f).
        taskDone(false, 0.95f);

        yield return null;
        PlayBGM();
        taskDone(true, 1.0f);
    }

    private void PlayStartAnimation()
    {
        // Puts the user's first creature into the idle state; this throws if the user has no
        // creatures.
        DungeonManager.Instance.GetCurrentDungeon().GetUser().GetCreatureGroup().GetCreatures()[0].ChangeState(CreatureState.kIdle, true);
    }

    private void PlayBGM()
    {
        SoundManager.Instance.PlayBGM(DCAudioClipBox.GetAudioClip(InGameAudioClipType.bgm_normalBattle), 1.0f, 0.7f, true);
    }
}
