using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using AssetBundles;
using PelbeLor.Library;
using UnityEngine;

/// <summary>
/// Brings the asset bundles up to date and hands out their assets. The bundles and their manifest
/// are read from the player's data folder; the download addresses given to SetURL are not
/// contacted. A bundle counts as new when the manifest's hash differs from the version saved in
/// PlayerPrefs at the last download. Of the font bundles ("font_xx") only the current language's
/// variant is taken.
/// </summary>
public class AssetBundleDownLoader : TMonoSingleton<AssetBundleDownLoader>
{
	const string m_kManifestBundleName = "AssetBundles";
	const string m_kFontBundlePrefix = "font_";
	const string m_kVersionKey = "assetbundleversion_{0}";

	private string m_fontAssetVariant = "en";
	private List<string> m_bundleNames;

	public override void Initialize()
	{
		m_bundleNames = new List<string>();
	}

	public override void Destroy()
	{
	}

	public void SetFontAssetVariant(string variant)
	{
		m_fontAssetVariant = variant;
	}

	/// <summary>
	/// Bundles are read from the data folder; the addresses are not used.
	/// </summary>
	public void SetURL(string url, string secondUrl)
	{
	}

	/// <summary>
	/// Loads the manifest and reports whether any bundle differs from the saved version.
	/// </summary>
	public IEnumerator CheckNewVersion(Action<bool> result)
	{
		yield return StartCoroutine(loadManifest());

		bool existNewVersion = false;
		foreach (string bundleName in m_bundleNames)
		{
			existNewVersion |= isNewVersion(bundleName);
		}

		result(existNewVersion);
	}

	/// <summary>
	/// Loads every bundle of the manifest, reporting each step (all marked new when any bundle is
	/// new), and saves the versions taken.
	/// </summary>
	public IEnumerator Download(Action<AssetBundleDownLoadProgressInfo> progress)
	{
		if (AssetBundleManager.AssetBundleManifestObject == null)
		{
			yield return StartCoroutine(loadManifest());
		}

		bool existNewVersion = m_bundleNames.Exists(isNewVersion);
		for (int i = 0; i < m_bundleNames.Count; ++i)
		{
			string bundleName = m_bundleNames[i];

			AssetBundleDownLoadProgressInfo info = new AssetBundleDownLoadProgressInfo();
			info.current = i + 1;
			info.total = m_bundleNames.Count;
			info.isNewVersion = existNewVersion;
			info.currentSize = getBundleSize(bundleName);

			string error;
			if (AssetBundleManager.GetLoadedAssetBundle(bundleName, out error) == null)
			{
				AssetBundleManager.LoadAssetBundle(bundleName);
			}
			PlayerPrefs.SetString(string.Format(m_kVersionKey, bundleName), getManifestVersion(bundleName));

			info.currentProgress = 1.0f;
			progress(info);

			yield return null;
		}

		PlayerPrefs.Save();
	}

	public string GetBundleVersion(string bundleName)
	{
		return PlayerPrefs.GetString(string.Format(m_kVersionKey, bundleName), string.Empty);
	}

	/// <summary>
	/// The asset of that name in the bundle, loading the bundle on first use; null when the bundle
	/// has no such asset.
	/// </summary>
	public T GetAsset<T>(string bundleName, string assetName) where T : UnityEngine.Object
	{
		string error;
		LoadedAssetBundle bundle = AssetBundleManager.GetLoadedAssetBundle(bundleName, out error);
		if (bundle == null)
		{
			AssetBundleManager.LoadAssetBundle(bundleName);
			bundle = AssetBundleManager.GetLoadedAssetBundle(bundleName, out error);
		}

		if (bundle == null)
		{
			Debug.LogError(error);
			return null;
		}

		return bundle.m_AssetBundle.LoadAsset<T>(assetName);
	}

	private IEnumerator loadManifest()
	{
		AssetBundleManager.LoadAssetBundle(m_kManifestBundleName);
		AssetBundleLoadManifestOperation operation = new AssetBundleLoadManifestOperation(m_kManifestBundleName, "AssetBundleManifest", typeof(AssetBundleManifest));
		while (operation.Update())
		{
			yield return null;
		}

		m_bundleNames.Clear();
		foreach (string bundleName in AssetBundleManager.AssetBundleManifestObject.GetAllAssetBundles())
		{
			if (bundleName.StartsWith(m_kFontBundlePrefix) && bundleName != m_kFontBundlePrefix + m_fontAssetVariant)
			{
				continue;
			}
			m_bundleNames.Add(bundleName);
		}
	}

	private bool isNewVersion(string bundleName)
	{
		return GetBundleVersion(bundleName) != getManifestVersion(bundleName);
	}

	/// <summary>
	/// The bundle's size in kb: the files of its folder in the data folder.
	/// </summary>
	private float getBundleSize(string bundleName)
	{
		long size = 0;
		string folder = Path.Combine(Application.dataPath, bundleName);
		if (Directory.Exists(folder))
		{
			foreach (string file in Directory.GetFiles(folder, "*", SearchOption.AllDirectories))
			{
				size += new FileInfo(file).Length;
			}
		}
		return size / 1024f;
	}

	private string getManifestVersion(string bundleName)
	{
		return AssetBundleManager.AssetBundleManifestObject.GetAssetBundleHash(bundleName).ToString();
	}
}
