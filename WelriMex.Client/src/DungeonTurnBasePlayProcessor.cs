/*
 * Drives the play state of a turn-based dungeon, one wave per Begin. If every wave is already
 * cleared, Begin plays the stage-clear sound and puts the user into the victory state for the
 * current play type. Otherwise playWave sets the party running, clears enemy buffs, builds the
 * enemy from the current wave and shows the battle text. It then schedules the switch to the
 * on-turn state through changeTurnOn. A wave with exactly one monster goes through
 * bossAppearEvent, whose banner or dragon intro delays that switch, and whose result picks between
 * the monster entry animation and placing monsters at their start positions. Guild and field raids
 * apply carried-over damage to the first new monster.
 */
using System;
using UnityEngine;
using PelbeLor.Library;
using WelriMex.Logic;
using System.Collections.Generic;

public class DungeonTurnBasePlayProcessor : IStateProcessor
{
    #region Functions.
    private DungeonTurnBasePlayProcessor() {

    } // end default constructor

    public DungeonTurnBasePlayProcessor(DungeonTurnBase parent) {
        m_parent = parent;
        m_timer = new UpdateTimer();
        m_isFirstWave = true;
    } // end constructor	

    public void Begin() {
        var gameUI = TMonoSingleton<UIManager>.Instance.GetUI(UIType.kInGame) as UIInGame;
        gameUI.GetCreatureInfoView().EnableMonsterView(false);
        gameUI.GetCreatureInfoView().EnableBossView(false);

        // Play types not named below get the clear sound but no victory state.
        if(m_parent.IsEndWave()) {
            // 비긴으로 진입한 시점에 이미 스테이지 목록 전체를 클리어 한 상태다.
            TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(InGameAudioClipType.fx_stageClear));
            if(TMonoSingleton<DungeonManager>.Instance.playType == PlayType.kNormalDungeon) {
                m_parent.GetUser().ChangeState(PlayerState.kVictory, true);
            }
            else if(TMonoSingleton<DungeonManager>.Instance.playType == PlayType.kBattleInfinite) {
                m_parent.GetUser().ChangeState(PlayerState.kInfiniteVictory, true);
            }
            else if(TMonoSingleton<DungeonManager>.Instance.playType == PlayType.kDayOfWeek) {
                m_parent.GetUser().ChangeState(PlayerState.kDayVictory, true);
            }
            else if(TMonoSingleton<DungeonManager>.Instance.playType == PlayType.kFieldRaid) {
                m_parent.GetUser().ChangeState(PlayerState.kRaidVictory, true);
            }
            else if(TMonoSingleton<DungeonManager>.Instance.playType == PlayType.kGuildRaid) {
                m_parent.GetUser().ChangeState(PlayerState.kGuildRaidVictory, true);
            }
            else if(TMonoSingleton<DungeonManager>.Instance.playType == PlayType.kWeek) {
                m_parent.GetUser().ChangeState(PlayerState.kWeekVictory, true);
            }
        }
        else {
            playWave();
        }
    } // end Begin

    private void playWave() {

        m_parent.GetUser().GetCreatureGroup().ChangeState(CreatureState.kRun, true);
        m_parent.GetRenderer().GetBgRenderer().Start();

        resetEnemyBuff();

        makeMonster();

        showText();

        var data = m_parent.GetCurrentWave();

        // Invoking this starts m_timer, so the on-turn state begins m_kRunTime (1 s) later.
        Action turnOnAction = () => {
            changeTurnOn(m_kRunTime);
        };

        bool isStartMonsterMove = true;
        // A wave with exactly one monster is treated as a boss wave.
        if(data.monsterList.Count == 1) {
            isStartMonsterMove = bossAppearEvent(turnOnAction);
        }
        else {
            turnOnAction();
        }

        // Only the dragon intro returns false, because it moves the character itself, so the
        // monsters are placed directly instead of animated in.
        if(isStartMonsterMove)
            m_parent.PlayMonsterStartAnimation();
        else
            m_parent.setMonsterStartPosition();

    } // end playWave

    private void dragonIntroPlay(Action taskDone) {
        // Uses the first creature of the user's group and the first enemy creature, so both groups
        // must be non-empty.
        Character character = m_parent.GetUser().GetCreatureGroup().GetCreatures()[0] as Character;     //라빈이
        Transform characterTransform = character.GetRenderer().GetRootObject().GetComponent<Transform>();
        Vector3 defaultPosition = characterTransform.position;
        Monster monster = m_parent.GetEnemy().GetCreatureGroup().GetCreatures()[0] as Monster;          //보스
        UIInGame gameUI = TMonoSingleton<UIManager>.Instance.GetUI(UIType.kInGame) as UIInGame;
        gameUI.GetCreatureInfoView().GetBossView().EnableAttackTurn(false);

        // Timeline: back-off from 0 to 2.3 s, this sound at 2.5 s during the 13.2 s wait, the run
        // forward from 15.5 to 17.5 s, then taskDone. Through changeTurnOn, the on-turn state
        // arrives at 18.5 s.
        var sfxTimer = new UpdateTimer();
        sfxTimer.Start(2.5f, () => {
            TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(InGameAudioClipType.boss_dragon_enter));
        });

        dragonIntroPlay_Back(character, characterTransform, defaultPosition, () => {
            dragonIntroPlay_Wait(character, 13.2f, () => {  //용의 일러3컷 사운드 = 13초 22
                dragonIntroPlay_Go(character, characterTransform, defaultPosition, () => {
                    // Attack-turn display, hidden at the start, is shown again only after the
                    // character is back in place.
                    gameUI.GetCreatureInfoView().GetBossView().EnableAttackTurn(true);
                    taskDone();
                });
            });
        });
    }

    private void dragonIntroPlay_Wait(Character character, float waitSeconds, Action taskDone) {
        // Idle is set here, at the start of the wait, instead of at the end of the back-off.
        character.ChangeState(CreatureState.kIdle);

        UpdateTimer resetTimer = new UpdateTimer();
        resetTimer.Start(waitSeconds, () => {
            taskDone();
        });
    }

    private void dragonIntroPlay_Back(Character character, Transform characterTransform, Vector3 defaultPosition, Action taskDone) {
        character.ChangeState(CreatureState.kRun);

        float backMoveTime = 2.3f;
        // The back-off target is 7 units left of the starting position.
        Vector3 moveBackTargetPosition = defaultPosition - new Vector3(7, 0, 0);
        UpdateTimer updateTimer = new UpdateTimer();
        updateTimer.Start(backMoveTime, () => {
            // At the end of the back-off the character is moved a further 1000 units left, which
            // takes it well away from its place.
            characterTransform.position = moveBackTargetPosition - new Vector3(1000, 0, 0);
            
            //원래는 여기에 아이들을 넣어야 되지만, 용일러의 앞부분에서 이동속도를 늦춰서 표현하므로 여기서는 대기중에 아이들을 넣는다.
            
            taskDone();
        },
        false,
        (t1, t2) => {
            // Vector3.Lerp clamps its factor to 0..1, so while t1 - t2 is below 0.2 the character
            // stays at defaultPosition.
            characterTransform.position = Vector3.Lerp(defaultPosition, moveBackTargetPosition, (t1 - t2 - 0.2f) / t1);
        });


    }

    private void dragonIntroPlay_Go(Character character, Transform characterTransform, Vector3 defaultPosition, Action taskDone) {
        character.ChangeState(CreatureState.kRun);

        float goMoveTime = 2.0f;
        Vector3 startPosition = defaultPosition - new Vector3(7, 0, 0);
        // The character snaps from the far-off position to 7 units left of its start before
        // running back.
        characterTransform.position = startPosition;

        UpdateTimer updateTimer = new UpdateTimer();
        updateTimer.Start(goMoveTime, () => {
            // The end callback sets the exact position, so any rounding left by the last lerp step
            // does not remain.
            characterTransform.position = defaultPosition;
            character.ChangeState(CreatureState.kBattleIdle);

            taskDone();
        },
        false,
        (t1, t2) => {
            characterTransform.position = Vector3.Lerp(startPosition, defaultPosition, (t1 - t2) / t1);
        });
    }

    private void changeTurnOn(float time) {
        // m_timer is shared by every wave. The callback returns if the dungeon has ended,
        // otherwise it idles the user and switches to the on-turn state.
        m_timer.Start(time, () => {
            if(TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon() == null) {
                return;
            }

            m_parent.GetUser().ChangeState(PlayerState.kIdle, false);

            m_parent.ChangeState(DungeonState.kOnTurn);
        });// end Start
    }

    private bool bossAppearEvent(Action turnOnAction) {
        var gameUI = TMonoSingleton<UIManager>.Instance.GetUI(UIType.kInGame) as UIInGame;

        // Boss music starts for every single-monster wave, before the appear effect is checked.
        TMonoSingleton<SoundManager>.Instance.PlayBGM(DCAudioClipBox.GetAudioClip(InGameAudioClipType.bgm_bossBattle), 1f, 0.7f);

        Monster monster = m_parent.GetEnemy().GetCreatureGroup().GetCreatures()[0] as Monster;

#region 보스 등장 연출
        // Effects 01 and 03 show the boss banner. At 1 s the party idles and the scroll stops, and
        // at 1.8 s turnOnAction runs, so the on-turn state starts at 2.8 s.
        if(monster.GetMonsterData().appear_effect == (int)BossIn.EffectType.Effect01 || monster.GetMonsterData().appear_effect == (int)BossIn.EffectType.Effect03) {
            var bossIn = gameUI.GetBossInObject();
            bossIn.SetActive(true);
            bossIn.GetComponent<BossIn>().SetName(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(m_parent.GetEnemy().GetCreatureGroup().GetCreatures()[0].GetName()));

            // The image is looked up in the "story" bundle by the monster's texture value. If
            // found, it is placed under the banner's image base with the asset's position reused
            // as its local position.
            var bossInImage = TMonoSingleton<AssetBundleDownLoader>.Instance.GetAsset<GameObject>("story", string.Format("{0}", monster.GetMonsterData().texture));
            if(null != bossInImage) {
                var localPos = bossInImage.transform.position;
                bossInImage = InstantiationHelper.Instantiate(bossInImage, bossIn.GetComponent<BossIn>().GetImageBaseObject().transform, false);
                bossInImage.transform.SetParent(bossIn.GetComponent<BossIn>().GetImageBaseObject().transform);
                bossInImage.transform.localPosition = localPos;
            }

            bossIn.GetComponent<BossIn>().Play((BossIn.EffectType)monster.GetMonsterData().appear_effect);

            var aniTimer = new UpdateTimer();
            aniTimer.Start(1.0f, () => {
                var player = m_parent.GetUser();
                player.GetCreatureGroup().ChangeState(CreatureState.kIdle, true);

                m_parent.GetRenderer().GetBgRenderer().Stop();
            });

            var turnTimer = new UpdateTimer();
            turnTimer.Start(1.8f, () => {
                turnOnAction();
            });

            return true;
        }
        else if(monster.GetMonsterData().appear_effect == (int)BossIn.EffectType.Effect02) {      //용일러
            // The dragon sequence calls turnOnAction itself when it ends.
            dragonIntroPlay(turnOnAction);
            return false;
        }
#endregion

        // Any other appear effect starts the turn timer at once, with no banner.
        turnOnAction();

        return true;
    }

    private void resetEnemyBuff() {
        UIInGame gameUI = TMonoSingleton<UIManager>.Instance.GetUI(UIType.kInGame) as UIInGame;
        gameUI.GetBuffMenuView().ClearEnemyBuff();
    }

    private void showText() {
        // Boss waves show "Boss Battle" and all others show "Battle", each for 3 s.
        if(m_parent.IsBoss()) {
            (TMonoSingleton<UIManager>.Instance.GetUI(UIType.kInGame) as UIInGame).DisplayInformationText(
                "Boss Battle", UIInGame.InformationTextType.Enemy, null, 3.0f, 1);
        }
        else {
            (TMonoSingleton<UIManager>.Instance.GetUI(UIType.kInGame) as UIInGame).DisplayInformationText(
                "Battle", UIInGame.InformationTextType.Enemy, null, 3.0f, 1);
        }
        
    }
    private enum SoundType : int {
        NormalMonster = 0,
        BossMonster,
        Victory,
    }
    private void makeMonster() {
        var dataInfo = m_parent.GetCurrentWave();

        var gameUI = TMonoSingleton<UIManager>.Instance.GetUI(UIType.kInGame) as UIInGame;
        gameUI.GetCreatureInfoView().SettingWave();

        PlayerInfo enemyInfo = new PlayerInfo();
        enemyInfo.creatureInfos = new List<CreatureInfo>();

        // Stays 0 unless some guild-raid damage is left over after whole monsters are removed.
        float remainedLastWaveDamage = 0;
        // Carried guild-raid damage removes monsters in the dictionary's enumeration order while
        // each one's life is below what remains. Example: damage 250 against lives 100, 120 and
        // 300 removes the first two (250 → 150 → 30) and leaves 30 for the third. A life equal to
        // the remaining damage is not removed.
        if(TMonoSingleton<DungeonManager>.Instance.playType == PlayType.kGuildRaid && TMonoSingleton<SocialManager>.Instance.MyGuildRaidInfo.lastWaveDamage != 0) {
            List<WaveInfo> waveList = m_parent.GetDungeonInfo().waveList;
            float lastWaveDamage = TMonoSingleton<SocialManager>.Instance.MyGuildRaidInfo.lastWaveDamage;
            List<int> removeKeyList = new List<int>();
            foreach(KeyValuePair<int, MonsterInfo> kvp in waveList[m_parent.Wave].monsterList) {
                if(kvp.Value.life < lastWaveDamage) {
                    removeKeyList.Add(kvp.Key);
                    lastWaveDamage -= kvp.Value.life;
                }
                else {
                    remainedLastWaveDamage = lastWaveDamage;
                    break;
                }
            }

            // Keys are collected first and removed afterwards, because removing entries while
            // iterating the dictionary would break the enumeration.
            foreach(var removeKey in removeKeyList) {
                waveList[m_parent.Wave].monsterList.Remove(removeKey);
            }
            // Zeroing the stored damage means it is applied only to the first wave built after
            // entry.
            TMonoSingleton<SocialManager>.Instance.MyGuildRaidInfo.lastWaveDamage = 0;
        }

        foreach(KeyValuePair<int, MonsterInfo> iter in dataInfo.monsterList) {
            // The entry keyed 9 is generated with the flag set to true, every other entry with
            // false.
            if(iter.Key == 9) {
                enemyInfo.creatureInfos.Add(CreatureHelper.GenerateMonsterInfo(iter.Key, iter.Value, true));
            }
            else {
                enemyInfo.creatureInfos.Add(CreatureHelper.GenerateMonsterInfo(iter.Key, iter.Value, false));
            }
        }

        Player enemy = PlayerFactory.CreatePlayer(PlayerType.kDummy, enemyInfo);
        m_parent.AddEnemy(enemy);

        // 몬스터를 렌더러에게 넘겨줌.
        var monsterList = enemy.GetCreatureGroup().GetCreatures();
        gameUI.GetCreatureInfoView().SetEnemy();

        // The leftover damage hits the first new monster. The boss or monster slider is updated to
        // match, according to IsBoss.
        if(TMonoSingleton<DungeonManager>.Instance.playType == PlayType.kGuildRaid && remainedLastWaveDamage != 0) {
            monsterList[0].DecreaseHp(remainedLastWaveDamage, false, false);

            if(TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().IsBoss()) {
                gameUI.GetCreatureInfoView().GetBossView().SetSlider(remainedLastWaveDamage);
            }
            else {
                gameUI.GetCreatureInfoView().GetMonsterView().SetSlider(remainedLastWaveDamage);
            }
        }
        else if(TMonoSingleton<DungeonManager>.Instance.playType == PlayType.kFieldRaid && TMonoSingleton<UserManager>.Instance.CurrentBattleFieldInfo.damage != 0) {
            // Field-raid damage is applied to the first monster and always shown on the boss view.
            float damage = TMonoSingleton<UserManager>.Instance.CurrentBattleFieldInfo.damage;
            monsterList[0].DecreaseHp(damage, false, false);

            gameUI.GetCreatureInfoView().GetBossView().SetSlider(damage);
        }

        // The damage total is reset at the start of every wave.
        m_parent.LastWaveDamage = 0.0f;
    }
    private GameObject GetCreaturePropertyPrefab() {
        // Loaded on first use and cached afterwards.
        if(null == m_creaturePropertyPrefab) {
            m_creaturePropertyPrefab = Resources.Load<GameObject>("Prefabs/InGame/Monster Property");
        }

        return m_creaturePropertyPrefab;
    }

    public void Update (float dt) {


    } // end Update
	
	public void End () {
		
    } // end End
	
	/// <summary>
	/// The play state can always be interrupted.
	/// </summary>
	public bool IsInterruptable () {
		// @see IsInterruptable.
		return true;
    } // end IsInterruptable
	
	public void Pause (float time) {
		
    } // end Pause
	#endregion

	#region Members.
	private DungeonTurnBase m_parent;
    /// <summary>
    /// The delay in seconds before turnOnAction switches to the on-turn state.
    /// </summary>
    private float m_kRunTime = 1f;  //1초 달리고 
	private bool m_isFirstWave = true;
	/// <summary>
	/// One timer, reused each time changeTurnOn runs.
	/// </summary>
	private UpdateTimer m_timer;
    private MovePositionComponent m_movePosision;
    private GameObject m_creaturePropertyPrefab;
    #endregion
} // end class
