using UnityEngine;

/// <summary>
/// Update(delta)가 호출되는 객체.
/// </summary>
public interface IUpdatable
{
	/// <summary>
	/// 객체의 Update 호출 시 동작할 기능.
	/// </summary>
	/// <param name="dt"></param>
	void Update(float dt);
}
