/*
 * Main shop screen that shows and hides its own GameObject and sends button presses to other
 * screens through UIManager, playing the same small-button sound first. Open runs checkInitialize
 * before activating the view. Close hides the view and then sends the closed event. Initialize
 * only sets the flag, so nothing else is prepared here.
 */
using UnityEngine;
using UnityEngine.UI;
using WelriMex.Logic;
using WelriMex.Data;
using DCClient;
using PelbeLor.Library;

public class UIShop : UIBase
{
    public UIShop() { }

    public override void Initialize()
    {
        m_isInitialized = true;
    }

    public override void Dispose()
    {
    }

    public override void Open()
    {
        checkInitialize();
        // Activation comes after checkInitialize, so the view is never shown before the
        // initialized state is settled.
        gameObject.SetActive(true);
    }

    public override void Display(int type = 0)
    {
        base.Display(type);
    }

    public override void Close()
    {
        gameObject.SetActive(false);
        // The event is sent after deactivation, so the GameObject is already inactive when it goes
        // out.
        SendClosedEvent();
    }

    public override bool OnBackPressed()
    {
        return base.OnBackPressed();
    }

    public override UIType GetUIType()
    {
        return UIType.kShop;
    }

    public void OnClickCloseViewButton()
    {
        SoundManager.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
        Close();
    }

    public void OnClickMainViewCloseButton()
    {
        SoundManager.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
        Close();
    }

    public void OnClickMainViewCurrencyShopButton()
    {
        SoundManager.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
        // The currency and package buttons open the same kCurrency screen, with argument 2 here
        // and 0 for packages.
        UIManager.Instance.Open(UIType.kCurrency, 2);
    }

    public void OnClickMainViewNormalShopButton()
    {
        SoundManager.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
        UIManager.Instance.Open(UIType.kBlackMarket, 0);
    }

    public void OnClickMainViewPackageShopButton()
    {
        SoundManager.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
        UIManager.Instance.Open(UIType.kCurrency, 0);
    }   
}
