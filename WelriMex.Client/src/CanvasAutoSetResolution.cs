/*
 * Scales the Canvas on this GameObject once, in Awake, so the reference layout (640×1136 by
 * default) fits the device screen along one axis.
 */
using UnityEngine;

/// <summary>
/// CanvasScalerのResolutionが正常動作しないため代替クラスを作成。
/// </summary>
public class CanvasAutoSetResolution : MonoBehaviour
{
    //!< デフォルトの解像度。スマートフォンによってはCanvasに大きめなマージンを含む場合があるため
    // わざと小さめに設定しています。
    [SerializeField]
    private Vector2 defaultResolution = new Vector2(640.0f, 1136.0f);

    private Canvas m_canvas;
    

    void Awake()
    {
        cashingCanvasComponent();
        autoSetResolution();
    }

    /// <summary>
    /// Canvasコンポーネントの取得処理
    /// </summary>
    private void cashingCanvasComponent()
    {
        m_canvas = GetComponent<Canvas>();
    }

    /// <summary>
    /// Cavasの解像度変更処理
    /// </summary>
    private void autoSetResolution()
    {
        float height = Screen.height;
        float width = Screen.width;
        bool isLongResolution = (height / width) > (defaultResolution.y / defaultResolution.x);

        // If the screen is proportionally taller than the reference, the canvas scales by height;
        // otherwise it scales by width. For example, 1080×2340 has a ratio of 2.17, which is above
        // 1.78, so the factor is 2340/1136 ≈ 2.06.
        m_canvas.scaleFactor = isLongResolution ?
            height / defaultResolution.y :
            width / defaultResolution.x;
    }
}
