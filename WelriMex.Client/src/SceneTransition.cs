using UnityEngine;
using WelriMex.Logic;

/// <summary>
/// Loading screen shown while SceneManager changes scenes: PlayAnimation covers the old scene
/// (isAnimating stays true until it is covered), SetProgressValue follows the loading, and
/// EndAnimation uncovers the new scene and then calls AnimationDone.
/// </summary>
public abstract class SceneTransition : MonoBehaviour
{
	public bool isAnimating = false;

	protected Canvas m_canvas;
	protected LoadingTipData m_loadingTipData;

	protected virtual void Awake()
	{
		m_canvas = GetComponent<Canvas>();
	}

	public void SetLoadingTipData(LoadingTipData loadingTipData)
	{
		m_loadingTipData = loadingTipData;
	}

	public abstract void PlayAnimation();
	public abstract void EndAnimation(System.Action AnimationDone);
	public abstract void SetProgressValue(float progress, string description);

	/// <summary>
	/// Points the loading screen's canvas at the current scene's camera.
	/// </summary>
	public virtual void SetCanvasCamera()
	{
	}
}
