/*
 * Base class for popups: it stores a draw depth and a view delegate, turns button clicks into
 * delegate callbacks, and destroys itself while announcing this through a static event. Subclasses
 * route their buttons through buttonClickEvent. A click made before SetViewDelegate only closes
 * the popup, because no callback is set yet.
 */
using UnityEngine;
using UnityEngine.UI;
using PelbeLor.Library;


/// <summary>
/// 팝업 베이스
/// </summary>
public abstract class UIPopupBase : MonoBehaviour, IUIPopUp 
{
	public static event System.Action<IUIPopUp> PopupDestroyedEvent;

	public void SetDepth(int depth)
	{ 
		this.depth = depth;
		SetBackgroundImage();
	}
	
	protected virtual void SetBackgroundImage()
	{
		// Stretches the dim background to 5000 by 5000, far beyond the popup's own size.
		imageBackgroundAlpha.rectTransform.sizeDelta = new Vector2(5000, 5000);
	}

	protected virtual void DisableAlphaBackgroundImage()
	{
		imageBackgroundAlpha.enabled = false;
	}
	
	public int GetDepth()
	{
		return depth;
	}

	public bool IsActive()
	{ 
		return gameObject.activeSelf;
	}
	
	public virtual bool OnBackPressed()
	{
		// With ignoreESCKey set, the back press is reported as handled but the popup stays open.
		if(ignoreESCKey)
		{
			return true;
		}
		
		if (IsActive())
		{
			// Otherwise back acts like the cancel button, index 0, and the popup is destroyed.
			buttonClickEvent(cancelButtonIndex, true);
			return true;
		}
		
		return false;
	}
	
	public void DestroyPopup()
	{
		if (PopupDestroyedEvent != null)
		{
			// Listeners are notified before Destroy, which Unity carries out at the end of the
			// frame.
			PopupDestroyedEvent(this);
		}

		Destroy(gameObject);
	}

	public void SetViewDelegate(PopupViewDelegate popupViewDelegate, bool ignoreESCKey = false)
	{
		this.popupViewDelegate = popupViewDelegate;		
		this.ignoreESCKey = ignoreESCKey;
	}

	protected virtual void buttonClickEvent(int index, bool destroy = true)
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(CommonAudioClip.bt_smallButton));
		if(popupViewDelegate != null && popupViewDelegate.ButtonClicked != null)
		{
			popupViewDelegate.ButtonClicked(index);
		}
		
		if (destroy)
		{
			DestroyPopup();
		}
	}
	
	public const int cancelButtonIndex = 0;

	[SerializeField]
	protected Image imageBackgroundAlpha;
	
	protected int depth;

	protected PopupViewDelegate popupViewDelegate;
	protected bool ignoreESCKey = false;
}
