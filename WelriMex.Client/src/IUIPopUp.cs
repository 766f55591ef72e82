using UnityEngine;

/// <summary>
/// Kept separate from IUI, with its own IsActive and OnBackPressed, so a type can implement both.
/// </summary>
public interface IUIPopUp
{
	/// <summary>
	/// Depth를 가져옵니다
	/// </summary>
	int GetDepth();
	
	/// <summary>
	/// Depth를 설정합니다
	/// </summary>
	void SetDepth(int depth);
	
	/// <summary>
	/// 현재 활성화 상태를 가져옵니다
	/// </summary>
	bool IsActive();
	
	/// <summary>
	/// 뒤로가기를 수행합니다
	/// </summary>
	bool OnBackPressed();
};
