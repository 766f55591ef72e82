using UnityEngine;

public static class RectTransformExtensions
{
    /// <summary>
    /// Pops the element from its normal scale up to highestRatio and back down to lowestRatio,
    /// as CommonDCUILogic.ScaleAnimation does.
    /// </summary>
    public static void ScaleAnimation(this RectTransform rect, float highestRatio, float lowestRatio)
    {
        CommonDCUILogic.ScaleAnimation(rect, highestRatio, lowestRatio, Vector3.one, Vector3.one);
    }
}
