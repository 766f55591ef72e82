/*
 * Fills one attendance-event HUD button from an attendance id and its reward result. It first
 * looks up the attendance definition and loads a banner sprite for the current language from the
 * "banner" bundle, sizing the layout to it. It then finds the next day's reward entry and takes
 * that entry's icon by name from the serialized sprite list, falling back to the "item" bundle.
 * SetIcon must run before OnClickIcon, which reuses the stored id, data and result to open the
 * attendance popup.
 */
using WelriMex.Logic;
using PelbeLor.Library;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// HUD에서 출석체크 이벤트 버튼을 표시합니다.
/// </summary>
public class UIAttendanceIcon : MonoBehaviour
{
  #region Private Field
  [SerializeField]
  private Image m_imageIcon;

  [SerializeField]
  private Image m_imageReward;

  [SerializeField]
  private Text m_textRewardAmount;

  [SerializeField]
  private Text m_textRewardAmountShadow;

  [SerializeField]
  private List<Sprite> m_spriteListReward;

  [SerializeField]
  private LayoutElement m_layout;

  [SerializeField]
  private GameObject m_objectRewardDescription;

  private int m_dataId;
  /// <summary>
  /// Kept after SetIcon so the click handler can pass the definition to the popup without looking
  /// it up again.
  /// </summary>
  private AttendanceData m_data;
  private AttendanceRewardResult m_result;
  #endregion Private Field

  public void SetIcon(int attendanceId, AttendanceRewardResult attendanceRewardResult)
  {
    m_dataId = attendanceId;
    m_result = attendanceRewardResult;

    m_data = LogicDataManager.Instance.AttendanceDataStorage.AttendanceDataDict[attendanceId];

    // 띠배너 설정
    // 다운로드가 받아지지 않을 경우에는 이미지를 꺼줌.
    string languageCode = LogicDataManager.Instance.StringBagStorage.GetLanguageCode(LogicDataManager.Instance.StringBagStorage.CurrentSupportedLanguage);
    // The asset name is promo_img, an underscore and the language code, so promo_img "event" with
    // code "ko" requests "event_ko".
    Sprite banner = AssetBundleDownLoader.Instance.GetAsset<Sprite>("banner", string.Format("{0}_{1}", m_data.promo_img, languageCode));
    if (null != banner)
    {
      m_imageIcon.EnableSprite(banner);

      // The preferred size copies the sprite's rect, so the HUD slot takes the banner's own pixel
      // size.
      m_layout.preferredWidth = banner.rect.width;
      m_layout.preferredHeight = banner.rect.height;
    }
    else
    {
      m_imageIcon.DisableSprite();
    }

    // 리워드 보상 이미지 및 수량
    AttendanceDayData dayData;
    // The stored day is offset by one before the lookup, so day 2 reads the entry with key 3; with
    // no entry, the reward image and texts keep their previous state.
    if (m_data.dayData.TryGetValue((int)attendanceRewardResult.attendance.day + 1, out dayData))
    {
      bool isSearchFromSpriteList = false;
      if (false == string.IsNullOrEmpty(dayData.hud_icon))
      {
        // Matching is by exact sprite name against hud_icon, and the first match wins.
        for (int i = 0; m_spriteListReward.Count > i; i++)
        {
          if (dayData.hud_icon == m_spriteListReward[i].name)
          {
            m_imageReward.EnableSprite(m_spriteListReward[i], true);

            // 보상양이 1 이하일 경우에는 수량을 표시하지 않음.
            if (1 < dayData.reward_value)
            {
              m_textRewardAmount.text = dayData.reward_value.ToString();
              m_textRewardAmountShadow.text = dayData.reward_value.ToString();
            }

            isSearchFromSpriteList = true;
            break;
          }
        }
      }

      // 별도의 스프라이트가 없을 경우 아이템에 포함됨.
      if (false == isSearchFromSpriteList)
      {
        // Both amount texts are blanked before the bundle lookup, so a reward of 1 or less, or an
        // empty hud_icon, shows no count.
        m_textRewardAmount.text = string.Empty;
        m_textRewardAmountShadow.text = string.Empty;

        if (false == string.IsNullOrEmpty(dayData.hud_icon))
        {
          Sprite rewardSprite = AssetBundleDownLoader.Instance.GetAsset<Sprite>("item", dayData.hud_icon);

          m_imageReward.EnableSprite(rewardSprite);

          // 보상양이 1 이하일 경우에는 수량을 표시하지 않음.
          if (1 < dayData.reward_value)
          {
            m_textRewardAmount.text = dayData.reward_value.ToString();
            m_textRewardAmountShadow.text = dayData.reward_value.ToString();
          }
        }
        else
        {
          // An entry with no hud_icon hides the reward image.
          m_imageReward.DisableSprite();
        }
      }
    }
  }

  /// <summary>
  /// 출석체크 일반 이벤트에 대한 클릭 처리.
  /// </summary>
  public void OnClickIcon()
  {
    UIPopupManager popupController = UIManager.Instance.PopupController;
    // The popup receives the raw day from the result, without the +1 offset used for the reward
    // lookup.
    popupController.DisplayAttendancePopupForOnce(m_dataId, m_data, (int)m_result.attendance.day, false);
  }
}
