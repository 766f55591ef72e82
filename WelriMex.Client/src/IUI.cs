using UnityEngine;

/// <summary>
/// Display takes a plain int. Each implementer decides which values it accepts, so callers must
/// pass values that implementer handles.
/// </summary>
public interface IUI
{	
	/// <summary>
	/// 시스템이 Back 키를 요구해왔을 때 처리를 위임위해 호출하는 함수.
	/// </summary>
	/// <returns>처리에 대한 결과. True 인 경우 처리가 완료되었다고 판단하고 더이상 추가적인 처리를 중단.</returns>
	bool OnBackPressed();

	/// <summary>
	/// 타입에 따라 다르게 표시합니다.
	/// </summary>
	/// <param name="type">Type.</param>
	void Display(int type);
	
	/// <summary>
	/// 숨김.
	/// </summary>
	void Hide();
	
	/// <summary>
	/// 열기.
	/// </summary>
	void Open();

	/// <summary>
	/// 닫기.
	/// </summary>
	void Close();
	
	/// <summary>
	/// 초기화.
	/// </summary>
	void Initialize();

	/// <summary>
	/// 해지.
	/// </summary>
	void Dispose();

	/// <summary>
	/// 활성화 여부 체크.
	/// </summary>
	bool IsActive();
	
	/// <summary>
	/// UI Type.
	/// </summary>
	/// <returns></returns>
	UIType GetUIType();
}

public interface IUIItemSlot
{
	int GetCurrentItemId();
}
