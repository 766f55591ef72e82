/// <summary>
/// 로비 오디오 리스트
/// </summary>
public enum LobbyAudioClipType
{
    /// <summary>
    /// bgm 시작 열거 값
    /// </summary>
    BGM_Start,
    /// <summary>
    /// 일반 씬 브금 C
    /// </summary>
    bgm_sceneC,
    /// <summary>
    /// 마을 브금
    /// </summary>
    bgm_town,
    /// <summary>
    /// sfx 시작 열거 값
    /// </summary>
    SFX_Start,
    /// <summary>
    /// 뽑기 카드 생성 연출 시
    /// </summary>
    fx_card_summon,
    /// <summary>
    /// 뽑기 카드 분해 연출 시
    /// </summary>
    fx_card_split,
    /// <summary>
    /// 뽑기 카드 뒤집기 연출 시,
    /// </summary>
    fx_card_reverse,
    /// <summary>
    /// 작은 버튼 클릭
    /// </summary>
    bt_smallButton,
    /// <summary>
    /// 마을 or 탑 내비게이션 버튼 클릭
    /// </summary>
    bt_navigation,
    /// <summary>
    /// 아이템 선택 버튼 클릭
    /// </summary>
    bt_itemSelect,
    /// <summary>
    /// 아이템 선택 초기화 버튼 클릭
    /// </summary>
    bt_itemSelectClear,
    /// <summary>
    /// 페이지 열기/ 페이지 팝업 클릭
    /// </summary>
    bt_pagePop,
    /// <summary>
    /// 탭메뉴 페이지 이동 버튼 클릭
    /// </summary>
    bt_tabMenu,
    /// <summary>
    /// 던전 스테이지 선택 버튼 클릭
    /// </summary>
    bt_towerFloor,
    /// <summary>
    /// 던전 던전테마 선택 버튼 클릭
    /// </summary>
    bt_towertheme,
    /// <summary>
    /// 금화 사용시
    /// </summary>
    fx_goldUse,
    /// <summary>
    /// 다이아 사용시
    /// </summary>
    fx_jewelUse,
    /// <summary>
    /// 금화 터치 획득시
    /// </summary>
    fx_goldTouch,
    /// <summary>
    /// 장비 레벨업 성공
    /// </summary>
    fx_weaponLevelUp,
    /// <summary>
    /// 확정 성공
    /// </summary>
    fx_success,
    /// <summary>
    /// 리더 스킬 발동
    /// </summary>
    fx_active_drain,
    /// <summary>
    /// 소울 보석 터치
    /// </summary>
    fx_soulTouch,
    /// <summary>
    /// 개수 열거 값
    /// </summary>
    Count
}
