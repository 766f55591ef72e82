/*
 * Shows one active buff on the HUD and removes itself after the buff expires. SetBuffInfo takes
 * the icon from the "skillicon" bundle, builds the effect text, starts a countdown coroutine and
 * hides the description view. The coroutine updates both timer texts each frame, clears them when
 * time runs out, and destroys the object five seconds later. OnPressed and OnClicked show and hide
 * the description view, which mirrors the effect and timer text.
 */
using WelriMex.Logic;
using PelbeLor.Library;
using System.Collections;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// HUD에서 활성화된 버프 정보를 표시합니다.
/// </summary>
public class UIBuffIcon : MonoBehaviour
{
  #region Private Field
  [SerializeField]
  private Image m_imageBuffIcon;

  [SerializeField]
  private Text m_textEffect;

  [SerializeField]
  private Text m_textRemainingTime;

  [SerializeField]
  private Text m_textRemainingTimeInDescriptionView;

  [SerializeField]
  private Text m_textDescription;

  [SerializeField]
  private GameObject m_objectDescriptionView;

  private BuffInfo m_buffInfo;
  #endregion Private Field

  /// <summary>
  /// 버프정보.
  /// </summary>
  public void SetBuffInfo(BuffInfo buffInfo)
  {
    m_buffInfo = buffInfo;

    // 아이콘.
    m_imageBuffIcon.EnableSprite(AssetBundleDownLoader.Instance.GetAsset<Sprite>("skillicon", buffInfo.icon));

    // 효과.
    StringBuilder effectStringBuilder = new StringBuilder();
    effectStringBuilder.Append(buffInfo.buffId);
    effectStringBuilder.AppendFormat(" - {0}", buffInfo.value);
    // valueType 1 adds no suffix, and any other value appends "%", so buffId 7, value 20 and
    // valueType 2 give "7 - 20%".
    effectStringBuilder.Append(buffInfo.valueType == 1 ? string.Empty : "%");

    setEffect(effectStringBuilder.ToString());

    // 남은 시간은 코루틴으로 체크.
    StartCoroutine("checkRemainingTime", buffInfo.expireDateTimestamp);

    displayDescriptionView(false);
  }

  private IEnumerator checkRemainingTime(long expireDateTimestamp)
  {
    // The clock is read only once, and later frames subtract Time.deltaTime; an already past
    // timestamp skips the loop and goes straight to expiry.
    System.TimeSpan remainData = WelriMex.Data.TimeUtility.GetTimeFromTimestamp(expireDateTimestamp) - System.DateTime.UtcNow;

    double remainingSecond = remainData.TotalSeconds;

    while(0 < remainingSecond)
    {
      setRemainingTime(remainingSecond);

      remainingSecond -= Time.deltaTime;

      yield return null;
    }

    displayExpiredMessage();

    yield return new WaitForSeconds(5.0f);

    // 버프 남은 시간이 종료되면 오브젝트 파기.
    Destroy(gameObject);
  }

  private void setRemainingTime(double remainingSeconds)
  {
    // The cast truncates, and "n0" adds group separators, so 3725.8 seconds shows as "3,725" under
    // a culture that uses commas.
    long integerRemain = (long)remainingSeconds;
    m_textRemainingTime.text = integerRemain.ToString("n0");
    m_textRemainingTimeInDescriptionView.text = integerRemain.ToString("n0");
  }

  /// <summary>
  /// 남은 시간이 만료되었을 때
  /// </summary>
  private void displayExpiredMessage()
  {
    m_textRemainingTime.text = string.Empty;
    m_textRemainingTimeInDescriptionView.text = string.Empty;
  }

  private void setEffect(string description)
  {
    m_textEffect.text = description;
    m_textDescription.text = description;
  }

  private void displayDescriptionView(bool display)
  {
    m_objectDescriptionView.SetActive(display);
  }

  #region UI 동작.

  /// <summary>
  /// UI(EventTrigger) : 버프정보를 누르면 설명 뷰를 표시.
  /// </summary>
  public void OnPressed()
  {
    displayDescriptionView(true);
  }

  public void OnClicked()
  {
    // Plays the small button sound, then hides the description view.
    SoundManager.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
    displayDescriptionView(false);
  }

  #endregion UI 동작.
}
