/*
 * Draws an attendance cell as a localized banner loaded from the "eventbanner" asset bundle and
 * toggles its today marker. The number and isCleared arguments are not used, and Initialize does
 * nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using WelriMex.Logic;
using PelbeLor.Library;

public class UIAttendanceSpecialRewardCell : AttendanceRewardCell
{
    [SerializeField]
    private Image m_imageBanner;
    [SerializeField]
    private GameObject m_objectClearToday;

    public override void Initialize()
    {

    }

    public override void SetAttendanceDayData(int number, AttendanceDayData dayData, bool isCleared, bool isToday)
    {
        string languageCode = LogicDataManager.Instance.StringBagStorage.GetLanguageCode(
            LogicDataManager.Instance.StringBagStorage.CurrentSupportedLanguage);
        // The asset name joins the day's banner name and the current language code with an
        // underscore.
        Sprite sprite = AssetBundleDownLoader.Instance.GetAsset<Sprite>("eventbanner", string.Format("{0}_{1}",
            dayData.banner, languageCode));
        m_imageBanner.EnableSprite(sprite, false);
        
        m_objectClearToday.SetActive(isToday);
    }
}
