/*
 * Keeps loaded asset bundles by name in static dictionaries, with a reference count each, and
 * remembers per name the message of a failed load. LoadAssetBundle reads a bundle from file on its
 * first request and only adds a reference after that; UnloadAssetBundle takes one away.
 */
using System.Collections.Generic;
using UnityEngine;

namespace AssetBundles {
	/// =================================================================================
	/// <summary>
	/// 로딩된 AssetBundle들을 이름으로 관리한다. 번들은 플레이어의 데이터 폴더에서 읽는다.
	/// Each load of a name adds a reference and each unload takes one; the bundle is unloaded at
	/// zero.
	/// </summary>
	/// =================================================================
	public static class AssetBundleManager {
		//< private
		static Dictionary<string, LoadedAssetBundle> m_LoadedAssetBundles = new Dictionary<string, LoadedAssetBundle>();
		static Dictionary<string, string> m_DownloadingErrors = new Dictionary<string, string>();

		//< public
		public static AssetBundleManifest AssetBundleManifestObject { get; set; }

		public static LoadedAssetBundle GetLoadedAssetBundle(string assetBundleName, out string error) {
			// A recorded failure wins: the caller gets null plus its message. Otherwise
			// TryGetValue leaves error null.
			if (m_DownloadingErrors.TryGetValue(assetBundleName, out error)) {
				return null;
			}

			LoadedAssetBundle bundle = null;
			m_LoadedAssetBundles.TryGetValue(assetBundleName, out bundle);
			return bundle;
		}

		public static void LoadAssetBundle(string assetBundleName) {
			LoadedAssetBundle bundle = null;
			if (m_LoadedAssetBundles.TryGetValue(assetBundleName, out bundle)) {
				bundle.m_ReferencedCount++;
				return;
			}

			AssetBundle assetBundle = AssetBundle.LoadFromFile(assetBundleName);
			if (assetBundle == null) {
				// Failure is only recorded, not thrown; a later successful load clears it.
				m_DownloadingErrors[assetBundleName] = string.Format("Failed loading bundle {0}", assetBundleName);
				return;
			}

			m_DownloadingErrors.Remove(assetBundleName);
			m_LoadedAssetBundles.Add(assetBundleName, new LoadedAssetBundle(assetBundle));
		}

		public static void UnloadAssetBundle(string assetBundleName) {
			LoadedAssetBundle bundle = null;
			if (m_LoadedAssetBundles.TryGetValue(assetBundleName, out bundle) == false) {
				return;
			}

			if (--bundle.m_ReferencedCount == 0) {
				// Unload(false) frees the bundle but leaves assets already taken from it alive.
				bundle.m_AssetBundle.Unload(false);
				m_LoadedAssetBundles.Remove(assetBundleName);
			}
		}
	}
}
