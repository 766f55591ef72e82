/*
 * Works as a menu hub screen. Each menu button plays the small-button sound and asks the UI
 * manager to open the mission, story mission, craft item or inventory screen. The close button
 * plays the same sound, hides this screen and raises the closed event.
 */
using UnityEngine;

using static CommonLogic;
using PelbeLor.Library;

/// <summary>
/// Menu hub that opens the mission, story mission, craft and inventory screens; it holds no state
/// of its own.
/// </summary>
public class UIHouse : UIBase
{
    public override void Initialize()
    {
        // No events are subscribed and no data is loaded, so Dispose has nothing to release.
        m_isInitialized = true;
    }

    public override void Dispose()
    {
    }

    public override void Open()
    {
        checkInitialize();

        gameObject.SetActive(true);
    }

    public override void Display(int type = 0)
    {
        base.Display(type);
    }

    /// <summary>
    /// Left empty because the screen shows only fixed buttons with no data to redraw.
    /// </summary>
    public void Refresh()
    {
    }

    public override void Close()
    {
        gameObject.SetActive(false);

        SendClosedEvent();
    }

    public override UIType GetUIType()
    {
        return UIType.kHouse;
    }

    public override bool OnBackPressed()
    {
        return base.OnBackPressed();
    }

    public void OnClickCloseButton()
    {
        TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(
            LobbyAudioClipType.bt_smallButton));

        Close();
    }

    public void OnClickMissionButton()
    {
        TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(
            LobbyAudioClipType.bt_smallButton));

        // This hub does not call Close here, so it stays active while the opened screen is shown.
        TMonoSingleton<UIManager>.Instance.Open(UIType.kMission);
    }

    public void OnClickStoryMissionButton()
    {
        TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(
            LobbyAudioClipType.bt_smallButton));

        TMonoSingleton<UIManager>.Instance.Open(UIType.kStoryMission);
    }

    public void OnClickCraftItemButton()
    {
        TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(
            LobbyAudioClipType.bt_smallButton));        

        TMonoSingleton<UIManager>.Instance.Open(UIType.kCraftItem);
    }

    public void OnClickInventoryButton()
    {
        TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(
            LobbyAudioClipType.bt_smallButton));

        TMonoSingleton<UIManager>.Instance.Open(UIType.kInventory);
    }
}
