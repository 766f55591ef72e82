/*
 * Gives a standard ScrollRect the same edge shading as the looping variant. Two strips are made
 * from one prefab, placed 12 units inside the top and bottom edges, and toggled from the scroll
 * value. Only the mapping from scroll value to strips differs between the two.
 */
using PelbeLor.Library;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(ScrollRect))]
public class UIVerticalScrollViewMask : MonoBehaviour
{
    ScrollRect m_scrollRect;

    Image m_imageTopMask;
    Image m_imageBottomMask;

    [SerializeField]
    Vector2 m_adjustTopMaskPosition;
    [SerializeField]
    Vector2 m_adjustBottomMaskPosition;

    void Awake()
    {
        m_scrollRect = GetComponent<ScrollRect>();

        generateMaskImages();
        resizingMaskImages();
        // Starts with the top strip hidden and the bottom one shown, matching a view resting at
        // its top before any scroll event.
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

        float maskWidth = 24f;
        Vector2 maskSize = new Vector2(maskRectTransform.sizeDelta.x, maskWidth);
        Vector2 topMaskPos = new Vector2(m_adjustTopMaskPosition.x, (maskRectTransform.sizeDelta.y * 0.5f - (maskWidth * 0.5f)) + m_adjustTopMaskPosition.y);
        Vector2 bottomMaskPos = new Vector2(m_adjustBottomMaskPosition.x, (-maskRectTransform.sizeDelta.y * 0.5f + (maskWidth * 0.5f)) + m_adjustBottomMaskPosition.y);

        m_imageTopMask.rectTransform.anchoredPosition = topMaskPos;
        m_imageTopMask.rectTransform.sizeDelta = maskSize;

        m_imageBottomMask.rectTransform.anchoredPosition = bottomMaskPos;
        m_imageBottomMask.rectTransform.sizeDelta = maskSize;
        m_imageBottomMask.rectTransform.localScale = new Vector3(1, -1, 1);
    }

    void OnEnable()
    {
        m_scrollRect.onValueChanged.AddListener(onValueChanged);
    }

    void OnDisable()
    {
        // Removing the listener on disable keeps repeated enables from registering it more than
        // once.
        m_scrollRect.onValueChanged.RemoveListener(onValueChanged);
    }

    void onValueChanged(Vector2 pos)
    {
        // ScrollRect's vertical normalized position is 1 at the top and 0 at the bottom. At 1 the
        // top strip hides, at 0 the bottom one hides, and in between both show.
        updateEnableMaskImages(pos.y < 1, pos.y > 0);
    }

    void updateEnableMaskImages(bool top, bool bottom)
    {
        m_imageTopMask.enabled = top;
        m_imageBottomMask.enabled = bottom;
    }
}
