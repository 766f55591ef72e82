/*
 * Stands in for an asset bundle load by wrapping an object that is already loaded, so callers can
 * use the same operation interface and it reports completion at once.
 */
using UnityEngine;

namespace AssetBundles {
	/// =================================================================================
	/// <summary>
	/// AssetBundle에서 "Asset"을 로드하는 연산 : 시뮬레이션 전용
	/// </summary>
	/// =================================================================
	public class AssetBundleLoadAssetOperationSimulation : AssetBundleLoadAssetOperation {
		//< private
		Object m_SimulatedObject;

		//< public
		public AssetBundleLoadAssetOperationSimulation(Object simulatedObject) {
			m_SimulatedObject = simulatedObject;
		}

		public override T GetAsset<T>() {
			// The as cast yields null when the wrapped object is not a T.
			return m_SimulatedObject as T;
		}

		public override bool Update() {
			return false;
		}

		public override bool IsDone() {
			return true;
		}
	}
}
