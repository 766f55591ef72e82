/*
 * Loads a text asset from Resources under "LogicData/", so path "skill" reads "LogicData/skill"; a
 * missing asset keeps the earlier m_textAsset.
 */
using UnityEngine;

public class ResourcesTextLoader : LogicDataTextLoader
{
    public ResourcesTextLoader() : base()
    {
    }

    public override void LoadTextAsset(string path)
    {
        TextAsset textAsset = Resources.Load<TextAsset>(string.Format("LogicData/{0}", path));
        if (null == textAsset)
        {
            return;
        }
        m_textAsset = textAsset;
    }
}
