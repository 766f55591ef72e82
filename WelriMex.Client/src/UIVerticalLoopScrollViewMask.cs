/*
 * Adds two edge shade strips to a looping vertical scroll view and shows each strip only while
 * there is content beyond that edge. Awake loads one prefab twice, then sizes and places the
 * strips at the top and bottom of the scroll rect, and starts with the top strip hidden. The
 * scroll value listener is attached only while the component is enabled.
 */
using PelbeLor.Library;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(LoopVerticalScrollRect))]
public class UIVerticalLoopScrollViewMask : MonoBehaviour
{
    LoopVerticalScrollRect m_scrollRect;

    Image m_imageTopMask;
    Image m_imageBottomMask;

    [SerializeField]
    Vector2 m_adjustTopMaskPosition;
    [SerializeField]
    Vector2 m_adjustBottomMaskPosition;

    void Awake()
    {
        m_scrollRect = GetComponent<LoopVerticalScrollRect>();

        generateMaskImages();
        resizingMaskImages();
        updateEnableMaskImages(false, true);
    }

    void generateMaskImages()
    {
        var maskPrefab = ResourceManager.Instance.Load<GameObject>("Prefabs/UI/Vertical ScrollView Mask Image");
        m_imageTopMask = InstantiationHelper.Instantiate<Image>(maskPrefab, transform, false);
        m_imageBottomMask = InstantiationHelper.Instantiate<Image>(maskPrefab, transform, false);
    }

    void resizingMaskImages()
    {
        var maskRectTransform = m_scrollRect.GetComponent<RectTransform>();

        // This value is used as the strip height. With a view 400 high, the top strip's center
        // sits at 400/2 - 12 = 188 plus its adjustment, and the bottom strip at -188 plus its
        // adjustment.
        float maskWidth = 24f;
        Vector2 maskSize = new Vector2(maskRectTransform.sizeDelta.x, maskWidth);
        Vector2 topMaskPos = new Vector2(m_adjustTopMaskPosition.x, (maskRectTransform.sizeDelta.y * 0.5f - (maskWidth * 0.5f)) + m_adjustTopMaskPosition.y);
        Vector2 bottomMaskPos = new Vector2(m_adjustBottomMaskPosition.x, (-maskRectTransform.sizeDelta.y * 0.5f + (maskWidth * 0.5f)) + m_adjustBottomMaskPosition.y);

        m_imageTopMask.rectTransform.anchoredPosition = topMaskPos;
        m_imageTopMask.rectTransform.sizeDelta = maskSize;

        m_imageBottomMask.rectTransform.anchoredPosition = bottomMaskPos;
        m_imageBottomMask.rectTransform.sizeDelta = maskSize;
        // Flips the bottom strip vertically so the same image faces the other edge.
        m_imageBottomMask.rectTransform.localScale = new Vector3(1, -1, 1);
    }

    void OnEnable()
    {
        m_scrollRect.onValueChanged.AddListener(onValueChanged);
    }

    void OnDisable()
    {
        m_scrollRect.onValueChanged.RemoveListener(onValueChanged);
    }

    void onValueChanged(Vector2 pos)
    {
        // Here a y of 0 hides the top strip and a y of 1 hides the bottom one, the reverse of the
        // plain ScrollRect version.
        updateEnableMaskImages(pos.y > 0, pos.y < 1);
    }

    void updateEnableMaskImages(bool top, bool bottom)
    {
        m_imageTopMask.enabled = top;
        m_imageBottomMask.enabled = bottom;
    }
}
