/*
 * Scene transition that shows a language-specific tutorial tip image with a progress bar,
 * adjusting the layer camera in game and PvP scenes.
 */
using UnityEngine;
using UnityEngine.UI;
using PelbeLor.Library;

public class SceneTransitionTutorialTip : SceneTransition
{
	[SerializeField]
	private Text m_textLoadingProgress = null;
	[SerializeField]
	private Text m_textLoadingProgressShadow = null;
	[SerializeField]
	private Slider m_sliderProgress = null;
	[SerializeField]
	private Image m_imageLoadingTip = null;

	public override void SetProgressValue (float progress, string description)
	{
		m_sliderProgress.value = progress;

		string percentageString = string.Format ("{0:P0}", progress);
		m_textLoadingProgress.text = percentageString;
		m_textLoadingProgressShadow.text = percentageString;
	}

	public override void PlayAnimation ()
	{
		string language = LogicDataManager.Instance.StringBagStorage.GetLanguageCode( LogicDataManager.Instance.StringBagStorage.CurrentSupportedLanguage);
		// The sprite name joins the tip's resource name and the language code with an underscore:
		// resource R and code C give "R_C" from the "loadingtip" bundle.
		m_imageLoadingTip.EnableSprite (
			TMonoSingleton<AssetBundleDownLoader>.Instance.GetAsset<Sprite>("loadingtip", string.Format("{0}_{1}", m_loadingTipData.resource,language)),
			true,
			1,
			1
		);
	}

	public override void SetCanvasCamera ()
	{
		if (m_canvas != null) 
		{
			if (SceneManager.Instance.CurrentScene == SceneType.kGame
				|| SceneManager.Instance.CurrentScene == SceneType.kPvP)
			{
				Camera camera = CommonDCUILogic.FindCameraForLayer(gameObject.layer);
				// While loading in game or PvP, the camera uses orthographic size 5; EndAnimation
				// sets it back to perspective.
				camera.orthographic = true;
				camera.orthographicSize = 5.0f;
				m_canvas.worldCamera = camera;
			} else {
				m_canvas.worldCamera = CommonDCUILogic.FindCameraForLayer(gameObject.layer);
			}
		}
	}

	public override void EndAnimation (System.Action AnimationDone)
	{
		if (SceneManager.Instance.CurrentScene == SceneType.kGame
			|| SceneManager.Instance.CurrentScene == SceneType.kPvP)
		{
			Camera camera = CommonDCUILogic.FindCameraForLayer(gameObject.layer);
			camera.orthographic = false;
		}
		// There is no closing animation: the callback runs within this call, after the camera is
		// reverted.
		AnimationDone.Invoke ();
	}
}
