/// <summary>
/// InGame Audio
/// </summary>
public enum InGameAudioClipType
{
    /// <summary>
    /// 설정되지 않음
    /// </summary>
    None,
    /// <summary>
    /// bgm 시작 열거 값
    /// </summary>
    BGM_Start,
    /// <summary>
    /// 인게임 보스전 브금
    /// </summary>
    bgm_bossBattle,
    /// <summary>
    /// 일반 몬스터 전투 브금
    /// </summary>
    bgm_normalBattle,
    /// <summary>
    /// 일반 씬 브금 A
    /// </summary>
    bgm_sceneA,
    /// <summary>
    /// 일반 씬 브금 C
    /// </summary>
    bgm_sceneC,
    /// <summary>
    /// sfx 시작 열거 값
    /// </summary>
    SFX_Start,
    /// <summary>
    /// 전투 중 플레이어가 공격 시
    /// </summary>
    fx_swordHit,
    /// <summary>
    /// 전투 중 몬스터가 공격 시
    /// </summary>
    fx_monsterHit1,
    /// <summary>
    /// 전투 중 몬스터이 KO 당했을 때
    /// </summary>
    fx_lose,
    /// <summary>
    /// 획득 시에 발생
    /// </summary>
    fx_goldGet,
    /// <summary>
    /// 캐릭터 이동시에 발생
    /// </summary>
    fx_move,
    /// <summary>
    /// 경험치 연출 시 게이지가 올라갈 때 발생
    /// </summary>
    fx_expGage,
    /// <summary>
    ///경험치 연출 시 레벨업 시점에 발생
    /// </summary>
    fx_levelUp,
    /// <summary>
    /// 레벨업 완료 후에 발생
    /// </summary>
    fx_success,
    /// <summary>
    /// 던전내 상자가 떨어질 때 발생
    /// </summary>
    fx_chestDrop,
    /// <summary>
    /// 던전내 상자가 터치될 때 발생
    /// </summary>
    fx_chestTouch,
    /// <summary>
    /// 아이템 획득시 발생
    /// </summary>
    fx_itemGet,
    /// <summary>
    /// 일반 캐릭터 네컷 카드가 발급될 때
    /// </summary>
    fx_archeCard,
    /// <summary>
    /// 일반 캐릭터 네컷 카드 효과가 발동될 때
    /// </summary>
    fx_archeCardActicate,
    /// <summary>
    /// 인게임 스테이지 클리어
    /// </summary>
    fx_stageClear,
    /// <summary>
    /// 인게임 슬롯 HP 회복 기능
    /// </summary>
    fx_active_recover,
    /// <summary>
    /// 인게임 슬롯 HP 회복 up 기능
    /// </summary>
    fx_active_recoveryUp,
    /// <summary>
    /// 인게임 슬롯 전투 진입
    /// </summary>
    fx_battle_enter,
    /// <summary>
    /// 인게임 슬롯 패시브 스킬 발동
    /// </summary>
    fx_passive_activate,
    /// <summary>
    /// 인게임 슬롯 리더 스킬 발동
    /// </summary>
    fx_leader_activate1,
    /// <summary>
    /// 인게임 슬롯 리더 스킬 발동
    /// </summary>
    fx_leader_activate2,
    /// <summary>
    /// 인게임 액티브 카드 발급시
    /// </summary>
    fx_active_card_enter,
    /// <summary>
    /// 슬롯 MISS
    /// </summary>
    fx_slot_miss,
    /// <summary>
    /// 슬롯 AWESOMO
    /// </summary>
    fx_slot_awesome,
    /// <summary>
    /// 슬롯 Luck
    /// </summary>
    fx_slot_lucky,
    /// <summary>
    /// 슬롯 드래곤
    /// </summary>
    fx_slot_dragon,
    /// <summary>
    /// 드래곤 등장
    /// </summary>
    fx_dragon_enter,
    /// <summary>
    /// 드래곤 브래스
    /// </summary>
    fx_dragon_breath,
    /// <summary>
    /// 캐릭터 미스
    /// </summary>
    char1_miss,
    /// <summary>
    /// 캐릭터 강공격
    /// </summary>
    char1_atk1,
    /// <summary>
    /// 캐릭터 강공격
    /// </summary>
    char1_atk2,
    /// <summary>
    /// 캐릭터 강공격
    /// </summary>
    char1_atk3,
    /// <summary>
    /// 캐릭터 강공격
    /// </summary>
    char1_atk4,
    /// <summary>
    /// 캐릭터 강공격
    /// </summary>
    char1_atk5,
    /// <summary>
    /// 캐릭터 죽는소리
    /// </summary>
    char1_die,
    /// <summary>
    /// 캐릭터 미스
    /// </summary>
    char2_miss,
    /// <summary>
    /// 캐릭터 강공격
    /// </summary>
    char2_atk1,
    /// <summary>
    /// 캐릭터 강공격
    /// </summary>
    char2_atk2,
    /// <summary>
    /// 캐릭터 강공격
    /// </summary>
    char2_atk3,
    /// <summary>
    /// 캐릭터 강공격
    /// </summary>
    char2_atk4,
    /// <summary>
    /// 캐릭터 강공격
    /// </summary>
    char2_atk5,
    /// <summary>
    /// 캐릭터 죽는소리
    /// </summary>
    char2_die,
    /// <summary>
    /// 캐릭터 미스
    /// </summary>
    char3_miss,
    /// <summary>
    /// 캐릭터 강공격
    /// </summary>
    char3_atk1,
    /// <summary>
    /// 캐릭터 강공격
    /// </summary>
    char3_atk2,
    /// <summary>
    /// 캐릭터 강공격
    /// </summary>
    char3_atk3,
    /// <summary>
    /// 캐릭터 강공격
    /// </summary>
    char3_atk4,
    /// <summary>
    /// 캐릭터 강공격
    /// </summary>
    char3_atk5,
    /// <summary>
    /// 캐릭터 죽는소리
    /// </summary>
    char3_die,
    /// <summary>
    /// 캐릭터 미스
    /// </summary>
    char4_miss,
    /// <summary>
    /// 캐릭터 강공격
    /// </summary>
    char4_atk1,
    /// <summary>
    /// 캐릭터 강공격
    /// </summary>
    char4_atk2,
    /// <summary>
    /// 캐릭터 강공격
    /// </summary>
    char4_atk3,
    /// <summary>
    /// 캐릭터 강공격
    /// </summary>
    char4_atk4,
    /// <summary>
    /// 캐릭터 강공격
    /// </summary>
    char4_atk5,
    /// <summary>
    /// 캐릭터 죽는소리
    /// </summary>
    char4_die,
    /// <summary>
    /// 보스 등장 알림
    /// </summary>
    fx_boss_alert,
    /// <summary>
    /// 드래곤 등장
    /// </summary>
    boss_dragon_enter,
    /// <summary>
    /// 강공격
    /// </summary>
    boss_dragon_atk1,
    /// <summary>
    /// 강공격
    /// </summary>
    boss_dragon_atk2,
    /// <summary>
    /// 강공격
    /// </summary>
    boss_dragon_atk3,
    /// <summary>
    /// 강공격
    /// </summary>
    boss_dragon_atk4,
    /// <summary>
    /// 강공격
    /// </summary>
    boss_dragon_atk5,
    /// <summary>
    /// 낙뢰 낙하
    /// </summary>
    boss_dragon_die,
    /// <summary>
    /// 기본공격
    /// </summary>
    fx_skill001,
    /// <summary>
    /// 강화공격
    /// </summary>
    fx_skill002,
    /// <summary>
    /// 적에게 독 상태이상을 발생시킵니다.
    /// </summary>
    fx_skill003,
    /// <summary>
    /// 적에게 빙결 상태이상을 발생시킵니다.
    /// </summary>
    fx_skill004,
    /// <summary>
    /// 적에게 출혈 상태이상을 발생시킵니다.
    /// </summary>
    fx_skill005,
    /// <summary>
    /// 적의 AP를 중복가능하게 삭감합니다.
    /// </summary>
    fx_skill006,
    /// <summary>
    /// 상태이상에 걸린 적의 개수만큼 추가대미지입니다.
    /// </summary>
    fx_skill007,
    /// <summary>
    /// 약화 상태이상에 걸린 적의 개수만큼 추가대미지입니다.
    /// </summary>
    fx_skill008,
    /// <summary>
    /// 적에게 기절 상태이상을 발생시킵니다.
    /// </summary>
    fx_skill009,
    /// <summary>
    /// 기절 상태이상에 걸린 적의 개수만큼 추가대미지입니다.
    /// </summary>
    fx_skill010,
    /// <summary>
    /// 적에게 반사 상태이상을 발생시킵니다.
    /// </summary>
    fx_skill011,
    /// <summary>
    /// 공격 전 적이 반사 상태이상일 때 발동하는 추가대미지입니다.
    /// </summary>
    fx_skill012,
    /// <summary>
    /// 공격 전 적이 강탈 상태이상일 때 발동하는 추가대미지입니다.
    /// </summary>
    fx_skill013,
    /// <summary>
    /// 적에게 약화 상태이상을 발생시킵니다.
    /// </summary>
    fx_skill014,
    /// <summary>
    /// 방어막이 있는 적에게만 대미지입니다.
    /// </summary>
    fx_skill015,
    /// <summary>
    /// 보스에게 출혈 상태이상을 발생시킵니다.
    /// </summary>
    fx_skill016,
    /// <summary>
    /// 약탈 상태이상에 걸린 적의 개수만큼 추가대미지입니다.
    /// </summary>
    fx_skill017,
    /// <summary>
    /// 아스팔트에 충돌하여 작은 폭발을 일으킨 다음 전체 적에게 큰 폭발 공격을 가합니다.
    /// </summary>
    fx_skill018,
    /// <summary>
    /// 상대 진형 모두에게 번개를 떨어뜨립니다.
    /// </summary>
    fx_skill019,
    /// <summary>
    /// 적의 진형의 공격력을 저하시킵니다.
    /// </summary>
    fx_skill020,
    /// <summary>
    /// 적의 진형 AP를 차감합니다.
    /// </summary>
    fx_skill021,
    /// <summary>
    /// 아군 진형의 AP를 차감합니다.
    /// </summary>
    fx_skill022,
    /// <summary>
    /// 아군 진형의 최대HP를 추가합니다.
    /// </summary>
    fx_skill023,
    /// <summary>
    /// 적의 회피를 무시합니다.
    /// </summary>
    fx_skill024,
    /// <summary>
    /// 크리티컬 공격입니다.
    /// </summary>
    fx_skill025,
    /// <summary>
    /// 크리티컬 공격입니다.
    /// </summary>
    fx_skill026,
    /// <summary>
    /// 크리티컬 공격입니다.
    /// </summary>
    fx_skill027,
    /// <summary>
    /// 크리티컬 공격입니다.
    /// </summary>
    fx_skill028,
    /// <summary>
    /// 크리티컬 공격입니다.
    /// </summary>
    fx_skill029,
    /// <summary>
    /// 크리티컬 공격입니다.
    /// </summary>
    fx_skill030,
    /// <summary>
    /// 적 AP를 저하시킵니다.
    /// </summary>
    fx_skill031,
    /// <summary>
    /// 적 AP를 탈취합니다.
    /// </summary>
    fx_skill032,
    /// <summary>
    /// 적 공격력을 저하시킵니다.
    /// </summary>
    fx_skill033,
    /// <summary>
    /// 적 공격력을 감소시킵니다.
    /// </summary>
    fx_skill034,
    /// <summary>
    /// 1스테이지 격파 보상으로 획득할 수 있는 초반 스킬입니다.
    /// </summary>
    fx_skill035,
    /// <summary>
    /// 3턴간 지속적인 대미지를 발생시킵니다.
    /// </summary>
    fx_skill036,
    /// <summary>
    /// 적에게 더 강한 화염 상태이상을 발생시킵니다.
    /// </summary>
    fx_skill037,
    /// <summary>
    /// 적에게 폭렬 상태이상을 발생시킵니다. 폭렬은 턴개시시에 대미지를 줄수 있습니다.
    /// </summary>
    fx_skill038,
    /// <summary>
    /// 적에게 방출하는 공격입니다.
    /// </summary>
    fx_skill039,
    /// <summary>
    /// 탐색능력 향상 효과가 있습니다.
    /// </summary>
    fx_skill040,
    /// <summary>
    /// 수비 끝에 공격하는 강력 기술
    /// </summary>
    fx_skill041,
    /// <summary>
    /// 모든 전투에 사용 가능
    /// </summary>
    fx_skill042,
    /// <summary>
    /// 적에게 굉장히 높은 대미지링
    /// </summary>
    fx_skill043,
    /// <summary>
    /// 개수 열거 값
    /// </summary>
    Count
}
