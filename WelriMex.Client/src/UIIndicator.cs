/*
 * Static loading indicator backed by a single scene object registered in Awake, so Display and
 * CloseIndicator require Awake to have run. Display calls are counted: the indicator hides only
 * when the number of hide calls matches the number of show calls. CloseIndicator hides it at once
 * and clears both counts.
 */
using PelbeLor.Library;
using UnityEngine;
using UnityEngine.UI;

public class UIIndicator : MonoBehaviour
{
    private const float TimeOutSeconds = 20f;

    private static Text m_textConnecting;
    private static GameObject kIndicatorObject;
    private static GameObject kIndicatorImageObject;
    private static int kDisplayTureCallCount;
    private static int kDisplayFalseCallCount;
    private static Text m_textCallCount = null;
    private static float remainingTime;

    private void Awake()
    {
        // The parent is kept across scene loads, so the indicator survives scene changes.
        DontDestroyOnLoad(transform.parent.gameObject);
        kIndicatorObject = gameObject;

        m_textConnecting = transform.parent.FindChild("BottomText").GetComponent<Text>();
        kIndicatorImageObject = transform.FindChild("Image").gameObject;
        kIndicatorObject.SetActive(false);
    }

    public static bool IsEnable()
    {
        // Unlike checkEnable, this returns false instead of failing when Awake has not yet run.
        return null != kIndicatorObject && kIndicatorObject.activeSelf;
    }

    public static void CloseIndicator()
    {
        kDisplayFalseCallCount = 0;
        kDisplayTureCallCount = 0;
        kIndicatorObject.SetActive(false);
        remainingTime = 0;
    }

    public static void Display(bool enable, bool displayImage = true)
    {
        if (null != TMonoSingleton<SceneManager>.Instance)
        {
            // Calls made while the logo scene is current are ignored entirely.
            if (TMonoSingleton<SceneManager>.Instance.CurrentScene == SceneType.kLogoScene)
            {
                return;
            }
        }

        if (true == enable)
        {
            kDisplayTureCallCount++;
            kIndicatorObject.SetActive(true);

            // Each show call restores the full 20-second timeout value.
            remainingTime = TimeOutSeconds;
            kIndicatorImageObject.SetActive(displayImage);
        }
        else
        {
            // A hide call re-enables the image, so a show with displayImage false only hides the
            // image until the next hide call.
            kIndicatorImageObject.SetActive(true);

            if (0 < kDisplayTureCallCount)
            {
                kDisplayFalseCallCount++;
            }

            // After two show calls, the first hide call leaves the indicator visible and the
            // second hides it. A hide call with no prior show finds both counts at 0 and hides
            // immediately.
            if (kDisplayFalseCallCount == kDisplayTureCallCount)
            {
                kDisplayFalseCallCount = 0;
                kDisplayTureCallCount = 0;
                kIndicatorObject.SetActive(false);
                remainingTime = 0;
            }
        }
    }

    public static void DisplayConnectingText(bool enable)
    {
        m_textConnecting.gameObject.SetActive(enable);
    }

    public static bool checkEnable()
    {
        return kIndicatorObject.activeSelf;
    }
}
