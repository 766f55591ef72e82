/*
 * Shows a notification by loading a prefab from a resource path and instantiating its component at
 * the anchored origin under the UI parent. It then fills the component with the supplied data,
 * marks itself displayed, starts the slide-in animation and plays a sound effect.
 */
using UnityEngine;
using UnityEngine.UI;


using PelbeLor.Library;

public class DefaultNotification : DCNotification {
    private DefaultNotificationComponent m_component;
    private DCNotificationData m_data;

    public DefaultNotification( DCNotificationData data ) {
        // Links the data back to this notification, so the component's displayed and closed
        // callbacks receive this object.
        data.notification = this;
        m_data = data;
    }

    public override void Display( Transform uiParent ) {
        // This must run first, because the following lines use m_component.
        generateComponent( uiParent );
        m_component.SetDCNotificationData( m_data );
        m_isDisplaying = true;
        m_component.DisplayAnimation();
        TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.fx_soulTouch));
    }

    protected override void generateComponent ( Transform uiParent ) {
        GameObject prefab = TMonoSingleton<ResourceManager>.Instance.Load<GameObject>("Prefabs/DefaultNotification Prefab");
        m_component = InstantiationHelper.Instantiate<DefaultNotificationComponent> ( prefab, uiParent, false );
        m_component.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
    }
}
