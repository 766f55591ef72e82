/*
 * Pairs a loaded AssetBundle with a count of how many users hold it.
 */
using UnityEngine;

namespace AssetBundles {
	/// =================================================================================
	/// <summary>
	/// 로딩된 AssetBundle을 나타내기 위한 클래스
	/// </summary>
	/// =================================================================
	public class LoadedAssetBundle {
		//< public
		public AssetBundle m_AssetBundle;
		public int m_ReferencedCount;

		public LoadedAssetBundle(AssetBundle assetBundle) {
			m_AssetBundle = assetBundle;
			// Starts at one because the code that creates the entry is its first holder.
			m_ReferencedCount = 1;
		}
	}
}
