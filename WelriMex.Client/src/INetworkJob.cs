using UnityEngine;
using System.Collections;

/// <summary>
/// 네트워크 작업의 기능.
/// </summary>
public interface INetworkJob
{
	/// <summary>
	/// 작업 수행 코루틴.
	/// </summary>
	/// <returns></returns>
	IEnumerator DoJob();

	/// <summary>
	/// 작업 결과 처리.
	/// </summary>
	void Process();
}
