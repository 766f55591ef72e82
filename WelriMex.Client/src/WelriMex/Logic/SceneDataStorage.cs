/*
 * Reads the Scene plist into a table keyed by SceneType, describing for each scene its scene name,
 * a preload scene name, asset bundle names, UI entries and initialize method names. Unlike the
 * other storages in this namespace, it passes false to the base Load.
 */
using System;
using System.Collections.Generic;
using WelriMex.Data;

namespace WelriMex.Logic
{
    [System.Serializable]
    public class SceneDataStorage : LogicDataStorageBase
    {
        private const string m_kPlistFileName = "Scene";
        private Dictionary<SceneType, SceneData> m_sceneDataDict;

        public SceneDataStorage(string path)
        {
            Load<SceneDataStorage>(path + m_kPlistFileName, false);
        }

        public Dictionary<SceneType, SceneData> SceneDataDict
        {
            get { return m_sceneDataDict; }
        }

        public override void Load(PList plist)
        {
            m_sceneDataDict = new Dictionary<SceneType, SceneData>();
            foreach (var iter in plist)
            {
                // The integer key is cast to SceneType without a range check, so a number with no
                // matching enum member is still stored.
                SceneType sceneType = (SceneType)int.Parse(iter.Key);
                m_sceneDataDict.Add(sceneType, SceneData.LoadFromPlist((PList)iter.Value));
            }
        }
    }

    [System.Serializable]
    public class SceneData
    {
        public string sceneName;
        public string preloadSceneName;
        public List<string> preloadBundle;
        public List<string> assetBundles;
        public List<string> disposeBundle;
        public List<string> initializeMethods;
        public List<KeyValuePair<UIType, string>> uiList;

        public static SceneData LoadFromPlist(PList plist)
        {
            var sceneData = new SceneData();
            sceneData.sceneName = (string)plist["sceneName"];
            sceneData.preloadSceneName = (string)plist["preloadSceneName"];
            sceneData.preloadBundle = new List<string>();
            sceneData.disposeBundle = new List<string>();
            sceneData.assetBundles = new List<string>();
            var assetBundlePlist = (List<object>)plist["assetBundles"];
            foreach (var assetBundle in assetBundlePlist)
            {
                // Elements are turned into strings with ToString, so non-string array entries are
                // accepted in their text form.
                sceneData.assetBundles.Add(assetBundle.ToString());
            }
            sceneData.uiList = new List<KeyValuePair<UIType, string>>();
            // uiList must be a dictionary whose keys parse as integers and whose values are
            // strings.
            var uiPlist = (PList)plist["uiList"];
            foreach (var iter in uiPlist)
            {
                // Kept as a list rather than a dictionary, so its order follows the plist
                // enumeration; UIType keys are cast without a range check.
                sceneData.uiList.Add(new KeyValuePair<UIType, string>((UIType)int.Parse(iter.Key), (string)iter.Value));
            }
            sceneData.initializeMethods = new List<string>();
            var initializePlist = (List<object>)plist["initializeMethods"];
            foreach (var initialize in initializePlist)
            {
                // Method names keep the array order.
                sceneData.initializeMethods.Add(initialize.ToString());
            }
            return sceneData;
        }
    }
}
