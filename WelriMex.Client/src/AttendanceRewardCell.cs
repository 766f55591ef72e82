using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// - 일일 출첵 보상 보여주기
/// </summary>
public abstract class AttendanceRewardCell: MonoBehaviour
{
	[SerializeField] protected Text m_textNumber;				// 클리어 시점
    [SerializeField] protected Image m_imageRewardIcon;			// 보상 테이블 아이콘
    [SerializeField] protected Text m_textAmount;				// 얻는양 나타냄 
    [SerializeField] protected Text m_textAmountShadow;			// 얻는양 나타냄 쉐도우용
    /// <summary>
    /// Both materials must be set in the inspector, since SetGrayScale only swaps between them.
    /// </summary>
    [SerializeField] protected Material m_materialGray;			// 오늘짜를 지났을 때 머터리얼 변경
    [SerializeField] protected Material m_materialWhite;		// 오늘짜를 지났을 때 머터리얼 변경

	/// <summary>
	/// 초기화
	/// </summary>
	public abstract void Initialize();

	/// <summary>
	/// 일일 출첵 시점 데이터 설정
	/// </summary>
	public abstract void SetAttendanceDayData(int number, WelriMex.Logic.AttendanceDayData dayData, bool isCleared, bool isToday);

	/// <summary>
	/// 머터리얼을 그레이 스케일로 변경한다.
	/// </summary>
	protected virtual void SetGrayScale(bool isGrayScale)
	{
		// Unsetting grey assigns the white material rather than clearing it, so a cell greyed on
		// an earlier update returns to normal colour.
		m_imageRewardIcon.material = isGrayScale ? m_materialGray : m_materialWhite;
	}
}
