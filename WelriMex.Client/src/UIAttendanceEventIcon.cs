/*
 * Shows one attendance event as a clickable banner. SetIcon looks up the attendance data by id and
 * loads a banner sprite for the current language from the "banner" asset bundle. It sizes the
 * layout element to that sprite and writes the localized event name into a text and its shadow.
 * OnClickIcon opens the attendance popup from the id, data and reward result that SetIcon stored,
 * so SetIcon must run before any click.
 */
using WelriMex.Logic;
using PelbeLor.Library;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIAttendanceEventIcon : MonoBehaviour
{
	[SerializeField]
	private Image m_imageIcon;

    [SerializeField]
    private Text m_text;
    [SerializeField]
    private Text m_textShadow;

	[SerializeField]
	private List<Sprite> m_spriteListIcon;

    [SerializeField]
    private LayoutElement m_layout;

    private int m_dataId;
    private AttendanceData m_data;
    private AttendanceRewardResult m_result;

    public void SetIcon(int attendanceId, AttendanceRewardResult attendanceRewardResult)
	{
        m_dataId = attendanceId;
        m_result = attendanceRewardResult;
        // Indexing the dictionary directly throws KeyNotFoundException if the id has no attendance
        // entry.
        m_data = TMonoSingleton<LogicDataManager>.Instance.AttendanceDataStorage.AttendanceDataDict[attendanceId];


        string languageCode = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetLanguageCode(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.CurrentSupportedLanguage);
        // The asset name is promo_img, an underscore, then the language code, so a promo image
        // "event01" with code "en" asks for "event01_en".
        Sprite sprite = TMonoSingleton<AssetBundleDownLoader>.Instance.GetAsset<Sprite>("banner", string.Format("{0}_{1}", m_data.promo_img, languageCode));

        if (null != sprite)
        {
            m_imageIcon.EnableSprite(sprite);
            // The preferred size follows the sprite's pixel rect, so the layout keeps the banner
            // at its native size; when no sprite is found, the size from any earlier call is left
            // unchanged.
            m_layout.preferredWidth = sprite.rect.width;
            m_layout.preferredHeight = sprite.rect.height;
        }
        else
        {
            m_imageIcon.DisableSprite();
        }

        string assetName = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(m_data.name);

        m_text.text = assetName;
        m_textShadow.text = assetName;
    }

    public void OnClickIcon()
    {
        // The attendance day is read from the stored reward result, so m_result must be non-null
        // by the time the icon is clicked.
        UIManager.Instance.PopupController.DisplayAttendancePopupForOnce(m_dataId, m_data, (int)m_result.attendance.day, false, null);
    }
}
