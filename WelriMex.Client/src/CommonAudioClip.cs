/// <summary>
/// 공용 오디오 리스트 로비와 인게임에서 사용되는 오디오 리스트
/// </summary>
public enum CommonAudioClip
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
	/// sfx 시작 열거 값
	/// </summary>
	SFX_Start,
	/// <summary>
	/// 인게임.로비 공용
	/// 패시브 스킬 버튼
	/// </summary>
	bt_activeSkill,
	/// <summary>
	/// 인게임.로비 공용
	/// 작은 버튼 클릭
	/// </summary>
	bt_smallButton,
	/// <summary>
	/// 개수 열거 값
	/// </summary>
	Count
}
