namespace AssetBundles {
	/// =================================================================================
	/// <summary>
	/// AssetBundle에서 "Asset"을 로드하는 연산 : 번들이 로드된 뒤 에셋을 비동기로 읽는다.
	/// </summary>
	/// =================================================================
	public class AssetBundleLoadAssetOperationFull : AssetBundleLoadAssetOperation {
		//< protected
		protected string m_AssetBundleName;
		protected string m_AssetName;
		protected string m_DownloadingError;
		protected System.Type m_Type;
		protected UnityEngine.AssetBundleRequest m_Request = null;

		//< public
		public AssetBundleLoadAssetOperationFull(string bundleName, string assetName, System.Type type) {
			m_AssetBundleName = bundleName;
			m_AssetName = assetName;
			m_Type = type;
		}

		/// <summary>
		/// Null until the request has finished, or when the asset is not a T.
		/// </summary>
		public override T GetAsset<T>() {
			if (m_Request != null && m_Request.isDone) {
				return m_Request.asset as T;
			}
			return null;
		}

		/// <summary>
		/// Starts the asset request once the bundle is loaded; true while it still waits for the
		/// bundle.
		/// </summary>
		public override bool Update() {
			if (m_Request != null) {
				return false;
			}

			LoadedAssetBundle bundle = AssetBundleManager.GetLoadedAssetBundle(m_AssetBundleName, out m_DownloadingError);
			if (bundle != null) {
				m_Request = bundle.m_AssetBundle.LoadAssetAsync(m_AssetName, m_Type);
				return false;
			}
			return true;
		}

		public override bool IsDone() {
			if (m_Request == null && m_DownloadingError != null) {
				UnityEngine.Debug.LogError(m_DownloadingError);
				return true;
			}
			return m_Request != null && m_Request.isDone;
		}
	}
}
