namespace AssetBundles {
	/// =================================================================================
	/// <summary>
	/// AssetBundle에서 "Asset"을 로드하는 연산을 나타낸다.
	/// </summary>
	/// =================================================================
	public abstract class AssetBundleLoadAssetOperation : AssetBundleLoadOperation {
		//< public
		public abstract T GetAsset<T>() where T : UnityEngine.Object;
	}
}
