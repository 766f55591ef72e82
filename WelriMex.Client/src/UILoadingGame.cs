/*
 * Holds the loading scene's UI pieces: a reading-data percent label, an animated connecting-server
 * label, and asset download notice and progress popups with a slider and a count text mirrored
 * into a shadow text.
 */
using AssetBundles;
using WelriMex.Logic;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using PelbeLor.Library;

public class UILoadingGame : MonoBehaviour {

    [SerializeField]
    private Text        m_textReadingData;
    [SerializeField]
    private Text        m_textConnectingServer;

    [SerializeField]
    private GameObject  m_objectAssetDownloadNotiPopup;
    [SerializeField]
    private GameObject  m_objectAssetDownloadProgressPopup;
    [SerializeField]
    private Slider      m_slider;
    [SerializeField]
    private Text        m_textProgress;
    [SerializeField]
    private Text        m_textProgressShadow;

    public void DisplayReadingDataProgress(bool display) {
        m_textReadingData.enabled = display;
    }

    public void EnableConnectingServerText(bool enable) {
        // Any running animation is stopped first, so enabling twice never leaves two animations
        // writing the same label.
        StopCoroutine("PlayConnectingServerTextAnimation");

        if (enable) {
            StartCoroutine("PlayConnectingServerTextAnimation");
        }

        m_textConnectingServer.enabled = enable;
    }

    /// <summary>
    /// Cycles the three dotted texts every 0.5 seconds forever; it ends only when stopped by name
    /// in EnableConnectingServerText.
    /// </summary>
    IEnumerator PlayConnectingServerTextAnimation() {
        string[] messages = new string[] { "Connecting server.", "Connecting server..", "Connecting server..." };
        WaitForSeconds delay = new WaitForSeconds(0.5f);
        int messageIndex = 0;

        while(true) {
            m_textConnectingServer.text = messages[messageIndex];
            yield return delay;
            messageIndex = (messageIndex + 1) % messages.Length;
        }
    }

    public void SetReadingDataProgress(string description, float value) {
        // The description argument is ignored; only the value is shown, truncated to a whole
        // percent, e.g. 0.999 shows 99%.
        m_textReadingData.text = string.Format("{0}%", (int)(value * 100));
    }

    public void DisplayAssetDownloadNotiPopup(bool display) {
        m_objectAssetDownloadNotiPopup.SetActive(display);
    }

    public void DisplayAssetDownloadProgressPopup(bool display) {
        m_objectAssetDownloadProgressPopup.SetActive(display);
    }

    public void SetAssetDownloadCount(int current, int total) {
        var progress = string.Format("{0}/{1}", current, total);

        m_textProgress.text = progress;
        m_textProgressShadow.text = progress;
    }

    public void SetAssetDownloadProgressPopupSlider(float progress) {
        m_slider.value = progress;
    }
}
