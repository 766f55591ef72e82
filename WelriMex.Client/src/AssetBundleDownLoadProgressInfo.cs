/// <summary>
/// Progress snapshot for an asset bundle download: counts, progress, size and new-version flag.
/// </summary>
public struct AssetBundleDownLoadProgressInfo
{
    public int current;
    public int total;
    public float currentProgress;
    public float currentSize;
    public bool isNewVersion;
}
