using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The in-game banner animations. Each shows the graphic, runs for 1 / speed seconds on each leg
/// with stayTime in the middle, and can hide the graphic at the end; the graphic's place and
/// colour are restored afterwards.
/// </summary>
public class UIInformationTextAnimations : MonoBehaviour
{
    public IEnumerator MoveScreenLeftToScreenRightAnimation(Graphic graphic, float speed, float stayTime, bool hideAtEnd)
    {
        return moveAnimation(graphic, -1f, speed, stayTime, hideAtEnd);
    }

    public IEnumerator MoveScreenRightToScreenLeftAnimation(Graphic graphic, float speed, float stayTime, bool hideAtEnd)
    {
        return moveAnimation(graphic, 1f, speed, stayTime, hideAtEnd);
    }

    public IEnumerator FadeOutAnimation(Graphic graphic, float speed, float stayTime, bool hideAtEnd)
    {
        Color color = graphic.color;
        graphic.enabled = true;

        yield return new WaitForSeconds(stayTime);

        for (float t = 0f; t < 1f; t += Time.deltaTime * speed)
        {
            graphic.color = new Color(color.r, color.g, color.b, color.a * (1f - t));
            yield return null;
        }

        graphic.color = color;
        if (hideAtEnd)
            graphic.enabled = false;
    }

    /// <summary>
    /// Comes in from one screen side (side -1 left, 1 right) to its place, stays, and leaves to the
    /// other side.
    /// </summary>
    private IEnumerator moveAnimation(Graphic graphic, float side, float speed, float stayTime, bool hideAtEnd)
    {
        RectTransform rect = graphic.rectTransform;
        Vector2 place = rect.anchoredPosition;
        float distance = Screen.width;
        graphic.enabled = true;

        for (float t = 0f; t < 1f; t += Time.deltaTime * speed)
        {
            rect.anchoredPosition = place + new Vector2(side * distance * (1f - t), 0f);
            yield return null;
        }

        rect.anchoredPosition = place;
        yield return new WaitForSeconds(stayTime);

        for (float t = 0f; t < 1f; t += Time.deltaTime * speed)
        {
            rect.anchoredPosition = place - new Vector2(side * distance * t, 0f);
            yield return null;
        }

        rect.anchoredPosition = place;
        if (hideAtEnd)
            graphic.enabled = false;
    }
}
