/*
 * Runs an asset load and, once its request finishes, stores the result as the manifest in
 * AssetBundleManager.
 */
namespace AssetBundles {
	/// =================================================================================
	/// <summary>
	/// AssetBundle에서 "Manifest"를 로드하는 연산을 나타낸다.
	/// </summary>
	/// =================================================================
	public class AssetBundleLoadManifestOperation : AssetBundleLoadAssetOperationFull {
		public AssetBundleLoadManifestOperation(string bundleName, string assetName, System.Type type) : base(bundleName, assetName, type) {
		}

		/// <summary>
		/// Returns true while the request is missing or unfinished, and false after the manifest
		/// has been published.
		/// </summary>
		public override bool Update() {
			base.Update();

			if (m_Request != null && m_Request.isDone) {
				AssetBundleManager.AssetBundleManifestObject = GetAsset<UnityEngine.AssetBundleManifest>();
				return false;
			}
			else {
				return true;
			}
		}
	}
}
