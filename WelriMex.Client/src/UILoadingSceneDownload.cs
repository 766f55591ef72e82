/*
 * Download screen shown while new asset bundles download: it pages through a storytelling sequence
 * with dialog, background image, optional fade transitions and a 10-second auto-advance, while
 * DrawProgress updates the progress bar. Initialized and DisplayDownloadUI must run before
 * DrawProgress or any button handler, since they read the loaded story data. Once DrawProgress
 * sees loaded equal total and the last page is shown, the Start button or a tap on the image
 * invokes the action given to SetTaskDoneAction.
 */
using PelbeLor.Library;
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class UILoadingSceneDownload : MonoBehaviour {

    [SerializeField]
    private Slider              m_sliderProgress;
    [SerializeField]
    private Text                m_textProgress;
    [SerializeField]
    private Text                m_textProgressShadow;
    [SerializeField]
    private Text                m_textDialog;
    [SerializeField]
    private Text                m_textDialogShadow;
    [SerializeField]
    private GameObject          m_objectLeftButton;
    [SerializeField]
    private GameObject          m_objectRightButton;
    [SerializeField]
    private GameObject          m_objectSkipButton;
    [SerializeField]
    private GameObject          m_objectStartButton;
    [SerializeField]
    private Image               m_imageBackground;
    [SerializeField]
    private Image               m_imageFadeInOut;

    private Action              m_taskDone;

    private bool                m_downloadDone;

    private WelriMex.Logic.DownloadStoryTellingData
                                m_downloadStoryTellingData;
    private int                 m_currentDetailIndex;

    public void SetTaskDoneAction(Action taskDone) {
        m_taskDone = taskDone;
    }

    public void Initialized() {
        GetComponent<Canvas>().worldCamera = CommonDCUILogic.FindCameraForLayer(gameObject.layer);

        m_downloadDone = false;
        m_sliderProgress.value = 0.0f;
        m_textProgress.text = string.Empty;
        m_textProgressShadow.text = string.Empty;
    }

    /// <summary>
    /// currentAssetSize of -1 shows only percent and counts; above 1024 it is divided by 1024 and
    /// labelled mb, otherwise labelled kb, e.g. progress 0.5, size 2048, 3 of 10 gives about 50%
    /// [1/2mb] (3/10).
    /// </summary>
    public void DrawProgress(float progress, float currentAssetSize, int loaded, int total) {
        m_sliderProgress.value = progress;
        if(currentAssetSize == -1) {
            string progressString = string.Format("{0:P0} ({1}/{2})", progress, loaded, total);

            m_textProgress.text = progressString;
            m_textProgressShadow.text = progressString;
        }
        else if (currentAssetSize > 1024) {
            currentAssetSize = currentAssetSize / 1024f;

            string progressString = string.Format("{0:P0} [{3:0}/{4:0}mb] ({1}/{2})", progress, loaded, total, currentAssetSize * progress, currentAssetSize);

            m_textProgress.text = progressString;
            m_textProgressShadow.text = progressString;
        }
        else {
            string progressString = string.Format("{0:P0} [{3:0}/{4:0}kb] ({1}/{2})", progress, loaded, total, currentAssetSize * progress, currentAssetSize);

            m_textProgress.text = progressString;
            m_textProgressShadow.text = progressString;
        }

        // Marks the download done when every item is loaded, then hides the slider and shadow text
        // and refreshes the buttons so Skip or Start can appear.
        m_downloadDone = (loaded == total);

        if (m_downloadDone) {
            m_sliderProgress.gameObject.SetActive(false);
            m_textProgressShadow.gameObject.SetActive(false);

            setArrowButtons();
        }
    }

    /// <summary>
    /// Loads the story by id, plays its background music by parsing the sound name into
    /// CommonAudioClip, and shows page 0, using that page for its own fade decision.
    /// </summary>
    public void DisplayDownloadUI(int startDownloadStoryTellingDataId) {
        m_downloadStoryTellingData = LogicDataManager.Instance.DownloadStoryTellingDataStorage.DownloadStoryTellingDataDict[startDownloadStoryTellingDataId];
        SoundManager.Instance.PlayBGM(DCAudioClipBox.GetAudioClip((CommonAudioClip)Enum.Parse(typeof(CommonAudioClip), m_downloadStoryTellingData.sound)), 1.0f, 0.7f);

        m_currentDetailIndex = 0;
        var detailData = m_downloadStoryTellingData.detailDataList[m_currentDetailIndex];
        setDetailData(detailData, detailData);
    }

    public void OnClickLeftArrowButton() {
        // The fade decision uses the page being left, so a page_type 2 page fades both when it is
        // entered forward and when it is left backward.
        var detailDataForFadeInOut = m_downloadStoryTellingData.detailDataList[m_currentDetailIndex];

        // Relies on the left button being shown only when the index is above 0.
        --m_currentDetailIndex;
        var detailData = m_downloadStoryTellingData.detailDataList[m_currentDetailIndex];

        setDetailData(detailData, detailDataForFadeInOut);
    }

    public void OnClickRightArrowButton() {
        ++m_currentDetailIndex;
        var detailData = m_downloadStoryTellingData.detailDataList[m_currentDetailIndex];

        setDetailData(detailData, detailData);
    }

    /// <summary>
    /// A page_type 2 source page fades over effect_duration milliseconds, e.g. 800 gives 0.4
    /// seconds in and 0.4 out, and the new content is drawn at full cover; otherwise it is drawn at
    /// once. Buttons and the auto-advance timer are reset on every page change.
    /// </summary>
    private void setDetailData(WelriMex.Logic.DownloadStoryTellingDetailData detailData, WelriMex.Logic.DownloadStoryTellingDetailData DetailDataForFadeInOut) {
        if (DetailDataForFadeInOut.page_type == 2) {
            StartCoroutine(FadeInOut(DetailDataForFadeInOut.effect_duration * 0.001f, () => {
                drawUI(detailData);
            }));
        }
        else {
            drawUI(detailData);
        }

        setArrowButtons();
        playAutoSkipTimer();
    }

    private void drawUI(WelriMex.Logic.DownloadStoryTellingDetailData detailData) {
        
        setDialog(LogicDataManager.Instance.StringBagStorage.GetString(detailData.dialog));
        
        setBackgroundImage(detailData.image);
    }

    private void setDialog(string dialog) {
        m_textDialog.text = dialog;
        m_textDialogShadow.text = dialog;
    }

    private void setBackgroundImage(string imageName) {
        m_imageBackground.EnableSprite(ResourceManager.Instance.Load<Sprite>(string.Format("Sprites/Prologue/{0}", imageName)));
    }

    /// <summary>
    /// With 5 pages, index 0 hides Left and index 4 hides Right; Skip shows only after the download
    /// is done on pages before the last, and Start only after it is done on the last page.
    /// </summary>
    private void setArrowButtons() {
        m_objectLeftButton.SetActive(m_currentDetailIndex > 0);
        m_objectRightButton.SetActive(m_currentDetailIndex < m_downloadStoryTellingData.detailDataList.Count - 1);
        m_objectSkipButton.SetActive(m_downloadDone && m_currentDetailIndex < m_downloadStoryTellingData.detailDataList.Count - 1);
        m_objectStartButton.SetActive(m_downloadDone && m_currentDetailIndex == m_downloadStoryTellingData.detailDataList.Count - 1);
    }

    /// <summary>
    /// The overlay catches raycasts during the fade so clicks cannot change page mid-transition;
    /// alpha rises from its current value to 1, the callback swaps content while covered, then
    /// alpha falls back to 0.
    /// </summary>
    IEnumerator FadeInOut(float duration, Action fadeInDone) {
        m_imageFadeInOut.raycastTarget = true;

        var color = m_imageFadeInOut.color;
        float durationForFadeIn = duration * 0.5f;
        float durationForFadeOut = duration * 0.5f;

        while (color.a < 1f) {
            color.a += Time.deltaTime / durationForFadeIn;
            m_imageFadeInOut.color = color;
            yield return null;
        }

        if (fadeInDone != null) {
            fadeInDone();
        }

        while (color.a > 0f) {
            color.a -= Time.deltaTime / durationForFadeOut;
            m_imageFadeInOut.color = color;
            yield return null;
        }

        m_imageFadeInOut.raycastTarget = false;
    }

    /// <summary>
    /// Restarting by name means each page change resets the 10-second wait instead of stacking
    /// timers.
    /// </summary>
    private void playAutoSkipTimer() {
        StopCoroutine("autoSkipTimer");
        StartCoroutine("autoSkipTimer");
    }

    /// <summary>
    /// Advancing goes through setDetailData, which restarts this timer, so pages move on every 10
    /// seconds until the last page hides the right button.
    /// </summary>
    IEnumerator autoSkipTimer() {
        yield return new WaitForSeconds(10f);
        if (m_objectRightButton.activeSelf) {
            OnClickRightArrowButton();
        }
    }

    public void OnClickImageButton() {
        // On the last page with the download done a tap finishes the task; otherwise it advances
        // when a next page exists.
        if( (m_currentDetailIndex == m_downloadStoryTellingData.detailDataList.Count - 1) && m_downloadDone) {
            if (m_taskDone != null) {
                m_taskDone();
            }
        }
        else if(m_objectRightButton.activeSelf) {
            OnClickRightArrowButton();
        }
    }

    public void OnClickSkipButton() {
        // Jumps to the last page, whose own page_type decides whether the jump fades.
        m_currentDetailIndex = m_downloadStoryTellingData.detailDataList.Count - 1;
        var detailData = m_downloadStoryTellingData.detailDataList[m_currentDetailIndex];
        setDetailData(detailData, detailData);
    }

    public void OnClickStartButton() {
        // Does nothing before the download is done or when no task-done action was set.
        if (m_downloadDone && (m_taskDone != null) ) {
            m_taskDone();
        }
    }
}
