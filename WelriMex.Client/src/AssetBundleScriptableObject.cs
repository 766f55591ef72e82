using UnityEngine;

/// <summary>
/// Names of the asset bundles that screens fetch by enum rather than by string.
/// </summary>
public class AssetBundleScriptableObject : ScriptableObject
{
	public enum AssetBundleNames
	{
		skillicon,
	}
}
