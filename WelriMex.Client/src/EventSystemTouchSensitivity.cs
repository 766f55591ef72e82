/*
 * Sets the EventSystem's drag threshold once, in Awake, from a physical distance, converting
 * centimetres to pixels through the screen DPI.
 */
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// スマホのタッチ感度を縦横おおよそ 0.5cm にするクラス
/// UnityのデフォルトのDragThresholdではスマホ画面によっては過敏に反応してしまうため、
/// 画面の縦横比率に反応しなかった。
/// </summary>
public class EventSystemTouchSensitivity : MonoBehaviour
{
    private const float inchToCm = 2.54f;

    private EventSystem eventSystem;

    [SerializeField]
    private float dragThresholdCM = 0.5f; //0.5cm

    private void SetDragThreshold()
    {
        eventSystem = GetComponent<EventSystem>();

        if (eventSystem != null)
        {
            // For example, 0.5 cm at 326 dpi gives 0.5×326/2.54 ≈ 64.2, truncated to 64 pixels.
            eventSystem.pixelDragThreshold = (int)(dragThresholdCM * Screen.dpi / inchToCm);
        }
    }

    void Awake()
    {
        SetDragThreshold();
    }
}
