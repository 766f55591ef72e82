using UnityEngine;
using System;
using PelbeLor.Library;
using WelriMex.Logic;
using WelriMex.Network;
public class BattleComicsIcon : MonoBehaviour
{
    DateTime m_eventStartTime;
    DateTime m_eventEndTime;
    void Awake()
    {
        // The event window is written in server-local hours; subtracting the offset (read as
        // hours) turns it into UTC for comparison with DateTime.UtcNow. For example, an offset of
        // 9 moves a 15:00 start to 06:00.
        int svrOffset = LogicDataManager.Instance.GlobalValueDataStorage.GlobalValueData.time_offset;
        m_eventStartTime = new DateTime(2017, 3, 30, 15, 0, 0);
        m_eventEndTime = new DateTime(2017, 4, 16, 23, 59, 59);
        m_eventStartTime = m_eventStartTime.AddHours(-1 * svrOffset);
        m_eventEndTime = m_eventEndTime.AddHours(-1 * svrOffset);
        // Visibility is decided only here, once per Awake, so an icon that is already showing
        // stays visible after the window closes.
        checkEnableIcon();
    }
    void checkEnableIcon()
    {
        // The start is inclusive and the end is exclusive.
        gameObject.SetActive(DateTime.UtcNow >= m_eventStartTime && DateTime.UtcNow < m_eventEndTime);
    }
    public void OnClickButton()
    {
        SoundManager.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
        // The window is checked again because the icon can still be visible after the event has
        // ended.
        if (DateTime.UtcNow >= m_eventStartTime && DateTime.UtcNow < m_eventEndTime)
        {
            var request = new BattleComicsCouponRequest();
            request.deviceId = SystemInfo.deviceUniqueIdentifier;
            // The loading indicator is hidden on both success and error, so neither path leaves it
            // on screen.
            NetworkManager.Instance.RequestMessage<BattleComicsCouponRequest, BattleComicsCouponResult>(request, (result) => {
                displayResultCouponPopup(result.coupon);
                UIIndicator.Display(false);
            }, (error) => {
                UIIndicator.Display(false);
            });
        }
        else
        {
            // A click outside the window sends no request and only shows the event-finished
            // message.
            UIDescriptionText.Instance.AddMessage(LogicDataManager.Instance.StringBagStorage.GetString("message_eventfinished"));
         }
    }
    void displayResultCouponPopup(string coupon)
    {
        UIManager.Instance.PopupController.DisplayBattleComicsCouponPopup(coupon);
    }
}
