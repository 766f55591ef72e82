/*
 * Fetches a named text asset from one bundle ("logicdata" unless the constructor names another)
 * through the asset downloader singleton, and keeps it in the inherited m_textAsset.
 */
using WelriMex;
using WelriMex.Data;
using UnityEngine;
using PelbeLor.Library;

public class AssetBundleTextLoader : LogicDataTextLoader
{
    public string bundleName;
    public AssetBundleTextLoader()
    {
        bundleName = "logicdata";
    }

    public AssetBundleTextLoader(string bundleName)
    {
        this.bundleName = bundleName;
    }

    public override void LoadTextAsset(string assetBundleName)
    {
        TextAsset textAsset = TMonoSingleton<AssetBundleDownLoader>.Instance.GetAsset<TextAsset>
        (bundleName, string.Format ("{0}", assetBundleName));
        // A missing asset leaves m_textAsset as it was.
        if (null == textAsset) {
            return;
        }

        m_textAsset = textAsset;
    }
}
