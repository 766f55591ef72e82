/*
 * Provides the shared load path for the storage classes: choose a text loader, read a TextAsset by
 * path, parse its bytes as XML into a PList, and hand that to the subclass's Load(PList).
 */
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using UnityEngine;
using WelriMex.Data;

namespace WelriMex.Logic {
	[System.Serializable]
	public abstract class LogicDataStorageBase : ILogicDataStorage
	{
		public static string m_dataVersion;

		protected bool m_useAssetBundle;
		
		public void Load<T>(string path, bool useAssetBundle = true) where T : class
		{
			m_useAssetBundle = useAssetBundle;
			Load(path);
		}

		public void Load(string path)
		{
			LogicDataTextLoader loader;
			// 데이터 에셋 번들을 쓸 꺼냐?
			if(m_useAssetBundle) 
			{
				loader = new AssetBundleTextLoader();
			} else {
				loader = new ResourcesTextLoader();
			}
			
			// loadTextAsset reads m_textAsset right after this call, so it must be set by then; a
			// null asset throws NullReferenceException at textAsset.bytes.
			loader.LoadTextAsset(path);
			loadTextAsset(loader.m_textAsset);
		}

		protected void loadTextAsset(TextAsset textAsset)
		{
			MemoryStream memoryStream = new MemoryStream(textAsset.bytes);
			XmlReaderSettings settings = new XmlReaderSettings();
					
			// Plist XML normally carries a DOCTYPE, which ProhibitDtd would reject; the null
			// resolver stops the reader from fetching the DTD that the DOCTYPE references.
			settings.ProhibitDtd = false;
			settings.XmlResolver = null;
			Load(new PList(XmlReader.Create(memoryStream,settings)));
		}

		public abstract void Load (PList plist);
	}
}

public abstract class LogicDataTextLoader
{
	public TextAsset m_textAsset;
	public abstract void LoadTextAsset(string fileName);
}
