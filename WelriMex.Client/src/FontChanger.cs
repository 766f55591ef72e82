/*
 * Applies one shared font, held in the static FontFile, to a Text and nudges the text vertically
 * after the swap. The static setters pick FontFile from Resources, the built-in Arial or an asset
 * bundle chosen by language. Start copies whatever FontFile holds at that moment, and later
 * changes reach existing texts only through UpdateFontFile. Start records the original anchored Y
 * and height first, so RepositionText always offsets from those stored values rather than adding
 * to earlier shifts.
 */
using PelbeLor;
using PelbeLor.Library;
using UnityEngine.UI;
using UnityEngine;
using WelriMex.Logic;

[RequireComponent(typeof(Text))]
public class FontChanger : MonoBehaviour {
    public const string defaultFontFileName = "BMDOHYEON_ttf";
    private Text m_text;
    private float m_defaultPositionY;
    private float m_defaultSizeY;
    [SerializeField]
    private bool m_useRepositionText = true;
    public static Font FontFile;

    void Start() {
        m_text = GetComponent<Text>();
        m_defaultPositionY = m_text.rectTransform.anchoredPosition.y;
        m_defaultSizeY = m_text.rectTransform.sizeDelta.y;
        UpdateFontFile();
        RepositionText();
    }

    public void UpdateFontFile() {
        m_text.font = FontFile;
    }

    public void RepositionText() {
        // Skipped for texts nested under another Text or a ContentSizeFitter, and for rects
        // stretched on both axes.
        if (!m_useRepositionText) {
            return;
        }

        if (null != transform.parent) {
            if (null != transform.parent.GetComponent<Text>()) {
                return;
            }
            if (null != transform.parent.GetComponent<ContentSizeFitter>()) {
                return;
            }
        }

        float adjustmentValue = 3.0f;
        RectTransform rectTransform = m_text.rectTransform;

        if (0f == rectTransform.anchorMin.x && 1f == rectTransform.anchorMax.x && 0f == rectTransform.anchorMin.y && 1f == rectTransform.anchorMax.y) {
            return;
        }

        // Vertically stretched rects move down 3 and grow 3 taller, e.g. a stored Y of 10 and
        // height of 40 become 7 and 43; other rects only move up 3, to 13.
        if (0f == rectTransform.anchorMin.y && 1f == rectTransform.anchorMax.y) {
            rectTransform.anchoredPosition = new Vector2(rectTransform.anchoredPosition.x, m_defaultPositionY - adjustmentValue);
            rectTransform.sizeDelta = new Vector2(rectTransform.sizeDelta.x, m_defaultSizeY + adjustmentValue);
        }
        else {
            rectTransform.anchoredPosition = new Vector2(rectTransform.anchoredPosition.x, m_defaultPositionY + adjustmentValue);
        }
    }

    public static void SetDefaultFontFile() {
        FontFile = Resources.Load<Font>(defaultFontFileName);
    }

    public static void SetArialFontFile() {
        FontFile = Resources.GetBuiltinResource(typeof(Font), "Arial.ttf") as Font;
    }

    public static void ChangeFontFile(SupportLanguage sl) {
        // Languages other than Japanese and Traditional Chinese fall back to the Simplified
        // Chinese bundle.
        if (sl == SupportLanguage.kJapanese) {
            FontFile = TMonoSingleton<AssetBundleDownLoader>.Instance.GetAsset<Font>("font_ja", "NotoSansCJKjp-Regular");
        }
        else if (sl == SupportLanguage.kChineseCn) {
            FontFile = TMonoSingleton<AssetBundleDownLoader>.Instance.GetAsset<Font>("font_cn", "NotoSansCJKsc-Black");
        }
        else if (sl == SupportLanguage.kChineseTw) {
            FontFile = TMonoSingleton<AssetBundleDownLoader>.Instance.GetAsset<Font>("font_tw", "NotoSansCJKtc-Black");
        }
        else {
            FontFile = TMonoSingleton<AssetBundleDownLoader>.Instance.GetAsset<Font>("font_cn", "NotoSansCJKsc-Black");
        }
    }
}
